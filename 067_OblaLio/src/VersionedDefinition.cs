using System;
using System.Collections.Generic;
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
    public abstract class VersionedDefinition : Definition, ISerializable, IVersionedDefinition
    {
        /// <summary>
        /// The version of OblaLio.APIext which was used to create this definition
        /// </summary>
        private int createdInVersion;

        #region Constructors

        /// <summary>
        /// Special constructor to support Deserialization.
        /// </summary>
        protected internal VersionedDefinition(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>
        /// ISerializable method that we need to override in order
        /// to add out custom data.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the definition's own fields keep their usual place in
            // the stream; only the createdInVersion value is added here.
            base.GetObjectData(info, context);

            info.AddValue("createdInVersion", createdInVersion);
            // Deserialization goes through VersionedDefinition_v1, which must read the same
            // "createdInVersion" key written just above; renaming either side breaks loading of
            // saved files.
            DeserializationProxy.SetType(info, typeof(VersionedDefinition_v1));
        }

        /// <summary>
        /// Called by the proxy after deserialization to copy the stored version back; no backup is
        /// taken because the object is still being built.
        /// </summary>
        internal void SetObjectData(VersionedDefinition_v1 data)
        {
            createdInVersion = data.createdInVersion;
        }

        /// <summary>
        /// Inherited constructor that sets the initial createdInVersion.
        /// </summary>
        /// <param name="parent">the parent of this item</param>
        protected VersionedDefinition(IDefinition parent)
            : base(parent)
        {
            // New definitions start at release value 600; this number is cast to
            // MajorReleaseVersions by CreatedInVersion, so it must match a member of that enum.
            createdInVersion = 600;
        }

        /// <summary>
        /// Copy constructor. An "F.A.B." clone (FAB clones are instances of the container class (e.g List) with all the same contents (objects added, not copies), but do not have events installed).
        /// </summary>
        /// <param name="other"></param>
        protected VersionedDefinition(VersionedDefinition other)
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
                // Setting the same value returns early so no needless backup is recorded.
                if (createdInVersion == (int)value)
                    return;

                // Backup runs before the field changes so an undo can restore the earlier version.
                Backup();
                createdInVersion = (int)value;
            }
        }
        #endregion
    }
}
