using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One color entry of an Xml theme: the id of the resource it sets and its value.
    /// </summary>
    [XmlType("color")]
    public class XmlThemeColor
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>A colour, in the text form of a colour converter ("#AARRGGBB" or a name).</summary>
        [XmlText]
        public string Value;
    }
}
