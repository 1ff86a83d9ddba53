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
		/// <summary>
		/// API V19's spellings: its round gusset is the cylindrical one; a basic gusset, of no style
		/// V19 names, reads as its unknown gusset.
		/// </summary>
		Round = Cylindrical,
		Unknown = Basic,
	}
}
