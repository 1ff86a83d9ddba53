/*
 * Derives the outermost circle of a nominal hole, which it holds only through a moniker plus an
 * optional resolution instruction, and offers that circle as a circle, a trimmed curve, a
 * projected curve and bounded geometry. The geometry members all go through GetDerivedGeometry. It
 * rejects an unknown instruction or a missing moniker, resolves the hole in the given context and
 * passes it to TryGetOutermostCircleFromNominalHole. GetCurve wraps the result, and the projection
 * members build on GetCurve. Validity, survivor lookup, dependency tests and remapped copies all
 * work on the same moniker, and EqualData compares the moniker and the instruction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class CircleOfNominalHole : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve,
        IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// The only link to the source hole. It is null only after the parameterless constructor,
        /// or after copying from a null instance.
        /// </summary>
        private readonly IMoniker<INominalHole> nominalHoleMoniker;
        /// <summary>
        /// Kept as a nullable ExtensibleEnum so that an instruction value can be stored and then
        /// tested with HasUnknownValue. An unknown value makes IsValid, IsValidOrGetSurvivors and
        /// GetDerivedGeometry all fail.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        public IDerivedGeometry GetReversedCopy()
        {
            // Reversing changes only the resolution instruction. The copy keeps the same hole
            // moniker and base data, and ReverseResolutionInstruction receives the current
            // instruction, which may be null.
            return new CircleOfNominalHole(this, ReverseResolutionInstruction(this.ResolutionInstruction));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // The fields declared here hold only a moniker and an instruction, not evaluated
            // geometry, so a shallow clone serves as the frozen copy. The context and predicate
            // are not read.
            return (IDerivedGeometry) this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                // Converts the stored extensible value back to the plain enum. An absent value
                // stays null.
                return this.resolutionInstruction.HasValue ? (ResolutionInstruction) this.resolutionInstruction.GetValueOrDefault() : new ResolutionInstruction?();
            }
            set
            {
                this.resolutionInstruction = value.HasValue
                    ? (ExtensibleEnum<ResolutionInstruction>?) (ExtensibleEnum<ResolutionInstruction>) value.GetValueOrDefault()
                    : null;
            }
        }

        /// <summary>
        /// Keeps only the hole's moniker, so the circle is derived again from whatever the moniker
        /// resolves to in each context.
        /// </summary>
        public CircleOfNominalHole(INominalHole nominalHole, ResolutionInstruction? resolutionInstruction = null)
        {
            this.nominalHoleMoniker = nominalHole.Moniker;
            this.resolutionInstruction = resolutionInstruction.HasValue
                ? (ExtensibleEnum<ResolutionInstruction>?) (ExtensibleEnum<ResolutionInstruction>) resolutionInstruction.GetValueOrDefault()
                : null;
        }

        /// <summary>
        /// A null other leaves both fields at their defaults after the base copy. The
        /// moniker-replacing constructor builds on this one.
        /// </summary>
        protected CircleOfNominalHole(CircleOfNominalHole other)
          : base((DerivedGeometryBase) other)
        {
            if (other == null)
                return;
            this.nominalHoleMoniker = other.nominalHoleMoniker;
            this.resolutionInstruction = other.resolutionInstruction;
        }

        /// <summary>
        /// Used by GetReversedCopy. It copies the moniker from other but takes the instruction from
        /// the argument instead of from other.
        /// </summary>
        protected CircleOfNominalHole(
          CircleOfNominalHole other,
          ResolutionInstruction? resolutionInstruction)
          : base((DerivedGeometryBase) other)
        {
            if (other != null)
                this.nominalHoleMoniker = other.nominalHoleMoniker;
            this.resolutionInstruction = resolutionInstruction.HasValue
                ? (ExtensibleEnum<ResolutionInstruction>?) (ExtensibleEnum<ResolutionInstruction>) resolutionInstruction.GetValueOrDefault()
                : null;
        }

        /// <summary>
        /// Starts from a full copy of other and then swaps in the given moniker. A null moniker
        /// keeps the copied one.
        /// </summary>
        protected CircleOfNominalHole(CircleOfNominalHole other, IMoniker<INominalHole> circleMoniker)
        : this(other)
        {
            if (circleMoniker == null)
                return;
            this.nominalHoleMoniker = circleMoniker;
        }

        protected CircleOfNominalHole()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace) => (object) this.GetDerivedGeometry(context, forcePaperSpace);

        /// <summary>
        /// The hole named by the moniker is the single determinant.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context) => DerivedGeometryHelper.CreateSingleDeterminantCollection(context, (IMoniker) this.nominalHoleMoniker);

        public bool IsValid(IDocument doc)
        {
            // An unknown instruction or a missing moniker is invalid for any document. Otherwise
            // the result is whether the moniker resolves in doc, with no definition passed.
            if (this.resolutionInstruction.HasValue && this.resolutionInstruction.Value.HasUnknownValue || this.nominalHoleMoniker == null)
                return false;
            return this.nominalHoleMoniker.IsResolvable(doc, (IDefinition) null);
        }

        /// <summary>
        /// Returns true with an empty survivor set when the moniker resolves directly. Otherwise it
        /// returns false and, for each survivor the document reports, offers a copy that keeps this
        /// instruction and base data but points at that survivor.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if (this.resolutionInstruction.HasValue && this.resolutionInstruction.Value.HasUnknownValue || this.nominalHoleMoniker == null)
                return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
            if (this.nominalHoleMoniker.IsDirectlyResolvable(doc, (IDefinition) null))
            {
                survivors = (ICollection<IDerivedTrimmedCurveGeometry>) EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }
            survivors = (ICollection<IDerivedTrimmedCurveGeometry>) doc.GetSurvivors((IMoniker) this.nominalHoleMoniker).Select<IMoniker, CircleOfNominalHole>((Func<IMoniker, CircleOfNominalHole>) (survivor => new CircleOfNominalHole(this, survivor.ConvertToTypedMoniker<INominalHole>()))).ToArray<CircleOfNominalHole>();
            return false;
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            // Only an INominalHole can be a dependency, and only if this moniker resolves to that
            // same hole.
            INominalHole hole = eval as INominalHole;
            return hole != null && this.nominalHoleMoniker != null && this.nominalHoleMoniker.ResolvesTo((IEvaluation) hole);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(
          IEvalContext context,
          bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The requested plane is ignored; the circle's orientation comes from the hole alone.
        /// </summary>
        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane) => this.GetDerivedGeometry(context, false);

        protected override bool EqualData(IDerivedGeometry other)
        {
            CircleOfNominalHole circleOfNominalHole = other as CircleOfNominalHole;
            // object.Equals is used, so two null monikers count as equal.
            if (circleOfNominalHole == null || !object.Equals((object)this.nominalHoleMoniker, (object)circleOfNominalHole.nominalHoleMoniker))
                return false;
            ExtensibleEnum<ResolutionInstruction>? resolutionInstruction1 = this.resolutionInstruction;
            ExtensibleEnum<ResolutionInstruction>? resolutionInstruction2 = circleOfNominalHole.resolutionInstruction;
            // The instructions must both be absent, or both present and equal.
            if (resolutionInstruction1.HasValue != resolutionInstruction2.HasValue)
                return false;
            return !resolutionInstruction1.HasValue || resolutionInstruction1.GetValueOrDefault() == resolutionInstruction2.GetValueOrDefault();
        }

        /// <summary>
        /// Picks one of two derivations by the version the owning object was created in. Whenever
        /// the chosen derivation can't produce a circle, it returns false with circle null.
        /// </summary>
        public static bool TryGetOutermostCircleFromNominalHole(
          BuildVersion.MajorReleaseVersions createdInVersion,
          INominalHole hole,
          out ICircle circle)
        {
            circle = (ICircle) null;
            if (hole == null)
                return false;
            // Objects created before R25_1_00 take the curve of an edge of the reference face that
            // also borders a face of the hole. The Set gives membership tests for the hole's
            // faces.
            if (createdInVersion < BuildVersion.MajorReleaseVersions.R25_1_00)
            {
                ICollection<INominalFace> faces = hole.Faces;
                if (faces == null || faces.Count < 1)
                    return false;
                Set<INominalFace> set = new Set<INominalFace>((IEnumerable<INominalFace>) faces);
                INominalFace referenceFace = hole.ReferenceFace;
                if (referenceFace == null)
                    return false;
                foreach (INominalEdge edge in referenceFace.Edges)
                {
                    foreach (INominalFace face in edge.Faces)
                    {
                        // The first matching edge decides the result. If its modeler edge is
                        // missing or its curve is not a circle, the method returns false without
                        // trying later edges.
                        if (set.Contains(face))
                        {
                            IEdge modelerEdge = ((IDesignEdge)edge).ModelerEdge;
                            return modelerEdge != null && (circle = modelerEdge.GetCurve<ICircle>()) != null;
                        }
                    }
                }
            }
            else
            {
                // Newer objects build the circle from the hole's parameters, with a missing
                // counterbore or countersink diameter counted as 0. For example, hole 6,
                // counterbore 10 and no countersink give an outer diameter of 10 and a radius of
                // 5.
                double holeDiameter = hole.HoleDiameter;
                double countersinkDiameter = hole.CountersinkDiameter.HasValue ? hole.CountersinkDiameter.Value : 0.0;
                double counterboreDiameter = hole.CounterboreDiameter.HasValue ? hole.CounterboreDiameter.Value : 0.0;
                double outerDiameter = Math.Max(holeDiameter, Math.Max(counterboreDiameter, countersinkDiameter));
                // If every diameter is zero within Accuracy tolerance, there is no circle.
                if (Accuracy.LengthIsZero(outerDiameter))
                    return false;
                ILine axis = ((IHasAxis) hole).Axis;
                if (axis == null)
                    return false;
                // Centred on the axis origin with its normal along the axis direction.
                circle = (ICircle) new OblaLio.Geometry.Circle(((IHasOrigin) axis).Origin, ((IHasDirection) axis).Direction, outerDiameter / 2.0);
                return true;
            }
            // Reached only on the older path, when no reference-face edge borders a hole face.
            return false;
        }

        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // Same guard as IsValid, so an invalid instance yields null geometry.
            if (this.resolutionInstruction.HasValue && this.resolutionInstruction.Value.HasUnknownValue || this.nominalHoleMoniker == null)
                return (ICircle) null;
            INominalHole hole = this.nominalHoleMoniker.Resolve(context);
            if (hole == null)
                return (ICircle) null;
            ICircle circle;
            // CreatedInVersion, inherited from the base, selects the derivation.
            return !CircleOfNominalHole.TryGetOutermostCircleFromNominalHole(this.CreatedInVersion, hole, out circle) ? (ICircle) null : circle;
        }

        /// <summary>
        /// Works from the circle itself and passes no forcePaperSpace.
        /// </summary>
        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane) => DerivedGeometryHelper.GetProjectedSideCurves(this.GetDerivedGeometry(context, false), plane);

        private ITrimmedCurve GetCurve(IEvalContext context, bool circleOnly)
        {
            ICircle derivedGeometry = this.GetDerivedGeometry(context, false);
            // The trimmed curve spans Circle.CircleParameterization.Range over the derived circle.
            // It is null when no circle exists.
            return derivedGeometry == null ? (ITrimmedCurve) null : (ITrimmedCurve) TrimmedCurve.Create((ICurve) derivedGeometry, OblaLio.Geometry.Circle.CircleParameterization.Range);
        }

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(
          IEvalContext context,
          bool forcePaperSpace)
        {
            return this.GetCurve(context, forcePaperSpace);
        }

        public IBoundedSpatial GetBoundedGeometry(
          IEvalContext context,
          IPlane plane,
          bool implicitSplineProjections,
          bool forcePaperSpace)
        {
            // The bounded geometry is the projected trimmed curve itself.
            return (IBoundedSpatial) this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(
          IEvalContext context,
          IPlane plane,
          bool implicitSplineProjections,
          bool forcePaperSpace)
        {
            // The lambda projects the full circle onto the plane. It is handed to the inherited
            // overload together with plane and forcePaperSpace.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, (Func<ITrimmedCurve>)(() =>
            {
                ITrimmedCurve trimmedCurve = this.GetCurve(context, false);
                return trimmedCurve == null ? (ITrimmedCurve) null : DerivedGeometryHelper.ProjectTrimmedCurve(trimmedCurve, plane, implicitSplineProjections);
            }));
        }

        public bool TryGetProjectionReferenceHeight(
          IEvalContext context,
          IPlane plane,
          bool forcePaperSpace,
          out Interval heightRange,
          out double defaultHeight)
        {
            // Uses the default helper, which works from this object's extremes.
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight((IHasExtremes) this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        public bool TryGetExtremePoint(
          IEvalContext context,
          bool forcePaperSpace,
          Direction dir1,
          Direction dir2,
          Direction dir3,
          out Point3D extremePoint)
        {
            // Extreme points come from the hole through its moniker, not from the derived circle.
            // forcePaperSpace is not passed on.
            return DerivedGeometryHelper.TryGetExtremePoint(context, this.nominalHoleMoniker, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedObject copy)
        {
            IDerivedGeometry copy1;
            bool remappedCopy = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy1);
            copy = (IDerivedObject) copy1;
            return remappedCopy;
        }

        public bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedGeometry copy)
        {
            // Resolves the hole in the old context, maps it with the delegate, and targets the
            // mapped hole's moniker in the new context. Any step that yields null returns false
            // with copy null.
            copy = (IDerivedGeometry) null;
            if (this.nominalHoleMoniker == null)
                return false;
            INominalHole eval = this.nominalHoleMoniker.Resolve(myOldContext);
            if (eval == null)
                return false;
            INominalHole nominalHole = remapDelegate((IEvaluation) eval) as INominalHole;
            if (nominalHole == null)
                return false;
            copy = (IDerivedGeometry) new CircleOfNominalHole(this, nominalHole.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copy1;
            bool remappedCopy = this.TryCreateRemappedCopy(remapDelegate, out copy1);
            copy = (IDerivedObject) copy1;
            return remappedCopy;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry) null;
            // Remaps the moniker directly. A result that isn't a typed hole moniker fails.
            IMoniker<INominalHole> remapped_base = remapDelegate((IMoniker) this.nominalHoleMoniker) as IMoniker<INominalHole>;
            if (remapped_base == null)
                return false;
            // The copy keeps this instance's instruction and base data.
            copy = (IDerivedGeometry) new CircleOfNominalHole(this, remapped_base);
            return true;
        }
    }
}
