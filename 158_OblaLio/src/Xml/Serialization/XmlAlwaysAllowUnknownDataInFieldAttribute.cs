using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying that the field is an unknown data (#data) field even if the declared type does not implement XmlUnknownData.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class XmlAlwaysAllowUnknownDataInFieldAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlAlwaysAllowUnknownDataInFieldAttribute"/> class.
        /// </summary>
        public XmlAlwaysAllowUnknownDataInFieldAttribute()
        {
        }
    }
}
