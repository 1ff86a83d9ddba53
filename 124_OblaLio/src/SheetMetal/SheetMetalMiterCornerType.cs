/*
 * Picks filled or circular miter corners; Filled, valued zero, is the default.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalMiterCornerType
	{
		Filled = 0,
		Circular = 1,
	}
}
