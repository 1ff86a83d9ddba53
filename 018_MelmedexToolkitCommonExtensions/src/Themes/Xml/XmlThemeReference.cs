using System.Xml.Serialization;

namespace Melmedex.Toolkit.Common.Themes.Xml
{
    /// <summary>
    /// A brush that stands for another theme resource, named by its id.
    /// </summary>
    [XmlType("reference")]
    public class XmlThemeReference
    {
        /// <summary>The id of the referenced resource.</summary>
        [XmlAttribute]
        public string key;
    }
}
