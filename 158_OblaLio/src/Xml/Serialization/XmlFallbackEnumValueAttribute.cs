using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying fallbacks for abstract enum XML serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class XmlFallbackEnumValueAttribute : System.Attribute
    {
        /// <summary>
        /// May be applied several times to one field, giving several fallback values.
        /// </summary>
        private readonly object fallbackValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlFallbackEnumValueAttribute"/> class.
        /// </summary>
        /// <param name="fallbackValue">Type of the fallback value.</param>
        public XmlFallbackEnumValueAttribute(object fallbackValue)
        {
            this.fallbackValue = fallbackValue;
        }

        /// <summary>
        /// Type of the fallback value.
        /// </summary>
        public object Value
        {
            // Stored as object, so the caller must convert it to the enum type.
            get { return fallbackValue; }
        }
    }
}
