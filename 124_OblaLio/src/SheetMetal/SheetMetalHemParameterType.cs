/*
 * Names four hem dimensions, each pinned to an explicit number.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalHemParameterType
	{
		Length = 0,
		Gap = 1,
		Height = 2,
		Diameter = 3,
	}
}
