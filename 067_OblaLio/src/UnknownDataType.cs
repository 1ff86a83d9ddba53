/*
 * Bit flags marking unknown definitions or unknown data; combining both gives 3.
 */
using System;

namespace OblaLio
{
	[Flags]
	public enum UnknownDataType
	{
		NothingUnknown = 0,
		UnknownDefinition = 1,
		UnknownDataInDefinition = 2,
	}
}
