/*
 * Defines flags for where unknown XML data sits, in the object itself, its children or both (1 | 2
 * = 3), and whether an event was consumed or ignored.
 */
using System;

namespace OblaLio.Xml.Serialization
{
	[Flags]
	public enum XmlUnknownDataEventType
	{
		None = 0,
		UnknownDataInSelf = 1 << 0,
		UnknownDataInChildren = 1 << 1,
	}

	public enum XmlUnknownDataEventStatus
	{
		EventConsumed,
		EventIgnored,
	}

}
