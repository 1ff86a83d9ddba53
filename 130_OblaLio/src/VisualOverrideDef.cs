/*
 * Declares an empty serializable class marked with XmlObsoleteType and no members.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	[XmlObsoleteType]
    class VisualOverrideDef {}
}
