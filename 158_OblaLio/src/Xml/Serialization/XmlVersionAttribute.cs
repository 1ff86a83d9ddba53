using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for indicating the effective version for a specific XML serialization event.
    /// </summary>
    public abstract class XmlVersionAttribute : System.Attribute
    {
        private readonly int version;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlVersionAttribute"/> class.
        /// </summary>
        /// <param name="version">The effective version.</param>
        protected XmlVersionAttribute(BuildVersion.MajorReleaseVersions version)
        {
            // Stored as a plain int so versions compare numerically across attributes.
            this.version = (int)version;
        }

        /// <summary>
        /// The effective version.
        /// </summary>
        public int EffectiveVersion
        {
            get { return version; }
        }
    }
}
