using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One thickness entry of an Xml theme: the id of the resource it sets and its value.
    /// </summary>
    [XmlType("thickness")]
    public class XmlThemeThickness
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>A thickness, in the text form of a thickness converter.</summary>
        [XmlText]
        public string Value;
    }
}
