/*
 * Names seven tab dimensions, numbered zero to six in declaration order.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalTabParameterType
	{
		Length = 0,
		Space = 1,
		Clearance = 2,
		Height = 3,
		DepthClearance = 4,
		RoundRadius = 5,
		ChamferDistance = 6,
	}
}
