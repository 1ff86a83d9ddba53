using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying when a class, struct, enum, or field was introduced in serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlIntroducedInAttribute : XmlVersionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlIntroducedInAttribute"/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        public XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions version)
            : base(version)
        {
        }
    }
}
