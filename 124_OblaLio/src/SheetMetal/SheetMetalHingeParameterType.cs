/*
 * Names five hinge dimensions, each pinned to an explicit number from zero.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalHingeParameterType
	{
		PinDiameter = 0,
		Pitch = 1,
		KnuckleLength = 2,
		EndPlay = 3,
		PaintClearance = 4,
	}
}
