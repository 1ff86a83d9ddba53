using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Marked as a fixed enumeration, so adding a member here changes what can be serialized.
    /// </summary>
    [XmlImmutableNotExtensibleEnumeration]
    public enum HeaderPosition
    {
        Top,
        Bottom
    }
}
