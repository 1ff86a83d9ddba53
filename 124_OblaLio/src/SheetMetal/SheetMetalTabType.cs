/*
 * Tells a single tab from multiple tabs; Single is the zero default.
 */
namespace OblaLio.SheetMetal
{
	using System;

	public enum SheetMetalTabType
	{
		Single = 0,
		Multiple = 1,
	}
}
