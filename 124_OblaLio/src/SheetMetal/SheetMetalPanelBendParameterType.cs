/*
 * Names four panel bend dimensions, each pinned to an explicit number.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalPanelBendParameterType
	{
		BendAngle = 0,
		BendRadius = 1,
		WallHeight = 2,
		FlatLength = 3,
	}
}
