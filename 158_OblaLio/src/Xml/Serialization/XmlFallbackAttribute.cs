using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying fallbacks for abstract XML serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class XmlFallbackAttribute : System.Attribute
    {
        /// <summary>
        /// Kept as given; a null type is not rejected here.
        /// </summary>
        private readonly System.Type fallbackType;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlFallbackAttribute"/> class.
        /// </summary>
        /// <param name="fallbackType">Type of the fallback.</param>
        public XmlFallbackAttribute(System.Type fallbackType)
        {
            this.fallbackType = fallbackType;
        }

        /// <summary>
        /// Type of the fallback.
        /// </summary>
        public System.Type Type
        {
            // The type used when the abstract class or interface cannot be resolved.
            get { return fallbackType; }
        }
    }
}
