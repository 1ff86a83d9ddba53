using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// A gradient stop: its offset and colour, in invariant text form.
    /// </summary>
    [XmlType("stop")]
    public class XmlThemeGradientStop
    {
        /// <summary>The offset, from 0 to 1.</summary>
        [XmlAttribute]
        public string offset;

        /// <summary>The colour.</summary>
        [XmlAttribute]
        public string color;
    }
}
