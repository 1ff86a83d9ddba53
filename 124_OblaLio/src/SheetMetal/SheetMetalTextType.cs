/*
 * Names text kinds; None, Engraved and Engraving only alias existing values.
 */
namespace OblaLio.SheetMetal
{
	using System;

	[Serializable]
	public enum SheetMetalTextType
	{
		Cutout = 0,
		Engrave = 1,
		/// <summary>
		/// Sits at 255, apart from the run 0 to 2; None shares this value.
		/// </summary>
		Unknown = 255,
		Flat = 2,
		None = Unknown,
		Engraved = Engrave,
		Engraving = Engrave,
	}
}
