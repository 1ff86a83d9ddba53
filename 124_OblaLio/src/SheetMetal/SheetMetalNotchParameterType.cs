/*
 * Names four notch dimensions: a radius, a width, L1 and L2.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalNotchParameterType
	{
		Radius = 0,
		Width = 1,
		L1 = 2,
		L2 = 3,
	}
}
