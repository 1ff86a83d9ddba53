using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// An Xml theme: the resource values, grouped by kind, that differ from the theme it was built over.
    /// Each entry is matched to a resource by its id.
    /// </summary>
    [XmlRoot("theme")]
    public class XmlTheme
    {
        /// <summary>The id of the theme's own resource key.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>The font family entries.</summary>
        [XmlArray("fonts"), XmlArrayItem("font")]
        public XmlThemeFont[] fonts;

        /// <summary>The colour entries.</summary>
        [XmlArray("colors"), XmlArrayItem("color")]
        public XmlThemeColor[] colors;

        /// <summary>The brush entries.</summary>
        [XmlArray("brushes"), XmlArrayItem("brush")]
        public XmlThemeBrush[] brushes;

        /// <summary>The thickness entries.</summary>
        [XmlArray("thicknesses"), XmlArrayItem("thickness")]
        public XmlThemeThickness[] thicknesses;

        /// <summary>The length entries.</summary>
        [XmlArray("lengths"), XmlArrayItem("length")]
        public XmlThemeLength[] lengths;

        /// <summary>The corner radius entries.</summary>
        [XmlArray("corners"), XmlArrayItem("corner")]
        public XmlThemeCorner[] corners;
    }
}
