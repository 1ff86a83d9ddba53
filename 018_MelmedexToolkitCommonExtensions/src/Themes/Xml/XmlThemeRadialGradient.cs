using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// A radial gradient brush: centre and radii, in invariant text form, and its stops.
    /// </summary>
    [XmlType("radialGradient")]
    public class XmlThemeRadialGradient
    {
        /// <summary>The centre.</summary>
        [XmlAttribute]
        public string center;

        /// <summary>The horizontal radius.</summary>
        [XmlAttribute]
        public string radiusX;

        /// <summary>The vertical radius.</summary>
        [XmlAttribute]
        public string radiusY;

        /// <summary>The gradient stops.</summary>
        [XmlElement("stop")]
        public XmlThemeGradientStop[] stop;
    }
}
