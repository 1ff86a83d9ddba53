using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A custom implementation of definition that serializes
    /// only the data in the definition.  It does not serialize
    /// contents nor does it do any locking.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [Serializable]
    public abstract class VersionedUsageCountedDefinition : UsageCountedDefinition, ISerializable, IVersionedDefinition
    {
        /// <summary>
        /// The version of OblaLio.APIext which was used to create this definition
        /// </summary>
        private int createdInVersion;

        #region Constructors

        /// <summary>
        /// Special constructor to support Deserialization.
        /// </summary>
        protected internal VersionedUsageCountedDefinition(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>
        /// ISerializable method that we need to override in order
        /// to add out custom data.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; the version follows and the proxy type recorded next
            // makes loading use VersionedUsageCountedDefinition_v1.
            base.GetObjectData(info, context);

            info.AddValue("createdInVersion", createdInVersion);
            // The proxy type set here must read the "createdInVersion" key written above, or the
            // version is lost on reload.
            DeserializationProxy.SetType(info, typeof(VersionedUsageCountedDefinition_v1));
        }

        /// <summary>
        /// Copies the stored version in during deserialization; no backup, because the object is
        /// still being built.
        /// </summary>
        internal void SetObjectData(VersionedUsageCountedDefinition_v1 data)
        {
            createdInVersion = data.createdInVersion;
        }

        /// <summary>
        /// Inherited constructor that sets the initial createdInVersion.
        /// </summary>
        /// <param name="parent">the parent of this item</param>
        protected VersionedUsageCountedDefinition(IDefinition parent)
            : base(parent)
        {
            // New definitions start at release value 600, which CreatedInVersion casts to
            // MajorReleaseVersions.
            createdInVersion = 600;
        }

        /// <summary>
        /// Copy constructor. An "F.A.B." clone (FAB clones are instances of the container class (e.g List) with all the same contents (objects added, not copies), but do not have events installed).
        /// </summary>
        /// <param name="other"></param>
        protected VersionedUsageCountedDefinition(VersionedUsageCountedDefinition other)
            : base(other)
        {
            createdInVersion = other.createdInVersion;
        }
        #endregion Constructors

        #region IExistInTime Members
        /// <summary>
        /// The version of OblaLio.APIext which was used to create this definition
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)createdInVersion;
            }
            protected set
            {
                // An unchanged value returns before Backup, so no empty undo step is recorded.
                if (createdInVersion == (int)value)
                    return;

                // The backup is taken before the change so undo can restore the earlier version.
                Backup();
                createdInVersion = (int)value;
            }
        }

        /// <summary>
        /// Sets up createdInVersion without a backup.  Just used to fixup older docs.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersionNoBackup
        {
            // Writes the field directly with no Backup, so the change cannot be undone.
            set { createdInVersion = (int)value; }
        }
        #endregion
    }
}
