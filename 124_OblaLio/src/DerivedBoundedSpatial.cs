/*
 * Supplies an abstract base for derived spatial forms that yield a bounded spatial together with a
 * transform, plus a stub that yields nothing. The base routes the plain GetDerivedSpatial through
 * the bounded method and drops the transform, so subclasses implement only the bounded path. Every
 * constructor passes straight to DerivedSpatialBase, which keeps the created-in version.
 */
using System;
using System.Xml.Serialization;
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    [XmlType(IncludeInSchema = false)]
    public abstract class DerivedBoundedSpatialBase : DerivedSpatialBase, IDerivedBoundedSpatial
    {
        public abstract IBoundedSpatialWithExtremePointsAndSpan GetDerivedBoundedSpatial(IEvalContext context, bool forcePaperSpace, out Matrix transform);

        public abstract IUpdateState GetUpdateState(IEvalContext context);

        protected DerivedBoundedSpatialBase()
        {
        }

        protected DerivedBoundedSpatialBase(BuildVersion.MajorReleaseVersions createdInVersion)
            : base(createdInVersion)
        {
        }

        protected DerivedBoundedSpatialBase(DerivedBoundedSpatialBase other)
            : base(other)
        {
        }

#pragma warning disable CA2235 // Mark all non-serializable fields
        /// <summary>
        /// The `as` cast turns any argument that is not a DerivedBoundedSpatialBase into null, so
        /// the base copy constructor falls back to its default version.
        /// </summary>
        protected DerivedBoundedSpatialBase(IHasXmlUnknownData other)
#pragma warning restore CA2235 // Mark all non-serializable fields
            : base(other as DerivedBoundedSpatialBase)
        {
        }

        /// <summary>
        /// Sealed so that the unbounded and bounded results cannot diverge; the transform from the
        /// bounded call is discarded.
        /// </summary>
        public override sealed ISpatial GetDerivedSpatial(IEvalContext context, bool forcePaperSpace)
        {
            Matrix transform;
            return this.GetDerivedBoundedSpatial(context, forcePaperSpace, out transform);
        }
    }

    [Serializable]
    internal class StubDerivedBoundedSpatial : StubDerivedSpatial, IDerivedBoundedSpatial
    {
        protected override bool EqualData(IDerivedSpatial other)
        {
            // The base equality already compares exact runtime types, so any two stubs count as
            // equal here.
            if (!((object)other is StubDerivedBoundedSpatial))
            {
                return false;
            }
            return true;
        }

        public IBoundedSpatialWithExtremePointsAndSpan GetDerivedBoundedSpatial(IEvalContext context, bool forcePaperSpace, out Matrix transform)
        {
            // The identity transform accompanies a null result, so callers get a defined matrix
            // even though there is no geometry.
            transform = Matrix.Identity;
            return null;
        }

        public IUpdateState GetUpdateState(IEvalContext context)
        {
            return null;
        }
    }
}
