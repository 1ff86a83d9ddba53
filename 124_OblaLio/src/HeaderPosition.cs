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
        Bottom,
        /// <summary>The header in row 0 with the body running down below it.</summary>
        Down = Top,
        First = Top
    }
}
