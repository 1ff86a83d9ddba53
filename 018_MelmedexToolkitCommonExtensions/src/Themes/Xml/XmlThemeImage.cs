using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// An image brush: its image source and stretch, in text form.
    /// </summary>
    [XmlType("image")]
    public class XmlThemeImage
    {
        /// <summary>The image source, in the text form of an image source converter.</summary>
        [XmlAttribute]
        public string imageSource;

        /// <summary>The stretch, by name.</summary>
        [XmlAttribute]
        public string stretch;
    }
}
