using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for naming a field that no longer serializes. May be applied multiple times.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true, Inherited = true)]
    public class XmlIgnoredObsoleteFieldAttribute : Attribute
    {
        /// <summary>
        /// Names are matched as given; the attribute is inherited and may repeat on one type.
        /// </summary>
        private readonly string ignoredFieldName;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlIgnoredObsoleteFieldAttribute"/> class.
        /// </summary>
        /// <param name="ignoredFieldName">Name of the ignored field to look for.</param>
        public XmlIgnoredObsoleteFieldAttribute(string ignoredFieldName)
        {
            this.ignoredFieldName = ignoredFieldName;
        }

        /// <summary>
        /// Gets the name of the ignored field.
        /// </summary>
        /// <value>The name of the ignored field.</value>
        public string IgnoredFieldName
        {
            // The name of a field that no longer serializes.
            get { return ignoredFieldName; }
        }
    }
}
