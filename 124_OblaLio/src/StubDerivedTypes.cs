/*
 * Supplies placeholder derived-geometry types that satisfy the derived-geometry interfaces while
 * carrying no geometry. StubDerivedGeometry holds the shared behaviour. Its copies are shallow
 * member-wise clones, it has no determinants and is valid for any document. Its EqualData accepts
 * any other stub, and each TryCreateRemappedCopy overload returns TryGetHelper.Failed. Each
 * subclass adds the members of one more specific interface and returns null, an empty collection
 * or a TryGetHelper.Failed result; the bounded and projected-curve stubs derive from
 * StubHasProjectedExtremes instead. All constructors are protected, so instances come only from
 * derived types.
 */
using System;
namespace OblaLio
{
    /// <summary>
    /// Base of most stubs in this file; each of its geometry accessors returns null.
    /// </summary>
    [Serializable]
    internal class StubDerivedGeometry : DerivedGeometryBase, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
    {
        /// <summary>
        /// Returns a shallow MemberwiseClone and ignores context and freezePredicate;
        /// reference-type fields stay shared with the original.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        /// <summary>
        /// The IDerivedObject forms forward to the typed methods, so both interface views give the
        /// same kind of copy.
        /// </summary>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Makes the same shallow clone as GetFrozenCopy; nothing is reversed.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }
        /// <summary>
        /// Because the constructors are protected, only derived types create instances; the second
        /// constructor passes its unknown-XML-data source on to DerivedGeometryBase.
        /// </summary>
        protected StubDerivedGeometry()
        {
        }

        protected StubDerivedGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        /// <summary>
        /// Returns null for both the geometry and the derived object, whatever the context or
        /// forcePaperSpace.
        /// </summary>
        public OblaLio.Geometry.IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        public object DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty shared collection rather than null, so callers can still enumerate it;
        /// IsDependentOn agrees by returning false for any evaluation.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Ignores all fields: any StubDerivedGeometry, including subclasses such as
        /// StubDerivedPointGeometry, matches, while null or any other type does not.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            if (!(other is StubDerivedGeometry))
                return false;
            return true;
        }

        /// <summary>
        /// Reports valid for every document argument, since doc is never read.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            return true;
        }

        /// <summary>
        /// No overload produces a copy; each one returns the result of TryGetHelper.Failed for its
        /// out type.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            return TryGetHelper.Failed(out copy);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            return TryGetHelper.Failed<IDerivedGeometry>(out copy);
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            return TryGetHelper.Failed<IDerivedGeometry>(out copy);
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            return TryGetHelper.Failed(out copy);
        }
    }

    /// <summary>
    /// Point stub that adds the IDerivedPointGeometry and IHasExtremes members.
    /// </summary>
    internal class StubDerivedPointGeometry : StubDerivedGeometry, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes
    {
        protected StubDerivedPointGeometry()
        {
        }

        protected StubDerivedPointGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        /// <summary>
        /// Both survivor overloads report validity and return empty shared collections, so no
        /// replacement geometry is offered.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedPointGeometry> survivors)
        {
            survivors = OblaLio.Collections.EmptyCollection<IDerivedPointGeometry>.Default;
            return true;
        }

        public bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            survivors = OblaLio.Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
            return true;
        }

        /// <summary>
        /// Has the same parameters as the inherited GetDerivedGeometry but returns IPointCurve, so
        /// it hides the inherited method; it also returns null.
        /// </summary>
        public OblaLio.Geometry.IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        /// <summary>
        /// Ignores newPoint and returns null instead of a copy.
        /// </summary>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, OblaLio.Geometry.Point3D newPoint)
        {
            return null;
        }

        /// <summary>
        /// The out point and the result both come from TryGetHelper.Failed.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            return TryGetHelper.Failed(out extremePoint);
        }
    }

    /// <summary>
    /// Trimmed-curve stub; unlike the point stub it has only the trimmed-curve survivor overload.
    /// </summary>
    internal class StubDerivedTrimmedCurveGeometry : StubDerivedGeometry, IDerivedTrimmedCurveGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes
    {
        protected StubDerivedTrimmedCurveGeometry()
        {
        }

        protected StubDerivedTrimmedCurveGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            survivors = OblaLio.Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
            return true;
        }

        /// <summary>
        /// Typed as ITrimmedCurve and hides the inherited accessor; returns null.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            return TryGetHelper.Failed(out extremePoint);
        }
    }


    /// <summary>
    /// Derives from StubDerivedBoundedGeometry rather than StubDerivedGeometry and adds only
    /// GetProjectedGeometry, which returns null for any plane.
    /// </summary>
    internal class StubDerivedProjectedTrimmedCurve : StubDerivedBoundedGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes
    {
        protected StubDerivedProjectedTrimmedCurve()
        {
        }

        protected StubDerivedProjectedTrimmedCurve(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public OblaLio.Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return null;
        }
    }

    /// <summary>
    /// Derives from StubHasProjectedExtremes; GetBoundedGeometry returns null whatever plane or
    /// flags it is given.
    /// </summary>
    internal class StubDerivedBoundedGeometry : StubHasProjectedExtremes, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes
    {
        protected StubDerivedBoundedGeometry()
        {
        }

        protected StubDerivedBoundedGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return null;
        }
    }

    /// <summary>
    /// Items returns null, not an empty array, so a caller that enumerates it directly gets a
    /// NullReferenceException.
    /// </summary>
    internal class StubDerivedCompositeGeometry : StubDerivedGeometry, IDerivedCompositeGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
    {
        protected StubDerivedCompositeGeometry()
        {
        }

        protected StubDerivedCompositeGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public IDerivedGeometry[] Items
        {
            get
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Plane stub: GetDerivedGeometry is typed as IPlane and returns null.
    /// </summary>
    internal class StubDerivedPlanarGeometry : StubDerivedGeometry, IDerivedPlanarGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
    {
        protected StubDerivedPlanarGeometry()
        {
        }

        protected StubDerivedPlanarGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public OblaLio.Geometry.IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }
    }

    /// <summary>
    /// Axis stub: GetDerivedGeometry is typed as ILine and returns null.
    /// </summary>
    internal class StubDerivedAxisGeometry : StubDerivedGeometry, IDerivedAxisGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
    {
        protected StubDerivedAxisGeometry()
        {
        }

        protected StubDerivedAxisGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public OblaLio.Geometry.ILine GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }
    }

    /// <summary>
    /// Circle stub: side curves come back as an empty shared array, while both circle accessors
    /// return null.
    /// </summary>
    internal class StubDerivedCircleGeometry : StubDerivedGeometry, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
    {
        protected StubDerivedCircleGeometry()
        {
        }

        protected StubDerivedCircleGeometry(Xml.Serialization.IHasXmlUnknownData other) : base(other)
        {
        }

        public OblaLio.Geometry.ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, OblaLio.Geometry.IPlane plane)
        {
            return OblaLio.Collections.EmptyArray<OblaLio.Geometry.ITrimmedCurve>.Default;
        }

        public OblaLio.Geometry.ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        /// <summary>
        /// Explicit implementation, reachable only through IDerivedCircleGeometry; returns null for
        /// any plane.
        /// </summary>
        OblaLio.Geometry.ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, OblaLio.Geometry.IPlane plane)
        {
            return null;
        }
    }
}
