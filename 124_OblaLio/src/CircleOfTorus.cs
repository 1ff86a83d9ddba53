/*
 * Derives circles from a torus that is held by moniker and resolved again in each evaluation
 * context. GetTorus and GetFace resolve the moniker. The circle accessors then build one of two
 * things: the torus's spine circle, or a circle picked by the stored TorusProjectionSide against a
 * plane whose normal is parallel or perpendicular to the torus axis. TryGetProjectedGeometry pairs
 * that circle with a parameter interval from the face's UV box so callers can trim it. An unknown
 * resolution instruction makes the resolvers return null and validity fail, and copy, reverse and
 * remap all rebuild the object through protected constructors that carry the side over.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    [Serializable]
    public class CircleOfTorus : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedFaceGeometry,
        IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IHasResolutionInstruction
    {
        /// <summary>
        /// Keeps the moniker and side and stores the reversed resolution instruction, so only the
        /// resolution direction differs from this instance.
        /// </summary>
        public IDerivedGeometry GetReversedCopy() => new CircleOfTorus(this,
            DerivedGeometryBase.ReverseResolutionInstruction(this.ResolutionInstruction));

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() => GetReversedCopy();

        /// <summary>
        /// A shallow memberwise clone, so the copy shares the same moniker object and enum values
        /// as this instance.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
            => (IDerivedGeometry)this.MemberwiseClone();

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context,
            Predicate<IEvaluation> freezePredicate)
            => GetFrozenCopy(context, freezePredicate);

        /// <summary>
        /// Exposes the stored extensible enum as a plain nullable value; null means no instruction
        /// was set, and this is what the create path passes.
        /// </summary>
        public ResolutionInstruction? ResolutionInstruction
        {
            get => (ResolutionInstruction?)resolutionInstruction;
            set => this.resolutionInstruction = value;
        }

        /// <summary>
        /// Reference to the geometric entity that must supply an ITorus; everything derived here
        /// starts by resolving it in a context.
        /// </summary>
        private IMoniker<IGeometric> torusMoniker;
        /// <summary>
        /// Chooses which circle is produced under projection; an unknown value makes every
        /// projection attempt fail.
        /// </summary>
        private ExtensibleEnum<TorusProjectionSide> side;
        /// <summary>
        /// When present with an unknown value, GetFace and GetTorus return null and IsValid returns
        /// false, so the whole object becomes unusable.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        /// <summary>
        /// Non-throwing counterpart of the public constructor: it returns null for a null entity or
        /// one without torus geometry, where the constructor would throw.
        /// </summary>
        public static CircleOfTorus TryCreate(IGeometric geometric, TorusProjectionSide side)
        {
            if (geometric is null) {
                return null;
            }
            if (geometric.GetGeometry<ITorus>() is null) {
                return null;
            }
            return new CircleOfTorus(geometric, side, default(ResolutionInstruction?));
        }

        /// <summary>
        /// Only the moniker of the geometric is kept, not the geometric itself, so later lookups
        /// depend on the moniker resolving in the caller's context.
        /// </summary>
        public CircleOfTorus(IGeometric geometric, TorusProjectionSide side,
            ResolutionInstruction? resolutionInstruction)
        {
            Argument.IsNotNull(nameof(geometric), geometric);
            if (geometric.GetGeometry<ITorus>() is null) {
                throw new ArgumentException(string.Format(Properties.Resources.NotATorusException, geometric));
            }
            this.torusMoniker = geometric.Moniker;
            this.side = side;
            this.resolutionInstruction = resolutionInstruction;
        }

        /// <summary>
        /// A null source leaves moniker and side unset, but the given resolution instruction is
        /// still stored.
        /// </summary>
        protected CircleOfTorus(CircleOfTorus other, ResolutionInstruction? resolutionInstruction)
            : base(other)
        {
            if (other != null) {
                this.torusMoniker = other.torusMoniker;
                this.side = other.side;
            }
            this.resolutionInstruction = resolutionInstruction;
        }

        /// <summary>
        /// Copies everything from the source and then replaces the moniker only when a non-null one
        /// is supplied; passing null gives a plain copy.
        /// </summary>
        protected CircleOfTorus(CircleOfTorus other, IMoniker<IGeometric> torusMoniker)
            : base(other)
        {
            if (other != null) {
                this.torusMoniker = other.torusMoniker;
                this.side = other.side;
                this.resolutionInstruction = other.resolutionInstruction;
            }
            if (torusMoniker != null) {
                this.torusMoniker = torusMoniker;
            }
        }

        // For XML deserialization only!
        protected CircleOfTorus() { }

        /// <summary>
        /// Returns null unless the moniker resolves to an INominalFace, so a torus source that is
        /// not a nominal face yields no face even though GetTorus may still succeed.
        /// </summary>
        public IFace GetFace(IEvalContext context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) {
                return null;
            }
            if (context is null) {
                return null;
            }
            if (torusMoniker is null) {
                return null;
            }
            if (!(torusMoniker.Resolve(context) is INominalFace face)) {
                return null;
            }
            return face.ModelerFace;
        }

        /// <summary>
        /// Every null return here propagates: GetDerivedGeometry, TryGetProjectedGeometry and the
        /// trimmed-curve accessor all give up when this yields null.
        /// </summary>
        public ITorus GetTorus(IEvalContext context)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) {
                return null;
            }
            if (context is null) {
                return null;
            }
            if (torusMoniker is null) {
                return null;
            }
            var torusSource = torusMoniker.Resolve(context);
            if (torusSource is null) {
                return null;
            }
            return torusSource.GetGeometry<ITorus>();
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        public System.Collections.Generic.ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The resolved torus source is the only determinant reported for this object.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(torusMoniker.Resolve(context));
        }

        public bool IsValid(IDocument doc)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) {
                return false;
            }
            return torusMoniker.IsResolvable(doc);
        }

        public bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            // An unknown instruction or a missing moniker fails outright, with no survivors to
            // offer.
            if ((resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) || torusMoniker is null) {
                return TryGetHelper.FailedCollection(out survivors);
            }
            if (torusMoniker.IsDirectlyResolvable(doc)) {
                survivors = Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }
            // If the moniker was not deleted, but not resolvable, that must be the result of a boolean union,
            // so return a circle of torus for each of the survivors
            else {
                // Each survivor gets its own copy with the same side and resolution instruction;
                // returning false tells the caller to use these replacements instead of this
                // instance.
                survivors = doc.GetSurvivors(torusMoniker).Select(survivor => new CircleOfTorus(this, survivor.ConvertToTypedMoniker<IGeometric>())).ToArray();
                return false;
            }
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            var geomEval = eval as IGeometric;
            if (geomEval is null) {
                return false;
            }

            // Only geometric evaluations can be depended on; anything else is rejected before the
            // moniker is asked.
            return torusMoniker.ResolvesTo(geomEval);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            if (!(other is CircleOfTorus otherCircle)) {
                return false;
            }
            // Moniker, side and resolution instruction must all match.
            return Equals(torusMoniker, otherCircle.torusMoniker) && Equals(side, otherCircle.side)
                && Equals(resolutionInstruction, otherCircle.resolutionInstruction);
        }

        /// <summary>
        /// Produces the spine circle: centred on the torus origin, normal to its axis, with the
        /// major radius. For example, a torus with major radius 10 gives a circle of radius 10
        /// around its origin.
        /// </summary>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            var torus = GetTorus(context);
            // Empty torus
            if (torus is null) {
                return null;
            }
            // radius 0
            if (!(torus.MajorRadius > 0)) {
                return null;
            }
            return new Circle(torus.Origin, torus.Axis.Direction, torus.MajorRadius);
        }

        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            // This is a check for old docs which may have been created with the incorrect projection between Circle of Torus entities and kidney regions; fixed in 80.0
            // kept here for legacy reason
            if ((int)CreatedInVersion < 80) {
                return GetDerivedGeometry(context, false);
            }

            if (!TryGetProjectedGeometry(context, plane, true, out var retval, out _)) {
                return null;
            }
            return retval;
        }

        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
        {
            // When no projected circle exists, an empty array is returned rather than null, so
            // callers can iterate without checking.
            if (!TryGetProjectedGeometry(context, plane, true, out var c, out _)) {
                return Collections.EmptyArray<ITrimmedCurve>.Default;
            }
            return DerivedGeometryHelper.GetProjectedSideCurves(c, plane);
        }

        IFace IDerivedFaceGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetFace(context);
        }

        /// <summary>
        /// Builds the side circle for the Left and Right cases when the torus axis is parallel to
        /// the plane normal. It offsets the torus origin by the major radius along the cross
        /// product of the plane's DirY and DirZ, negated when flip is set, and gives the circle the
        /// minor radius. For example, with major radius 10 and minor radius 2, the centre lies 10
        /// units to one side and the circle radius is 2.
        /// </summary>
        private bool TryGetLineCurve(bool doProject, ITorus torus, IPlane plane, bool flip, out ICircle circle)
        {
            circle = null;
            Direction projectDirX = plane.DirY;
            Direction projectDirY = plane.DirZ;
            Direction projectDirZ = Vector.Cross(projectDirX, projectDirY).Direction;
            // A degenerate plane whose DirY and DirZ are parallel gives no usable direction, so
            // the attempt fails.
            if (projectDirZ.IsZero) {
                return TryGetHelper.Failed(out circle);
            }
            if (flip) {
                projectDirZ = -projectDirZ;
            }
            Point3D p = torus.Origin + projectDirZ * torus.MajorRadius;
            // With doProject set, the centre is moved onto the plane so the circle lies in it;
            // without it, the centre stays in model space.
            if (doProject) {
                p = plane.ProjectPoint(p).Point;
            }
            circle = new Circle(p, projectDirZ, projectDirY, torus.MinorRadius);
            return true;
        }

        /// <summary>
        /// Succeeds only when the torus axis is exactly parallel or perpendicular to the plane
        /// normal; any oblique view fails. The interval comes from the face's UV box, U when the
        /// axis is parallel to the normal and V otherwise, and becomes the trim range when a
        /// trimmed curve is built.
        /// </summary>
        private bool TryGetProjectedGeometry(IEvalContext context, IPlane plane, bool doProject, out ICircle circle,
            out Interval interval)
        {
            circle = null;
            interval = Interval.Empty;
            if (plane is null || context is null) {
                return TryGetHelper.Failed(out circle, out interval);
            }
            var torus = GetTorus(context);
            if (torus is null) {
                return TryGetHelper.Failed(out circle, out interval);
            }
            var isEdgewiseProjection = torus.Axis.Direction.IsParallelTo(plane.DirZ);
            // Oblique orientations have no single circle outline, so they are rejected before the
            // face is looked up.
            if (!torus.Axis.Direction.IsPerpendicularTo(plane.DirZ) && !isEdgewiseProjection) {
                return TryGetHelper.Failed(out circle, out interval);
            }
            var face1 = GetFace(context);
            if (face1 is null) {
                return TryGetHelper.Failed(out circle, out interval);
            }

            interval = isEdgewiseProjection ? ((ITrimmedSurface)face1).BoxUV.IntervalU : ((ITrimmedSurface)face1).BoxUV.IntervalV;

            var majorRadius = torus.MajorRadius;
            var minorRadius = torus.MinorRadius;

            // Axis perpendicular to the normal: the offset direction is axis × normal, negated for
            // Left. For example, axis Z and normal Y give −X, so with major radius 10 the Right
            // centre is at x = −10 and the Left centre at x = 10, each circle with the minor
            // radius.
            if (!isEdgewiseProjection) // Face view: full circles
            {
                Direction torusAxis = torus.Axis.Direction;
                Direction vectorSide = plane.DirZ;
                var vectorResult = Vector.Cross(torusAxis, vectorSide);
                Direction dirSide = vectorResult.Direction;
                if (dirSide.IsZero) {
                    return TryGetHelper.Failed(out circle, out interval);
                }
                if (side.HasUnknownValue) {
                    return TryGetHelper.Failed(out circle, out interval);
                }
                else if (side == TorusProjectionSide.Left) {
                    dirSide = -dirSide;
                }
                else if (side != TorusProjectionSide.Right) {
                    return TryGetHelper.Failed(out circle, out interval);
                }

                var point = torus.Origin + dirSide * majorRadius;
                if (doProject) {
                    point = plane.ProjectPoint(point).Point;
                }
                circle = new Circle(point, dirSide, torusAxis, minorRadius);
                return true;
            }
            else   // Edge view: Half circles
            {
                // Documents whose CreatedInVersion is below 80 never get a circle in this
                // orientation; the outs keep their null and empty initial values.
                if ((int)CreatedInVersion < 80) // This problem was fixed in 80.0
                {
                    return false;
                }

                Point3D p = torus.Origin;
                if (doProject) {
                    p = plane.ProjectPoint(p).Point;
                }

                if (side.HasUnknownValue) {
                    return TryGetHelper.Failed(out circle, out interval);
                }
                switch (side.Value) {
                    case TorusProjectionSide.Left:
                        if (TryGetLineCurve(doProject, torus, plane, true, out circle)) {
                            return true;
                        }
                        else {
                            return TryGetHelper.Failed(out circle, out interval);
                        }
                    case TorusProjectionSide.Right:
                        if (TryGetLineCurve(doProject, torus, plane, false, out circle)) {
                            return true;
                        }
                        else {
                            return TryGetHelper.Failed(out circle, out interval);
                        }
                    // Inner, Center and Outer are concentric circles about the projected origin in
                    // the plane's own axes. With major radius 10 and minor radius 2 they have
                    // radii 8, 10 and 12.
                    case TorusProjectionSide.Inner:
                        if (!Accuracy.LengthIsPositive(majorRadius))
                        {
                            return TryGetHelper.Failed(out circle, out interval);
                        }
                        circle = new Circle(p, plane.DirX, plane.DirY, Math.Abs(majorRadius - minorRadius));
                        return true;
                    case TorusProjectionSide.Center:
                        if (!Accuracy.LengthIsPositive(majorRadius))
                        {
                            return TryGetHelper.Failed(out circle, out interval);
                        }
                        circle = new Circle(p, plane.DirX, plane.DirY, majorRadius);
                        return true;
                    case TorusProjectionSide.Outer:
                        if (!Accuracy.LengthIsPositive(majorRadius + minorRadius)) {
                            return TryGetHelper.Failed(out circle, out interval);
                        }
                        circle = new Circle(p, plane.DirX, plane.DirY, majorRadius + minorRadius);
                        return true;
                    default:
                        return TryGetHelper.Failed(out circle, out interval);
                }
            }
        }

        private ITrimmedCurve DoGetProjectedGeometry(IEvalContext context, IPlane plane, bool doProject,
            bool forcePaperSpace)
        {
            // Wraps the circle with the face-derived interval, so the result is trimmed to the
            // face's parameter range before the helper projects it.
            if (!TryGetProjectedGeometry(context, plane, doProject, out var circle, out var interval)) {
                return null;
            }

            return DerivedGeometryHelper.ProjectTrimmedCurve(new TrimmedCurve(circle, interval), plane, doProject);
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace,
            out Interval heightRange, out double defaultHeight)
        {
            // Uses unprojected geometry and an untrimmed curve, so the height comes from the whole
            // circle; the face interval is discarded.
            if (!TryGetProjectedGeometry(context, plane, false, out var circle, out _)) {
                heightRange = Interval.Empty;
                defaultHeight = 0;
                return false;
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(TrimmedCurve.Create(circle), plane,
                out heightRange, out defaultHeight);
        }

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            var torus = GetTorus(context);
            if (torus is null) {
                return null;
            }
            // Builds a plane from the torus origin, DirX and DirZ, so the result follows the
            // torus's own frame rather than a caller-supplied plane, and no points are projected
            // onto it.
            var plane = new Plane(torus.Origin, torus.DirX, torus.DirZ);
            return DoGetProjectedGeometry(context, plane, false, false);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane,
            bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane,
            bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The projection is passed as a deferred factory, so DoGetProjectedGeometry runs only
            // if the overload it is handed to invokes it.
            return GetProjectedGeometry(context, plane, forcePaperSpace,
                () => DoGetProjectedGeometry(context, plane, true, forcePaperSpace));
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2,
            Direction dir3, out Point3D extremePoint)
        {
            return DerivedGeometryHelper.TryGetExtremePoint(context, torusMoniker, dir1, dir2, dir3,
                out extremePoint);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            // The success flag of the typed overload is not used; success is judged by whether a
            // copy was produced.
            TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
            copy = copy2;
            return copy2 is object;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (torusMoniker is null) {
                return false;
            }
            // The moniker must resolve in the old context, and the remapped entity must still be
            // geometric. The new moniker is then taken in the new context, so each context is used
            // only for its own side of the mapping.
            var torusSource = torusMoniker.Resolve(myOldContext);
            if (torusSource is null) {
                return false;
            }
            var torusSourceRemap = remapDelegate.Invoke(torusSource) as IGeometric;
            if (torusSourceRemap is null) {
                return false;
            }
            copy = new CircleOfTorus(this, torusSourceRemap.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2);
            copy = copy2;
            return copy2 is object;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The copy is made only when the remapped moniker is still typed for geometric
            // entities; any other result, including null, yields no copy.
            if (remapDelegate.Invoke(torusMoniker) is IMoniker<IGeometric> torusMonikerRemapped) {
                copy = new CircleOfTorus(this, torusMonikerRemapped);
                return true;
            }
            return false;
        }
    }
}
