using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying that a field should not be created on deserialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlSkipCreationOnDeserializeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSkipCreationOnDeserializeAttribute"/> class.
        /// </summary>
        public XmlSkipCreationOnDeserializeAttribute()
        {
        }
    }
}
