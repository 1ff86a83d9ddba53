using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Marked immutable and not extensible for XML, so stored values depend on these numbers and
    /// must not change.
    /// </summary>
    [XmlImmutableNotExtensibleEnumeration]
    public enum MidSurfaceOffsetType
    {
        Middle = 0,
        Top = 1,
        Bottom = 2,
        Variable = 3,
        Custom = 4,
    }
}
