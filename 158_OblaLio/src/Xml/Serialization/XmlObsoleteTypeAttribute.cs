using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying that this class, struct, or enum is obsolete.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class XmlObsoleteTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlObsoleteTypeAttribute"/> class.
        /// </summary>
        public XmlObsoleteTypeAttribute()
        {
        }
    }
}
