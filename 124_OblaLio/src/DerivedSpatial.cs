using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    [XmlType(IncludeInSchema = false)]
    [Serializable]
    public abstract class DerivedSpatialBase : ExtensibleBase, IDerivedSpatial
    {
        /// <summary>
        /// The <see cref="BuildVersion"/> in which this element was first created. -> (introduced on addition of checking)
        /// <para> Unversioned by default. </para>
        /// </summary>
        private int createdInVersion;

        protected abstract bool EqualData(IDerivedSpatial other);
        public abstract bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy);
        public abstract bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy);
        public abstract IDerivedObject GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate);
        public abstract IDerivedObject GetReversedCopy();
        public abstract ISpatial GetDerivedSpatial(IEvalContext context, bool forcePaperSpace);
        public abstract bool IsValid(IDocument doc);
        public abstract ICollection<IEvaluation> Determinants(IEvalContext context);
        public abstract bool IsDependentOn(IEvaluation eval);

        protected DerivedSpatialBase()
        {
            // Objects constructed fresh get 600 as their created-in version.
            this.createdInVersion = 600;
        }
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Constructors do not run on deserialization. Resetting to 0 first means a stream
            // without this field leaves the object unversioned instead of at 600.
            this.createdInVersion = 0;
        }
        /// <summary>
        /// <para> Constructor to create a new <see cref="IDerivedSpatial"/> form that already declares the version in which it is being created. </para>
        /// <para> Use in situations in which the <see cref="BuildVersion"/> at which it is created can be deduced without question. </para>
        /// <para> Use in situations in which the <see cref="BuildVersion"/> at which it is created is or may be different to the current version. </para>
        /// </summary>
        /// <param name="createdInVersion"> One of the <see cref="BuildVersion.MajorReleaseVersions"/> values representing the complete <see cref="BuildVersion"/>. </param>
        protected DerivedSpatialBase(BuildVersion.MajorReleaseVersions createdInVersion)
        {
            // The enum value is stored as its integer.
            this.createdInVersion = (int)createdInVersion;
        }

        /// <summary>
        /// <para> Basic constructor to create a copy of <paramref name="other"/>. </para>
        /// </summary>
        /// <param name="other"> The <see cref="IDerivedSpatial"/> to copy from. May be <see langword="null"/>. </param>
        protected DerivedSpatialBase(DerivedSpatialBase other)
            : base(other)
        {
            // A null source falls back to the same default of 600 as a new object.
            if (other is null)
            {
                this.createdInVersion = 600;
                return;
            }
            this.createdInVersion = other.createdInVersion;
        }

        /// <summary>
        /// <para> Basic constructor to create a copy of <paramref name="other"/>. </para>
        /// </summary>
        /// <param name="other"> The <see cref="IHasXmlUnknownData"/> to copy from. May be <see langword="null"/>. </param>
#pragma warning disable CA2235 // Mark all non-serializable fields
        protected DerivedSpatialBase(IHasXmlUnknownData other)
#pragma warning restore CA2235 // Mark all non-serializable fields
            : base(other)
        {
            // Only a DerivedSpatialBase carries a version. Any other source, including null, gets
            // the default of 600.
            if (other is DerivedSpatialBase casted)
            {
                this.createdInVersion = casted.createdInVersion;
                return;
            }
            this.createdInVersion = 600;
        }

        /// <summary>
        /// The <see cref="BuildVersion"/> (<see cref="BuildVersion.MajorReleaseVersions"/>) in which this <see cref="IDerivedSpatial"/> was created. It can be used to recover exact behaviour of fixed implementations from past versions.
        /// </summary>
        protected BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return (BuildVersion.MajorReleaseVersions)this.createdInVersion; }
        }


        private bool AreEqual(IDerivedSpatial other, bool ignoreCreatedInVersion)
        {

            // The checks run in order: identity, null, exact runtime type, version, unknown XML
            // data, then subclass data. The type check makes the cast below succeed and guarantees
            // EqualData sees the same type.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }


            if (other is null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Version takes part only in Equals; Equivalent skips this check.
            if (!ignoreCreatedInVersion && this.createdInVersion != ((DerivedSpatialBase)other).createdInVersion)
            {
                return false;
            }

            if (!this.SameXmlUnknownData(other))
            {
                return false;
            }

            return this.EqualData(other);
        }

        public bool Equals(IDerivedObject other)
        {
            // Derived objects that are not spatial are never equal to this one.
            if (!(other is IDerivedSpatial derivedDerivedBoundedOrSpatial))
            {
                return false;
            }

            return this.Equals(derivedDerivedBoundedOrSpatial);
        }

        public bool Equals(IDerivedSpatial other)
        {
            // Strict equality, which includes the created-in version.
            return this.AreEqual(other, false);
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedSpatial(context, forcePaperSpace);
        }

        public bool Equivalent(IDerivedObject other)
        {
            // Derived objects that are not spatial are never equivalent to this one.
            if (!(other is IDerivedSpatial derivedDerivedBoundedOrSpatial))
            {
                return false;
            }

            return this.Equivalent(derivedDerivedBoundedOrSpatial);
        }

        public bool Equivalent(IDerivedSpatial other)
        {
            // Same comparison as Equals, except the created-in version is ignored.
            return this.AreEqual(other, true);
        }
    }

    [Serializable]
    internal class StubDerivedSpatial : DerivedSpatialBase
    {
        protected override bool EqualData(IDerivedSpatial other)
        {
            // Any two stubs compare equal.
            if (!((object)other is StubDerivedSpatial))
            {
                return false;
            }
            return true;
        }

        public override bool IsValid(IDocument doc)
        {
            return true;
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        public override ISpatial GetDerivedSpatial(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        public override IDerivedObject GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return null;
        }

        public override IDerivedObject GetReversedCopy()
        {
            return null;
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            return TryGetHelper.Failed(out copy);
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            return TryGetHelper.Failed(out copy);
        }
    }
}
