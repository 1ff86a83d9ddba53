using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying whether a field serializes polymorphically.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlPolymorphicFieldAttribute : System.Attribute
    {
        /// <summary>
        /// Defaults to true when the parameterless constructor is used.
        /// </summary>
        private readonly bool polymorphic;

        /// <summary>
        /// Initializes a new instance of the XmlPolymorphicFieldAttribute class.
        /// </summary>
        /// <param name="polymorphic">Whether this field serializes polymorphically.</param>
        public XmlPolymorphicFieldAttribute(bool polymorphic)
        {
            this.polymorphic = polymorphic;
        }

        /// <summary>
        /// Initializes a new instance of the XmlPolymorphicFieldAttribute class, indicating that the field serializes polymorphically.
        /// </summary>
        public XmlPolymorphicFieldAttribute()
            : this(true)
        {
        }

        /// <summary>
        /// Whether this field serializes polymorphically.
        /// If this is false and the type is sealed, it will serialize as if polymorphism were not involved (no xsi:type attribute or wrapper element).
        /// </summary>
        public bool IsPolymorphic
        {
            // Only false on a sealed type drops the xsi:type attribute and wrapper element.
            get { return polymorphic; }
        }
    }
}
