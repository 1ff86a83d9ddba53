using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// A linear gradient brush: start and end points, in invariant text form, and its stops.
    /// </summary>
    [XmlType("gradient")]
    public class XmlThemeGradient
    {
        /// <summary>The start point.</summary>
        [XmlAttribute]
        public string start;

        /// <summary>The end point.</summary>
        [XmlAttribute]
        public string end;

        /// <summary>The gradient stops.</summary>
        [XmlElement("stop")]
        public XmlThemeGradientStop[] stop;
    }
}
