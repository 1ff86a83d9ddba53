using System;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Sheet metal form parameter types
	/// </summary>
	[Flags]
	public enum SheetMetalFormParameterType : long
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
		// Parameters of the create-form tool's groups and shapes (144 SmtCupFormGroup, SmtCenterBossFormGroup,
		// SmtCreateFormHandler, the shapes; 149 forms), each a bit of its own after InnerDiameter: the tool
		// keeps them side by side in one parameter set. The enum is long to hold them; InnerRadius and
		// OuterRadius, which SmtCreateFormHandler compares as int, stay within the int bits.
		InnerRadius = 0x100000L,
		OuterRadius = 0x200000L,
		BSR = 0x400000L,
		BWC = 0x800000L,
		BWP = 0x1000000L,
		BottomDiameter = 0x2000000L,
		CutoutThreadSize = 0x4000000L,
		ExtrusionDepth = 0x8000000L,
		FLowDirection = 0x10000000L,
		HAD = 0x20000000L,
		HRadius = 0x40000000L,
		HeightAngle = 0x80000000L,
		HoleDiameter = 0x100000000L,
		KnockoutHoleDiameter = 0x200000000L,
		KnockoutWidth = 0x400000000L,
		MajorRadius = 0x800000000L,
		Mark = 0x1000000000L,
		MinorRadius = 0x2000000000L,
		PunchDepth = 0x4000000000L,
		PunchThreadSize = 0x8000000000L,
		RadiusIn = 0x10000000000L,
		RadiusOut = 0x20000000000L,
		Size = 0x40000000000L,
		Thread = 0x80000000000L,
		ThreadTable = 0x100000000000L,
		ThicknessOrder = 0x200000000000L,
		VerticalTabWidth = 0x400000000000L,
		Radius = 0x800000000000L,
		Depth = 0x1000000000000L,
		TaperAngle = 0x2000000000000L,
		// The forms' spellings: Height is H; a boss's outer diameter takes the next bit.
		Height = H,
		OuterDiameter = 0x4000000000000L
	}
}
