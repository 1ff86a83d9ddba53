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
    public abstract class VersionedDefinitionWithUpdate : DefinitionWithUpdate, ISerializable, IVersionedDefinition
    {
        /// <summary>
        /// The version of OblaLio.APIext which was used to create this definition
        /// </summary>
        private int createdInVersion;

        #region Constructors

        /// <summary>
        /// Special constructor to support Deserialization.
        /// </summary>
        protected internal VersionedDefinitionWithUpdate(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>
        /// ISerializable method that we need to override in order
        /// to add out custom data.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, then the version; the type recorded right after makes
            // loading go through VersionedDefinitionWithUpdate_v1.
            base.GetObjectData(info, context);

            info.AddValue("createdInVersion", createdInVersion);
            // The proxy type set here must read the "createdInVersion" key added above, or saved
            // documents will not reload their version.
            DeserializationProxy.SetType(info, typeof(VersionedDefinitionWithUpdate_v1));
        }

        /// <summary>
        /// Restores the stored version during deserialization without a backup, since there is no
        /// prior state to undo to.
        /// </summary>
        internal void SetObjectData(VersionedDefinitionWithUpdate_v1 data)
        {
            createdInVersion = data.createdInVersion;
        }

        /// <summary>
        /// Inherited constructor that sets the initial createdInVersion.
        /// </summary>
        /// <param name="parent">the parent of this item</param>
        protected VersionedDefinitionWithUpdate(IDefinition parent)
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
        protected VersionedDefinitionWithUpdate(VersionedDefinitionWithUpdate other)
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

                // The backup must be taken before the assignment so undo can bring back the
                // earlier version.
                Backup();
                createdInVersion = (int)value;
            }
        }

        /// <summary>
        /// Sets up createdInVersion without a backup.  Just used to fixup older docs.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersionNoBackup
        {
            // Writes the field directly with no Backup, so the change is not undoable; use
            // CreatedInVersion when undo matters.
            set { createdInVersion = (int)value; }
        }
        #endregion
    }
}
