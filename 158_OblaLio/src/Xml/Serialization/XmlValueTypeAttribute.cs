using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for marking a class as an xml value type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class XmlValueTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlValueTypeAttribute"/> class.
        /// </summary>
        public XmlValueTypeAttribute()
        {
        }
    }
}
