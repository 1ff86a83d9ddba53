using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// An image brush whose image is another theme resource, named by its id, with its tiling in text form.
    /// </summary>
    [XmlType("imageReference")]
    public class XmlThemeImageReference
    {
        /// <summary>The id of the image resource.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>The tile mode, by name.</summary>
        [XmlAttribute]
        public string tileMode;

        /// <summary>The viewport rectangle.</summary>
        [XmlAttribute]
        public string viewport;

        /// <summary>The viewport units, by name.</summary>
        [XmlAttribute]
        public string viewportUnits;
    }
}
