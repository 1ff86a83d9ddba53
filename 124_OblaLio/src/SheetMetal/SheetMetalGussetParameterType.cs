/*
 * Names five gusset dimensions, each pinned to an explicit number.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalGussetParameterType
	{
		Angle = 0,
		Depth = 1,
		Width = 2,
		Radius = 3,
		RoundRadius = 4,
	}
}
