/*
 * Byte-sized choice of a hole- or shaft-basis fit system in metric or inch units, with Undefined
 * at 0.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [XmlImmutableNotExtensibleEnumerationAttribute]
    public enum SystemOfFits : byte
    {
        Undefined = 0,
        /// <summary>
        /// METRIC_HOLE alone carries an XmlFallbackEnumValue naming Undefined.
        /// </summary>
        [XmlFallbackEnumValue(Undefined)]
        METRIC_HOLE = 1,
        METRIC_SHAFT = 2,
        INCH_HOLE = 3,
        INCH_SHAFT = 4,
    }
}
