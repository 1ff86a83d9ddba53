/*
 * Has a single member, Dummy, valued zero, which is also the default.
 */
namespace OblaLio.SheetMetal
{
	using System;
	using OblaLio.Xml.Serialization;

	[Serializable]
	public enum SheetMetalMiterCornerParameterType
	{
		Dummy = 0,
	}
}
