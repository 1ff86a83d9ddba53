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
		/// <summary>
		/// API V19's spellings: its closed hem (a length only) is the simple hem, its open hem (a length
		/// and a gap) the U-bend.
		/// </summary>
		Closed = Simple,
		Open = UBend,
	}
}
