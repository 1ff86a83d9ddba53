using System;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Sheet metal form parameter types
	/// </summary>
	[Flags]
	public enum SheetMetalFormParameterType
	{
		/// <summary>
		/// Flags: each parameter uses its own bit so sets can be combined.
		/// </summary>
		None = 0,
		/// <summary>
		/// -1 sets every bit, so All includes any flags added later.
		/// </summary>
		All = -1,
		H = 0x1,
		Alpha = 0x2,
		D = 0x4,
		D1 = 0x8,
		D2 = 0x10,
		L = 0x20,
		L1 = 0x40,
		L2 = 0x80,
		R1 = 0x100,
		R2 = 0x200,
		ThreadSeries = 0x400,
		ThreadSize = 0x800,
		/// <summary>
		/// Each new member must use a free power of two, or it would overlap an existing flag.
		/// </summary>
		Spacing = 0x1000,
		/// <summary>
		/// Represents the flat length of a formed bend
		/// </summary>
		FlatLength = 0x2000,
		/// <summary>
		/// Represents the radius of a formed bend
		/// </summary>
		R = 0x4000,
		/// <summary>
		/// Represents the bend allowance of a formed bend
		/// </summary>
		BendAllowance = 0x8000,
		Width = 0x10000,
		TopRadius = 0x20000,
		BottomRadius = 0x40000,
		InnerDiameter = 0x80000,
		Height = H,
		Length = L,
		Angle = Alpha,
		Radius1 = R1,
		Radius2 = R2,
		MT_BEND_RADIUS = R,
		MT_BEND_ALLOWANCE = BendAllowance
	}
}
