using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One length entry of an Xml theme: the id of the resource it sets and its value.
    /// </summary>
    [XmlType("length")]
    public class XmlThemeLength
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>A length, in the text form of a length converter.</summary>
        [XmlText]
        public string Value;
    }
}
