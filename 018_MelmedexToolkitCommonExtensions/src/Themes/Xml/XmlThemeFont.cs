using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One font entry of an Xml theme: the id of the resource it sets and its value.
    /// </summary>
    [XmlType("font")]
    public class XmlThemeFont
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>A font family, in the text form of a font family converter.</summary>
        [XmlText]
        public string Value;
    }
}
