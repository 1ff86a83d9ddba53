namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Stored as a number, so existing values must keep their numbers.
	/// </summary>
	[Serializable]
	public enum SheetMetalHemType
	{
		Simple = 0,
		UBend = 1,
		Teardrop = 2,
		Rolled = 3,
	}
}
