using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// A attribute to specify if a struct contains a xml element id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct)]
    public class XmlElementIdAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlElementIdAttribute"/> class.
        /// </summary>
        public XmlElementIdAttribute()
        {
        }
    }
}
