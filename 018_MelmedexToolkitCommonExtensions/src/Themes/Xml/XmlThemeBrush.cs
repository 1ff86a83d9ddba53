using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One brush entry of an Xml theme: the id of the resource it sets and the brush, which is one of
    /// a colour text, a reference to another resource, a linear, radial or circular gradient, an image
    /// reference or an image.
    /// </summary>
    [XmlType("brush")]
    public class XmlThemeBrush
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>The brush: its element name says which kind it is.</summary>
        [XmlElement("color", typeof(string))]
        [XmlElement("reference", typeof(XmlThemeReference))]
        [XmlElement("gradient", typeof(XmlThemeGradient))]
        [XmlElement("radialGradient", typeof(XmlThemeRadialGradient))]
        [XmlElement("circularGradient", typeof(XmlThemeCircularGradient))]
        [XmlElement("imageReference", typeof(XmlThemeImageReference))]
        [XmlElement("image", typeof(XmlThemeImage))]
        public object Item;
    }
}
