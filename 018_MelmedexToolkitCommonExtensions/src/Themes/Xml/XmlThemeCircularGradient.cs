using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// A circular (sweep) gradient brush: centre and start angle, in invariant text form, and its stops.
    /// </summary>
    [XmlType("circularGradient")]
    public class XmlThemeCircularGradient
    {
        /// <summary>The centre.</summary>
        [XmlAttribute]
        public string center;

        /// <summary>The start angle.</summary>
        [XmlAttribute]
        public string angle;

        /// <summary>The gradient stops.</summary>
        [XmlElement("stop")]
        public XmlThemeGradientStop[] stop;
    }
}
