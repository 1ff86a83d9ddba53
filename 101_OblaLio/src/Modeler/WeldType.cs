/*
 * Weld kinds, serializable and marked with the project's XML enumeration attribute.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Modeler
{
    [Serializable]
    [XmlImmutableNotExtensibleEnumeration]
    public enum WeldType
    {
        Fillet,
        Groove,
        Plug,
        Slot,
        Spot,
        Unknown,
        FilletWeld = Fillet,
        PlugWeld = Plug,
        SpotWeld = Spot,
        /// <summary>
        /// Continues after Unknown (5) at 6, so RollerSpotWeld is 7 and SeamWeld is 8.
        /// </summary>
        ProjectionWeld = Unknown + 1,
        RollerSpotWeld,
        SeamWeld
    }
}
