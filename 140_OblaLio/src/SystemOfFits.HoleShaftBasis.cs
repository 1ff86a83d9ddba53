/*
 * Picks hole basis (0) or shaft basis (1), stored in a byte.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [XmlImmutableNotExtensibleEnumeration]
    public enum SystemOfFits : byte
    {
        HoleBasis,
        ShaftBasis
    }
}
