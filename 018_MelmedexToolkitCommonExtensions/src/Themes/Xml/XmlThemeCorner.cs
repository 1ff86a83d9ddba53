using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// One corner entry of an Xml theme: the id of the resource it sets and its value.
    /// </summary>
    [XmlType("corner")]
    public class XmlThemeCorner
    {
        /// <summary>The resource id that the entry sets.</summary>
        [XmlAttribute]
        public string key;

        /// <summary>A corner radius, in the text form of a corner radius converter.</summary>
        [XmlText]
        public string Value;
    }
}
