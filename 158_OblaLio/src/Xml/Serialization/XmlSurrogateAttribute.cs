using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying surrogates for XML (de)serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class XmlSurrogateAttribute : System.Attribute
    {
        /// <summary>
        /// Kept as given; a null type is not rejected here.
        /// </summary>
        private readonly System.Type surrogateType;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSurrogateAttribute"/> class.
        /// </summary>
        /// <param name="surrogateType">Type of the surrogate.</param>
        public XmlSurrogateAttribute(System.Type surrogateType)
        {
            this.surrogateType = surrogateType;
        }

        /// <summary>
        /// Type of the surrogate.
        /// </summary>
        public System.Type Type
        {
            // The type that stands in for the marked class during XML reading and writing.
            get { return surrogateType; }
        }
    }
}
