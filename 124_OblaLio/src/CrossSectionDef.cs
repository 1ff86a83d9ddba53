/*
 * Abstract base for cross-section definitions that adds one persisted integer, the creation
 * version, on top of the usage-counted definition behaviour it inherits. New definitions start at
 * 600, copies take the source's value, and serialization writes the field and restores it through
 * SetObjectData from a CrossSectionDef_v1 record. Changes through the setter call Backup first,
 * and unchanged writes are skipped.
 */
using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace OblaLio
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Large API")]
    [Serializable]
    public abstract class CrossSectionDef : UsageCountedDefinition, ICrossSectionDef, ISerializable
    {
        private int createdInVersion;

        /// <summary>
        /// Creates an empty CrossSection definition.
        /// </summary>
        public CrossSectionDef(IDefinition parent)
            : base(parent)
        {
            // The raw integer is stored and cast to BuildVersion.MajorReleaseVersions only when
            // CreatedInVersion is read.
            createdInVersion = 600;
        }


        protected CrossSectionDef(CrossSectionDef other)
            : base(other)
        {
            createdInVersion = other.createdInVersion;
        }

        public ICrossSection GetEvaluation(IEvalContext context)
        {
            // The direct cast throws InvalidCastException if the base evaluation does not
            // implement ICrossSection.
            return (ICrossSection)base.GetEvaluation(context);
        }

        /// <summary>
        /// Update CrossSection
        /// </summary>
        public override bool Update()
        {
            bool retVal = base.Update();
            if (!retVal)
                return false;

            return retVal;
        }

        /// <summary>
        /// INTERNAL Specifies the version of OblaLio used to create this cross section.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return (BuildVersion.MajorReleaseVersions)createdInVersion; }
            protected set
            {
                // Returning early on an equal value avoids calling Backup for a change that does
                // nothing.
                if (createdInVersion == (int)value)
                    return;
                Backup();
                createdInVersion = (int)value;
            }
        }

        #region Serialization

        /// <summary>
        /// This constructor does not assign createdInVersion; SetObjectData fills it from the
        /// CrossSectionDef_v1 data.
        /// </summary>
        protected internal CrossSectionDef(IDeserializationProxy proxy)
            : base(proxy)
        {}

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("createdInVersion", createdInVersion);
            // The value is stored under the key "createdInVersion", and CrossSectionDef_v1 is
            // named as the type to rebuild from.
            DeserializationProxy.SetType(info, typeof(CrossSectionDef_v1));
        }

        internal void SetObjectData(CrossSectionDef_v1 data)
        {
            createdInVersion = data.createdInVersion;
        }

        #endregion Serialization
    }
}
