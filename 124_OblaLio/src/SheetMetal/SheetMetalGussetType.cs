namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Stored as a number, so existing values must keep their numbers.
	/// </summary>
	[Serializable]
	public enum SheetMetalGussetType
	{
		Basic = 0,
		Flat = 1,
		Cylindrical = 2,
	}
}
