/*
 * Derives a straight line from a referenced geometric object that has an axis, keeping only that
 * object's moniker and resolving it against an evaluation context on every query. The static
 * GetDerivedGeometry turns the resolved object into its axis line, negating the direction when the
 * object is reversed, and every projection, trimmed-curve, extreme-point and reference-height
 * query starts from that line. TryGetSetupForProjection builds a frame of an in-plane axis
 * direction plus two perpendiculars, and TryGetEndsToBeProjected uses it to find the object's
 * extreme points at both ends of the axis. GetEndHeight ranks candidate heights at each end so
 * TryGetProjectionReferenceHeight can choose one, and the shared static returnRange decides
 * whether a whole range or a single height is returned. Remapping and survivor methods produce new
 * instances that point at other monikers.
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
    public class AxisOfGeometric : DerivedGeometryBase, IDerivedAxisGeometry, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry
    {
        /// <summary>
        /// Returns a shallow clone, so the copy shares this instance's moniker; the context and
        /// predicate are not used.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        /// <summary>
        /// Returns true only when geometric is non-null, its geometry can be obtained, and that
        /// geometry implements IHasAxis; every false return leaves hasAxis null.
        /// </summary>
        public static bool HasAxis(IGeometric geometric, out Geometry.IHasAxis hasAxis)
        {
            hasAxis = null;
            if (geometric is null)
            {
                return false;
            }

            IGeometry geometry;
            if (!geometric.TryGetGeometry(out geometry))
            {
                return false;
            }

            hasAxis = geometry as Geometry.IHasAxis;
            return (hasAxis is not null);
        }

        /// <summary>
        /// Returns null instead of an instance when there is no axis or no moniker, because the
        /// instance keeps nothing but the moniker and must resolve it later.
        /// </summary>
        public static AxisOfGeometric TryCreate(IGeometric geometric)
        {
            Geometry.IHasAxis axis;

            if (!AxisOfGeometric.HasAxis(geometric, out axis))
            {
                return null;
            }

            if (geometric.Moniker is null)
            {
                return null;
            }

            return new AxisOfGeometric
                (geometric);
        }

        /// <summary>
        /// The only state of the instance; equality, dependency, validity, determinants and every
        /// geometric query go through this moniker.
        /// </summary>
        private readonly IMoniker<IGeometric> axisMoniker;

        /// <summary>
        /// Stores the geometric's moniker without checking it; TryCreate performs the axis and
        /// null-moniker checks before calling this.
        /// </summary>
        public AxisOfGeometric(IGeometric geometric)
        {
            IGeometry geometry;
            geometric.TryGetGeometry(out geometry);
            this.axisMoniker = geometric.Moniker;
        }

        protected AxisOfGeometric(IMoniker<IGeometric> axisMoniker)
        {
            this.axisMoniker = axisMoniker;
        }

        /// <summary>
        /// A null other leaves the moniker null, which the validity and survivor methods treat as
        /// failure.
        /// </summary>
        protected AxisOfGeometric(AxisOfGeometric other)
            : base(other)
        {
            if (other is not null)
            {
                this.axisMoniker = other.axisMoniker;
            }
        }

        /// <summary>
        /// Copies other, base state included, then swaps in axisMoniker when it is non-null;
        /// survivor and moniker-remap copies are built this way.
        /// </summary>
        protected AxisOfGeometric(AxisOfGeometric other, IMoniker<IGeometric> axisMoniker)
            : this(other)
        {
            if (axisMoniker is not null)
            {
                this.axisMoniker = axisMoniker;
            }
        }

        protected AxisOfGeometric()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The single moniker is the only determinant of the derived line.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.axisMoniker);
        }

        public bool IsValid(IDocument doc)
        {
            if (this.axisMoniker is null)
            {
                return false;
            }
            return this.axisMoniker.IsResolvable(doc);
        }

        /// <summary>
        /// Only an IGeometric can match; the moniker decides whether it resolves to that object.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            IGeometric geometric = eval as IGeometric;
            if (geometric is null)
            {
                return false;
            }
            if (this.axisMoniker is null)
            {
                return false;
            }
            return this.axisMoniker.ResolvesTo(geometric);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Has three outcomes: a null moniker reports failure through TryGetHelper, a directly
        /// resolvable moniker gives true with no survivors, and otherwise false with one new
        /// instance per survivor the document reports, each built through the copy constructor so
        /// the base state carries over.
        /// </summary>
        public bool IsValidOrGetSurvivors
            (IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if (this.axisMoniker is null)
            {
                return TryGetHelper.FailedCollection(out survivors);
            }

            if (this.axisMoniker.IsDirectlyResolvable(doc))
            {
                survivors = Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }

            survivors = doc.GetSurvivors(axisMoniker)
                .Select(survivor => new AxisOfGeometric(this, survivor.ConvertToTypedMoniker<IGeometric>()))
                .ToArray();
            return false;
        }

        /// <summary>
        /// Two instances are equal exactly when their monikers are equal by Object.Equals, which
        /// also makes two null monikers equal.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            AxisOfGeometric otherAxis = other as AxisOfGeometric;
            if (otherAxis is null)
            {
                return false;
            }
            return Object.Equals(this.axisMoniker, otherAxis.axisMoniker);
        }

        /// <summary>
        /// Returns null at the first failed step: null geometric, no geometry, or geometry without
        /// an axis. A reversed geometric yields a new line with the same origin and negated
        /// direction, so an axis along (0,0,1) comes back along (0,0,-1); otherwise the axis object
        /// itself is returned.
        /// </summary>
        private static Geometry.ILine GetDerivedGeometry(IGeometric geometric, bool forcePaperSpace)
        {
            if (geometric is null)
            {
                return null;
            }

            IGeometry geometry;
            if (!geometric.TryGetGeometry(out geometry))
            {
                return null;
            }

            Geometry.IHasAxis hasAxis = geometry as Geometry.IHasAxis;
            if (hasAxis is null)
            {
                return null;
            }

            if (geometric.IsReversed)
            {
                Geometry.ILine reversedAxis = hasAxis.Axis;
                return new Geometry.Line(reversedAxis.Origin, -reversedAxis.Direction);
            }

            return hasAxis.Axis;
        }

        /// <summary>
        /// A null context yields null; otherwise the moniker is resolved in that context and passed
        /// to the static overload.
        /// </summary>
        public Geometry.ILine GetDerivedGeometry(IEvalContext context, bool forcePaperSpace = false)
        {
            if (context is null)
            {
                return null;
            }
            return AxisOfGeometric.GetDerivedGeometry(this.axisMoniker.Resolve(context), forcePaperSpace);
        }

        /// <summary>
        /// Runs the projection setup and then the end search; when setup fails both ends are set to
        /// the origin and false is returned, while origin2D and direction2D keep the setup's
        /// default values.
        /// </summary>
        private bool TryGetEndsToBeProjected
            (IEvalContext context, Geometry.IPlane plane,
             out Geometry.Point3D start3D, out Geometry.Point3D end3D,
             out Geometry.Point3D origin2D, out Geometry.Direction direction2D)
        {
            Geometry.ILine line;
            Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            Geometry.Direction dir2;
            Geometry.Direction dir3;
            bool projectOnLine;

            if (!this.TryGetSetupForProjection
                (context, plane,
                 out IGeometric geometric, out boundedSpatial, out origin2D, out direction2D,
                 out line, out dir2, out dir3, out projectOnLine))
            {
                start3D = end3D = Geometry.Point3D.Origin;
                return false;
            }

            return TryGetEndsToBeProjected(direction2D, line, boundedSpatial, dir2, dir3, projectOnLine, out start3D, out end3D);
        }

        /// <summary>
        /// The start is the object's extreme point against the in-plane axis direction and the end
        /// is the extreme point along it, with dir2 also flipped for the start so the two searches
        /// mirror each other. Either search failing returns false.
        /// </summary>
        private static bool TryGetEndsToBeProjected
            (Geometry.Direction direction2D, Geometry.ILine line,
             Geometry.IBoundedSpatial boundedSpatial,
             Geometry.Direction dir2, Geometry.Direction dir3, bool projectOnLine,
             out Geometry.Point3D start3D, out Geometry.Point3D end3D)
        {
            start3D = end3D = Geometry.Point3D.Origin;

            if (!boundedSpatial.TryGetExtremePoint(-direction2D, -dir2, dir3, out start3D))
            {
                return false;
            }

            if (!boundedSpatial.TryGetExtremePoint(direction2D, dir2, dir3, out end3D))
            {
                return false;
            }

            // When the axis runs along the plane normal, the extreme points can lie off the axis,
            // so both are pulled back onto the axis line.
            if (projectOnLine)
            {
                start3D = line.ProjectPoint(start3D).Point;
                end3D = line.ProjectPoint(end3D).Point;
            }
            return true;
        }

        /// <summary>
        /// Every out value gets a default first, so each failure return leaves them defined. Fails
        /// on a null context, plane or moniker, on an object with no axis line, or when no bounded
        /// spatial can be obtained for the object.
        /// </summary>
        private bool TryGetSetupForProjection
            (IEvalContext context, Geometry.IPlane plane,
             out IGeometric geometric, out Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial,
             out Geometry.Point3D origin2D, out Geometry.Direction direction2D,
             out Geometry.ILine line, out Geometry.Direction dir2, out Geometry.Direction dir3, out bool projectOnLine)
        {
            origin2D = Geometry.Point3D.Origin;
            direction2D = Geometry.Direction.Zero;
            line = null;
            boundedSpatial = null;
            dir2 = Geometry.Direction.Zero;
            dir3 = Geometry.Direction.Zero;
            projectOnLine = false;
            geometric = null;

            if (context is null || plane is null || this.axisMoniker is null)
            {
                return false;
            }

            geometric = this.axisMoniker.Resolve(context);

            line = GetDerivedGeometry(geometric, false);
            if (line is null)
            {
                return false;
            }

            if (!NominalBoundedSpatialHelper.TryGetBoundedSpatial(geometric, out boundedSpatial))
            {
                return false;
            }

            dir2 = Geometry.Direction.Zero;
            dir3 = Geometry.Direction.Zero;
            Geometry.Direction lineDir = line.Direction;
            // Keeps only the in-plane part of the axis direction: with plane normal (0,0,1), an
            // axis along (1,0,1) gives a direction along (1,0,0).
            direction2D = lineDir.RemoveComponent(plane.DirZ);

            // An axis parallel to the plane normal has no in-plane part, so the frame is built
            // around the axis itself with an arbitrary perpendicular, and the ends are later
            // snapped onto the line.
            if (direction2D.IsZero)
            {
                direction2D = lineDir;
                dir2 = direction2D.ArbitraryPerpendicular;
                dir3 = Geometry.Direction.Cross(direction2D, dir2);
                projectOnLine = true;
            }
            else
            {
                // The third direction is the plane normal and the second is normal × in-plane
                // direction; with normal (0,0,1) and direction (1,0,0) this gives (0,1,0), which
                // lies in the plane across the projected axis.
                dir3 = plane.DirZ;
                dir2 = Geometry.Direction.Cross(dir3, direction2D);
                projectOnLine = false;
            }

            // The axis origin dropped onto the plane anchors the projected line built from
            // direction2D.
            origin2D = plane.ProjectPoint(line.Origin).Point;
            return true;
        }

        /// <summary>
        /// The bounded geometry is exactly the projected trimmed curve.
        /// </summary>
        public Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context, Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// Supplies the base class with a builder delegate that projects the axis onto the plane as
        /// a segment between the object's two extreme points.
        /// </summary>
        public Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                Geometry.Point3D start3d;
                Geometry.Point3D end3d;
                Geometry.Direction dir1;
                Geometry.Point3D point2d;
                // When no ends can be found, only an axis lying in the plane (origin in the plane,
                // direction perpendicular to the normal) gives a result: a trimmed curve over the
                // zero-length interval [0, 0]. Every other case gives null.
                if (!this.TryGetEndsToBeProjected(context, plane, out start3d, out end3d, out point2d, out dir1))
                {
                    IGeometric geometric = this.axisMoniker.Resolve(context);
                    if (geometric == null)
                    {
                        return null;
                    }
                    Geometry.ILine line = AxisOfGeometric.GetDerivedGeometry(geometric, false);
                    if (line == null)
                    {
                        return null;
                    }
                    if (plane.ContainsPoint(line.Origin) && plane.DirZ.IsPerpendicularTo(line.Direction))
                    {
                        return Geometry.TrimmedCurve.Create(line, new Geometry.Interval(0.0, 0.0));
                    }
                    return null;
                }
                else
                {
                    // Each end is dropped onto the plane and then onto a line through the
                    // projected origin along the in-plane direction. An axis parallel to the plane
                    // normal makes this line run along the normal, so both ends land on the same
                    // point and a point curve is returned.
                    Geometry.Line line = new Geometry.Line(point2d, dir1);
                    Geometry.Point3D point3d = line.ProjectPoint(plane.ProjectPoint(start3d).Point).Point;
                    Geometry.Point3D point3d2 = line.ProjectPoint(plane.ProjectPoint(end3d).Point).Point;
                    if (point3d == point3d2)
                    {
                        return Geometry.TrimmedCurve.Create(new Geometry.PointGeometryCurve(point3d));
                    }
                    return new Geometry.LineSegment(line.ProjectPoint(point3d).Point, line.ProjectPoint(point3d2).Point);
                }
            });
        }

        /// <summary>
        /// Backed by a static field, so the setting is shared by every instance.
        /// </summary>
        public static bool ReturnRange { get => returnRange; set => returnRange = value; }

        /// <summary>
        /// Ordered so that a larger value means a more reliable end height;
        /// TryGetProjectionReferenceHeight compares the two ends numerically.
        /// </summary>
        enum HeightPriority
        {
            None = 0,
            Suggested = 1,
            Firm = 2,
            FirmThroughAxis = 3,
        };

        internal static bool returnRange;

        /// <summary>
        /// For a surface whose axis is not along the plane normal, the heights found at the two
        /// ends of the axis decide the result. Otherwise, or when neither end yields a height, the
        /// default reference height from the two end points is used.
        /// </summary>
        public bool TryGetProjectionReferenceHeight
            (IEvalContext context, Geometry.IPlane plane, bool forcePaperSpace,
            out Geometry.Interval heightRange, out double defaultHeight)
        {
            heightRange = Geometry.Interval.Empty;
            defaultHeight = 0.0;

            Geometry.Point3D start3d;
            Geometry.Point3D end3d;
            Geometry.Point3D point2d;
            Geometry.Direction dir1;
            Geometry.ILine line;
            Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            Geometry.Direction dir2;
            Geometry.Direction dir3;
            bool projectOnLine;
            if (!this.TryGetSetupForProjection
                (context, plane, out IGeometric geometric, out boundedSpatial, out point2d, out dir1,
                out line, out dir2, out dir3, out projectOnLine))
            {
                return false;
            }

            if (!TryGetEndsToBeProjected(dir1, line, boundedSpatial, dir2, dir3, projectOnLine, out start3d, out end3d))
            {
                return false;
            }

            if (!geometric.TryGetGeometry(out IGeometry geometry))
            {
                return false;
            }

            if (!projectOnLine && geometry is Geometry.ISurface)
            {
                double hightPointH;
                double hightPointL;
                Geometry.Interval hightPointIntervalH;
                Geometry.Interval hightPointIntervalL;

                var heightPriorityL = GetEndHeight(plane, boundedSpatial, -dir1, line, dir2, dir3, out hightPointIntervalL, out hightPointL);
                var heightPriorityH = GetEndHeight(plane, boundedSpatial, dir1, line, dir2, dir3, out hightPointIntervalH, out hightPointH);
                if (heightPriorityL > HeightPriority.None || heightPriorityH > HeightPriority.None)
                {
                    // The stronger end supplies the default height, and the end against the axis
                    // direction wins a tie because the comparison is >=.
                    if (heightPriorityL >= heightPriorityH)
                    {
                        defaultHeight = hightPointL;
                    }
                    else
                    {
                        defaultHeight = hightPointH;
                    }
                    // With returnRange set, the range spans both ends' intervals; otherwise it
                    // collapses to the chosen default height.
                    if (AxisOfGeometric.returnRange)
                    {
                        heightRange = Geometry.Interval.Unite(hightPointIntervalL, hightPointIntervalH);
                    }
                    else
                    {
                        heightRange = new Geometry.Interval(defaultHeight, defaultHeight);
                    }
                    return true;
                }
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(start3d, end3d, plane, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// At the end of the object lying along axisDir2D, finds two extreme points, one favouring
        /// +dirZ and one favouring -dirZ, and measures their signed heights above the plane. The
        /// range between them starts with its midpoint as default: heights 2 and 6 give [2, 6] and
        /// default 4. A plane through the first point, normal to axisDir2D, is then intersected
        /// with the axis line to get the axis height at that end.
        /// </summary>
        private static HeightPriority GetEndHeight(Geometry.IPlane plane, Geometry.IBoundedSpatial boundedSpatial, Geometry.Direction axisDir2D,
            Geometry.ILine line3D, Geometry.Direction dirY, Geometry.Direction dirZ,
            out Geometry.Interval heightRange, out double defaultHeight)
        {
            defaultHeight = 0.0;
            heightRange = Geometry.Interval.Empty;

            Geometry.Point3D point00;
            if (!boundedSpatial.TryGetExtremePoint(axisDir2D, dirZ, -dirY, out point00))
            {
                return HeightPriority.None;
            }

            Geometry.Point3D point01;
            if (!boundedSpatial.TryGetExtremePoint(axisDir2D, -dirZ, dirY, out point01))
            {
                return HeightPriority.None;
            }

            var hp0 = Geometry.Vector.Dot(plane.DirZ, point00 - plane.Origin);
            var hp1 = Geometry.Vector.Dot(plane.DirZ, point01 - plane.Origin);
            heightRange = Geometry.Interval.CreatePositive(hp0, hp1);
            defaultHeight = heightRange[0.5];
            bool isEqual = Geometry.Accuracy.EqualLengths(hp0, hp1);

            Geometry.Point3D projectionOnLine;
            var axisPlane = new Geometry.Plane(point00, axisDir2D);
            if (axisPlane.TryGetPointInPlane(line3D, out projectionOnLine))
            {
                var hr = Geometry.Vector.Dot(plane.DirZ, projectionOnLine - plane.Origin);
                // Equal end heights keep the midpoint; the result is FirmThroughAxis when the axis
                // passes at that same height, Firm otherwise.
                if (isEqual)
                {
                    if (!Geometry.Accuracy.EqualLengths(defaultHeight, hr))
                    {
                        return HeightPriority.Firm;
                    }
                    return HeightPriority.FirmThroughAxis;
                }
                else if (heightRange.Contains(hr))
                {
                    defaultHeight = hr;
                    return HeightPriority.FirmThroughAxis;
                }
                else
                {
                    // An axis height outside the range is clamped to the nearer bound and only
                    // Suggested: with range [2, 6], an axis height of 8 gives 6 and 1 gives 2.
                    if (hr < heightRange.Low)
                    {
                        defaultHeight = heightRange.Low;
                    }
                    else
                    {
                        defaultHeight = heightRange.High;
                    }
                    return HeightPriority.Suggested;
                }
            }
            else if (isEqual)
            {
                return HeightPriority.Firm;
            }
            return HeightPriority.Suggested;
        }

        /// <summary>
        /// Takes the referenced object's extreme point and snaps it onto the axis line, so a
        /// successful result lies on the axis; if the line cannot be derived the unsnapped point is
        /// returned.
        /// </summary>
        public bool TryGetExtremePoint
            (IEvalContext context, bool forcePaperSpace,
             Geometry.Direction dir1, Geometry.Direction dir2, Geometry.Direction dir3, out Geometry.Point3D extremePoint)
        {
            bool ok = DerivedGeometryHelper.TryGetExtremePoint(context, this.axisMoniker, dir1, dir2, dir3, out extremePoint);
            if (ok)
            {
                Geometry.ILine line = GetDerivedGeometry(context, forcePaperSpace);
                if (line is not null)
                {
                    extremePoint = line.ProjectPoint(extremePoint).Point;
                }
            }
            return ok;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            bool found = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry geoCopy);
            copy = geoCopy;
            return found;
        }

        /// <summary>
        /// Resolves the moniker in the old context, maps the object through the delegate, and
        /// builds the copy from the mapped object's moniker in the new context. The copy comes from
        /// the moniker-only constructor rather than the copy constructor, so this instance's base
        /// state is not passed to base(other).
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (this.axisMoniker is null)
            {
                return false;
            }
            IGeometric oldLine = this.axisMoniker.Resolve(myOldContext);
            if (oldLine is null)
            {
                return false;
            }
            IGeometric newLine = remapDelegate(oldLine) as IGeometric;
            if (newLine is null)
            {
                return false;
            }
            copy = new AxisOfGeometric(newLine.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            bool found = this.TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry geoCopy);
            copy = geoCopy;
            return found;
        }

        /// <summary>
        /// The delegate receives this moniker; any result that is not an IMoniker&lt;IGeometric&gt;
        /// fails, and a good one replaces the moniker in a copy made through the copy constructor.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IMoniker<IGeometric> newMoniker = remapDelegate(this.axisMoniker) as IMoniker<IGeometric>;
            if (newMoniker is null)
            {
                return false;
            }
            copy = new AxisOfGeometric(this, newMoniker);
            return true;
        }

        /// <summary>
        /// The plane passes through the axis origin with the axis direction as its second argument,
        /// so the axis direction has no in-plane part and the setup takes the branch that snaps the
        /// ends onto the axis. The result is the object's extent along its own axis: a segment, or
        /// a point curve when both ends coincide.
        /// </summary>
        Geometry.ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            Geometry.ILine axis = this.GetDerivedGeometry(context, forcePaperSpace);
            if (axis is null)
            {
                return null;
            }

            Geometry.IPlane plane = new Geometry.Plane(axis.Origin, axis.Direction);
            Geometry.Point3D start3D, end3D, point2D;
            Geometry.Direction dir1;
            if (!this.TryGetEndsToBeProjected(context, plane, out start3D, out end3D, out point2D, out dir1))
            {
                return null;
            }

            if (start3D == end3D)
            {
                return Geometry.TrimmedCurve.Create(new Geometry.PointGeometryCurve(start3D));
            }
            else
            {
                return new Geometry.LineSegment(start3D, end3D);
            }
        }
    }
}
