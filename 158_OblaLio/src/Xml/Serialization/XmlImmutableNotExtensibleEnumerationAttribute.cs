using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying that an enum is "closed".  That is, it is immutable, and there is no way that a OblaLio module could add "legal" values to the type.
    /// </summary>
    /// <remarks>
    /// Enums must be surrounded with ExtensibleEnum mappings, unless there is a hard guarantee that they will never have new cases added 
    /// to them.  Such enums should generally use this attribute and not use the ExtensibleEnum wrapper.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum)]
    public class XmlImmutableNotExtensibleEnumerationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlImmutableNotExtensibleEnumerationAttribute"/> class.
        /// </summary>
        public XmlImmutableNotExtensibleEnumerationAttribute()
        {
        }
    }
}
