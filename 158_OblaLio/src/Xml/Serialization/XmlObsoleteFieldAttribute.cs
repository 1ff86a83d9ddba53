using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// An attribute for specifying that a field is obsolete.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlObsoleteFieldAttribute : XmlVersionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlObsoleteFieldAttribute"/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        public XmlObsoleteFieldAttribute(BuildVersion.MajorReleaseVersions version)
            : base(version)
        {
        }
    }
}
