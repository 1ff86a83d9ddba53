namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Stored as a number, so existing values must keep their numbers.
	/// </summary>
	[Serializable]
	public enum SheetMetalMiterType
	{
		Bisector = 0,
		Perpendicular = 1,
		/// <summary>
		/// No miter (the pull tool's and 088 SheetMetalManager's default).
		/// </summary>
		None = 2,
	}
}
