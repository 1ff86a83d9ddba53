namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Stored as a number, so existing values must keep their numbers.
	/// </summary>
	[Serializable]
	public enum SheetMetalNotchType
	{
		Square = 0,
		Rectangle = 1,
		SymmetricBevel = 2,
		AsymmetricBevel = 3,
		Radius = 4,
		/// <summary>
		/// No notch shape chosen (088 SheetMetalManager's default).
		/// </summary>
		None = 5,
	}
}
