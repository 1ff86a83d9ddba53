using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents a datum target point.
    /// </summary>
    public class DatumTargetPoint : DatumTarget, IDatumTargetPoint
    {
        /// <summary>
        /// Supplies the four side handles of a rectangular target as implicit children; other
        /// shapes get none.
        /// </summary>
        private class RectangleSidesCache : ImplicitChildCache<IDatumTargetPoint, IDatumTargetRectangleSideHandle, RectangleSide>
        {
            public RectangleSidesCache(IDatumTargetPoint parent) : base(parent)
            {
            }

            /// <summary>
            /// Lets the cache drop stale handles when the definition changed since the last
            /// rebuild.
            /// </summary>
            protected override void CheckUpdateParent(IDatumTargetPoint parent)
            {
                ((DatumTargetPoint)parent).CheckUpdateChildrenCache();
            }

            protected override IEnumerable<RectangleSide> GetChildData(IDatumTargetPoint datumTarget)
            {
                // A null parent yields no sides rather than throwing.
                if (datumTarget == null)
                {
                    yield break;
                }

                // Only rectangles have sides. Changing the type to Circular or Point empties the
                // list once the cache is invalidated.
                if (datumTarget.DatumTargetPointType != DatumTargetPointType.Rectangular)
                {
                    yield break;
                }

                // The order Top, Bottom, Left, Right fixes the order of the side children returned
                // by GetChildren.
                yield return RectangleSide.Top;
                yield return RectangleSide.Bottom;
                yield return RectangleSide.Left;
                yield return RectangleSide.Right;
            }

            protected override bool ChildDataEqual(IDatumTargetRectangleSideHandle child, RectangleSide data)
            {
                // A handle is reused when its side matches, so existing side handles keep their
                // identity across rebuilds.
                return child.ImplicitEvalIndex == data;
            }

            protected override IDatumTargetRectangleSideHandle GetNewChild(IDatumTargetPoint datumTarget, RectangleSide data)
            {
                return new DatumTargetRectangleSideHandle(datumTarget, data);
            }
        }

        /// <summary>
        /// Created in the constructor and invalidated from CheckUpdateChildrenCache and Update.
        /// </summary>
        private readonly RectangleSidesCache rectangleSidesCache;

        /// <summary>
        /// Closed five-point chain: upLeft, upRight, bottomRight, bottomLeft, upLeft.
        /// TryGetRectangleChainBySide depends on this order.
        /// </summary>
        private Point3D[] rectangleChains;
        private Point3D[] circleChains;
        private IPlane cachedPlane;
        /// <summary>
        /// Nullable so that null means "not computed", while Box.Empty means "computed, no
        /// geometry".
        /// </summary>
        private Box? cachedBox;
        private INominalFace cachedNominalFace;
        private IMoniker<INominalFace> lastNominalFaceMoniker;
        private ICircle cachedCircle;
        /// <summary>
        /// Corner order here is upLeft, upRight, bottomLeft, bottomRight, which differs from the
        /// order in rectangleChains.
        /// </summary>
        private Point3D[] cachedPoints;
        private IFrame cachedFrame;


        /// <summary>
        /// Creates a new DatumTargetPoint on a nominal face.
        /// </summary>
        /// <param name="nomFace">The nominalface on which the datum should reference.</param>
        /// <param name="param">The ParamUV of the datum on the nominal face.</param>
        /// <param name="radius">The radius of a circular datum target.</param>
        /// <param name="width">The width of a rectangular datum target.</param>
        /// <param name="height">The height of a rectangular datum target.</param>
        /// <param name="type">The actual type of the datum target.</param>
        /// <param name="trimToSurface">Whether or not the datum target should adapt itself to the surface it is placed on.</param>
        /// <returns>The created datum target.</returns>
        public static IDatumTargetPoint Create(INominalFace nomFace, ParamUV param, double radius, double width, double height, DatumTargetPointType type, bool trimToSurface)
        {
            Argument.IsNotNull("nomFace", nomFace);

            IOccurrence occ = nomFace as IOccurrence;

            // The definition is stored against the master face, so the master is used even when an
            // occurrence is passed in.
            INominalFace master = Occurrence.GetMaster(nomFace);

            IPart part = Part.GetRootPartMaster(master);
            // The target belongs to the root part master and is evaluated in that part's context.
            // The trailing 0.0 is the initial rotation.
            IDatumTargetPoint datumTarget = new DatumTargetPointDef(part.Definition, master.Moniker, param, radius, width,
                height, type, trimToSurface, 0.0).GetEvaluation(part.Context);
            // if the source is an occurrence, then select the corresponding 
            // evaluation in the target context
            if (occ != null)
            {
                datumTarget = occ.GetEquivalentOccurrence(datumTarget);
            }
            // Colour is set on the returned object, so an occurrence gets it too.
            DatumTarget.InitializeColor(datumTarget);
            return datumTarget;
        }

        /// <summary>
        /// Definition update state seen when the side cache was last rebuilt. Empty forces the
        /// first check to invalidate.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        /// <summary>
        /// Represents the internal constructor for a DatumTargetPoint.
        /// </summary>
        /// <param name="context">The evaluation context of the part that defines this DatumTargetPoint.</param>
        /// <param name="def">The definition that should hold the data of this DatumTargetPoint.</param>
        protected internal DatumTargetPoint(IEvalContext context, IDatumTargetPointDef def) : base(context, def)
        {
            // The cache takes this instance as its parent, so CheckUpdateParent can cast back to
            // DatumTargetPoint.
            rectangleSidesCache = new RectangleSidesCache(this);
        }

        /// <inheritdoc/>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetPointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Obtains a moniker to this DatumTargetPoint in a specified context.
        /// </summary>
        public IMoniker<IDatumTargetPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumTargetPoint>(sourceContext);
        }

        /// <summary>
        /// Gets a moniker to this DatumTargetPoint in the part where this DatumTargetPoint is defined.
        /// </summary>
        public IMoniker<IDatumTargetPoint> Moniker
        {
            get { return GetMoniker<IDatumTargetPoint>(Context); }
        }

        /// <summary>
        /// Gets the underlying definition of this DatumTargetPoint.
        /// </summary>
        public IDatumTargetPointDef Definition
        {
            get { return (IDatumTargetPointDef)base.Definition; }
        }

        /// <summary>
        /// Provides meta state information for the update of this datum target point.
        /// </summary>
        /// <param name="state">State object to add a state string representation to.</param>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            // Recording the face's state as well makes a change to the face also count as a change
            // to this target.
            var parentFace = Face;
            if (parentFace != null)
            {
                state.AddState(parentFace.UpdateState);
            }
        }

        private void CheckUpdateChildrenCache()
        {
            // A deleted target keeps its old children instead of rebuilding them.
            if (IsDeleted)
            {
                return;
            }

            // The sides are rebuilt only when the definition's update state moves on, not on every
            // call.
            ObjectId lastUpdateState = Definition.UpdateState;
            if (lastUpdateState == updateStateAtLastCacheUpdate)
            {
                return;
            }

            this.rectangleSidesCache.Invalidate();
            this.updateStateAtLastCacheUpdate = lastUpdateState;
        }

        /// <summary>
        /// Gets the children of this datum target point.
        /// </summary>
        /// <typeparam name="TChild">The type of children to return.</typeparam>
        /// <returns>The children of this datum target point with the specified type. Default return value is IList of IEvaluation.</returns>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> baseChildren = base.GetChildren<TChild>();

            int numberToAdd = 0;

            // IsAssignableFrom makes broad requests such as IEvaluation include the side handles,
            // while unrelated child types skip them.
            bool hasRectangleSides = typeof(TChild).IsAssignableFrom(typeof(IDatumTargetRectangleSideHandle));
            if (hasRectangleSides)
            {
                numberToAdd += this.rectangleSidesCache.Children.Length;
            }

            // Non-rectangular targets have zero sides, so the base list is returned unchanged.
            if (numberToAdd == 0)
            {
                return baseChildren;
            }

            TChild[] newChildren = new TChild[numberToAdd];
            // The offset is always 0 because sides are the only extra children. It would need
            // advancing if another child kind were appended.
            int insertIndex = 0;
            if (hasRectangleSides)
            {
                this.rectangleSidesCache.Children.CopyTo(newChildren, insertIndex);
            }

            // The result is the base children followed by the four sides.
            return CompoundList<TChild>.Create(baseChildren, newChildren);
        }

        /// <summary>
        /// The spacing in the direction perpendicular to the hatch lines.
        /// </summary>
        public double HatchSpacing
        {
            get
            {
                // A value stored on the definition wins. When it is null, the detail settings for
                // this object supply the default.
                double? spacing = Definition.HatchSpacing;
                if (spacing != null)
                {
                    return spacing.Value;
                }

                return DetailSettingsHelper.GetSettings(this).DatumTargetHatchSpacing;
            }
            set
            {
                Definition.HatchSpacing = value;
            }
        }

        /// <summary>
        /// The angle of hatching.
        /// </summary>
        public double HatchAngle
        {
            get
            {
                // As with spacing, null on the definition falls back to the settings value.
                double? angle = Definition.HatchAngle;
                if (angle != null)
                {
                    return angle.Value;
                }

                return DetailSettingsHelper.GetSettings(this).DatumTargetHatchAngle;
            }
            set
            {
                Definition.HatchAngle = value;
            }
        }

        /// <summary>
        /// The point size is applicable if <see cref="DatumTargetPointType"/> is set to <see cref="DatumTargetPointType.Point"/>.
        /// This method produces a line in the specified plane.
        /// </summary>
        /// <remarks>
        /// Use <see cref="TryGetObliqueLineGeometry"/> to obtain the geometry.
        /// </remarks>
        /// <param name="size">The size of the resulting line geometry.</param>
        /// <param name="center">The location where the datum target point should be located.</param>
        /// <param name="dirX">The direction of the X Axis of the plane.</param>
        /// <param name="dirY">The direction of the Y Axis of the plane.</param>
        /// <param name="lines">The oblique line geometry for the point type.</param>
        /// <returns>True if the output geometries have valid data in them, false otherwise.</returns>
        public static bool TryGetObliqueLineGeometry(double size, Point3D center, Direction dirX, Direction dirY, out Point3D[][] lines)
        {
            lines = EmptyArray<Point3D[]>.Default;

            // A zero or negative size has no line to draw and returns false with an empty array.
            if (size <= 0.0)
            {
                return false;
            }

            if (dirX.IsZero || dirY.IsZero)
            {
                return false;
            }

            // The sum of the two axes points along the 45-degree diagonal between them. If the
            // axes are opposite, the sum is zero and the method fails.
            Direction vecX = (dirX + dirY).Direction;
            if (vecX.IsZero)
            {
                return false;
            }

            // The line is centred on center with total length size. For example, with size 2 and
            // perpendicular unit axes, the ends are center plus and minus (0.707, 0.707).
            Point3D top = center + vecX * (size * 0.5);
            Point3D bottom = center - vecX * (size * 0.5);

            lines = new[]
            {
                new [] {top, bottom}
            };

            return true;
        }

        /// <summary>
        /// Returns a set of hatch lines obtained from an circular geometry.
        /// </summary>
        /// <remarks>
        /// Use <see cref="TryGenerateRectangleHatching"/> instead to obtain hatch lines for planar rectangular datum targets.
        /// </remarks>
        /// <param name="circle">The input circular geometry.</param>
        /// <param name="angle">The angle of the hatching lines.</param>
        /// <param name="spacing">The distance between two consecutive hatch lines in a direction normal to the hatch lines.</param>
        /// <param name="hatchLines">The relevant set of hatch lines.</param>
        /// <returns>True if the output geometry has valid data, otherwise returns false.</returns>
        public static bool TryGenerateCircleHatching(ICircle circle, double angle, double spacing,
            out ICollection<Point3D[]> hatchLines)
        {
            // Every early exit leaves an empty collection, never null.
            hatchLines = EmptyCollection<Point3D[]>.Default;

            if (circle == null)
            {
                return false;
            }

            // Written as !(spacing > 0) so NaN is rejected as well as zero and negatives.
            if (!(spacing > 0.0))
            {
                return false;
            }

            double r = circle.Radius;

            double sinAlpha = Math.Sin(angle);
            double cosAlpha = Math.Cos(angle);

            // Rotates the circle axes by angle inside the circle plane, so hatch lines run along
            // vecX.
            Direction vecX = (circle.DirX * cosAlpha + circle.DirY * sinAlpha).Direction;
            Direction vecY = (circle.DirY * cosAlpha - circle.DirX * sinAlpha).Direction;

            // As used below, globalToAlpha takes points in the rotated hatch frame into model
            // space, and alphaToGlobal goes the other way.
            Matrix globalToAlpha = Matrix.CreateTransformToFrame(circle.Frame.Origin, vecX, vecY);
            Matrix alphaToGlobal = globalToAlpha.Inverse;
            IFrame modifiedFrame = circle.Frame.CreateTransformedCopy(alphaToGlobal);

            double minVal = -r;
            double maxVal = r;
            List<Point3D[]> hatches = new List<Point3D[]>();
            // Sweeps chord heights from -r up to just under r. For example, with r = 5 and spacing
            // = 2, the steps are -5, -3, -1, 1, 3.
            for (double step = minVal; step < maxVal; step += spacing)
            {
                // Guards the tangent chord at the top of the circle, where the half-width would be
                // zero.
                if (Accuracy.LengthIsZero(Math.Abs(step - r)))
                {
                    continue;
                }

                // Half-chord length at height step. With r = 5 and step = -3, this gives 4, so the
                // chord runs from x = -4 to x = 4. At step = -r the chord has zero length; callers
                // drop it with IsValidLine.
                double offset = Math.Sqrt(r * r - step * step);
                Point3D pointLeft = new Point3D(-offset, step, modifiedFrame.Origin.Z);
                Point3D pointRight = new Point3D(offset, step, modifiedFrame.Origin.Z);
                hatches.Add(new[] { globalToAlpha * pointLeft, globalToAlpha * pointRight });
            }

            hatchLines = hatches.ToArray();

            return true;
        }

        /// <summary>
        /// Uses the ray casting algorithm to generate hatch lines for a convex quadrilateral.
        /// </summary>
        /// <param name="rectangleFrame">The frame in which the quadrilateral's points are found.</param>
        /// <param name="upLeft">The upLeft point of the quadrilateral.</param>
        /// <param name="upRight">The upRight point of the quadrilateral.</param>
        /// <param name="bottomLeft">The bottomLeft point of the quadrilateral.</param>
        /// <param name="bottomRight">The bottomRight point of the quadrilateral.</param>
        /// <param name="angle">The angle of the hatch lines.</param>
        /// <param name="spacing">The spacing between consecutive hatch lines.</param>
        /// <param name="hatchLines">The resulting hatch lines.</param>
        /// <returns>True if the function succeeds and the hatchLines contains valid results, otherwise returns False.</returns>
        public static bool TryGenerateRectangleHatching(IFrame rectangleFrame, Point3D upLeft, Point3D upRight,
            Point3D bottomLeft, Point3D bottomRight, double angle, double spacing,
            out ICollection<Point3D[]> hatchLines)
        {
            hatchLines = EmptyCollection<Point3D[]>.Default;

            if (rectangleFrame == null)
            {
                return false;
            }

            // NaN and non-positive spacing are rejected, the same as for circles.
            if (!(spacing > 0.0))
            {
                return false;
            }

            double sinAlpha = Math.Sin(angle);
            double cosAlpha = Math.Cos(angle);

            Direction vecX = (rectangleFrame.DirX * cosAlpha + rectangleFrame.DirY * sinAlpha).Direction;
            Direction vecY = (rectangleFrame.DirY * cosAlpha - rectangleFrame.DirX * sinAlpha).Direction;

            // The hatch frame is anchored at upLeft. The corners are then moved into it so each
            // hatch line is a line of constant Y.
            Matrix globalToAlpha = Matrix.CreateTransformToFrame(upLeft, vecX, vecY);
            Matrix alphaToGlobal = globalToAlpha.Inverse;

            upLeft = alphaToGlobal * upLeft;
            upRight = alphaToGlobal * upRight;
            bottomLeft = alphaToGlobal * bottomLeft;
            bottomRight = alphaToGlobal * bottomRight;

            // Closed contour in edge order, so consecutive pairs are the four edges.
            Point3D[] contour = new[] { upLeft, upRight, bottomRight, bottomLeft, upLeft };

            Interval verticalRange = Interval.Empty;
            foreach (Point3D p in Walk.Over(upLeft, upRight, bottomLeft, bottomRight))
            {
                verticalRange = Interval.Unite(verticalRange, new Interval(p.Y));
            }

            double minVal = verticalRange.Low;
            double maxVal = verticalRange.High;

            // If all corners share one Y in the hatch frame, the shape is degenerate and no
            // hatching is produced.
            if (Accuracy.EqualDoubles(minVal, maxVal))
            {
                return false;
            }

            List<Point3D[]> hatches = new List<Point3D[]>();
            // Scanline fill: each step is a horizontal line in the hatch frame, starting at the
            // lowest corner.
            for (double step = minVal; step < maxVal; step += spacing)
            {
                List<double> intersections = new List<double>();
                for (int i = 1; i < contour.Length; i++)
                {
                    double v0 = contour[i - 1].Y;
                    double v1 = contour[i].Y;

                    // Edges parallel to the scanline give no single crossing and would divide by
                    // zero below.
                    if (Accuracy.EqualLengths(v0, v1))
                    {
                        continue;
                    }

                    // Tolerant range test in either edge direction, so a scanline through a vertex
                    // still registers a crossing.
                    if ((v0 - Accuracy.LengthAccuracy < step && step < v1 + Accuracy.LengthAccuracy) ||
                        (v1 - Accuracy.LengthAccuracy < step && step < v0 + Accuracy.LengthAccuracy))
                    {
                        double u0 = contour[i - 1].X;
                        double u1 = contour[i].X;
                        // Linear interpolation of X along the edge. For an edge from (0,0) to
                        // (2,4) at step 1, X = 1 * 2 / 4 + 0 = 0.5.
                        intersections.Add((step - v0) * (u1 - u0) / (v1 - v0) + u0);
                    }
                }

                // Fewer than two crossings cannot form a segment, for example at a lone vertex
                // touch.
                if (intersections.Count < 2)
                {
                    continue;
                }

                // Sorting left to right lets consecutive crossings pair into segments.
                intersections.Sort();

                List<Point3D> hatchLine = new List<Point3D>();
                double lastCoordinate = intersections[0];
                hatchLine.Add(globalToAlpha * new Point3D(intersections[0], step, contour[0].Z));
                for (int i = 1; i < intersections.Count; i++)
                {
                    // A vertex shared by two edges is reported twice. Near-equal X values are
                    // collapsed into one point.
                    if (Accuracy.LengthIsZero(Math.Abs(intersections[i] - lastCoordinate)))
                    {
                        continue;
                    }

                    hatchLine.Add(globalToAlpha * new Point3D(intersections[i], step, contour[0].Z));
                    lastCoordinate = intersections[i];
                }

                if (hatchLine.Count >= 2)
                {
                    hatches.Add(hatchLine.ToArray());
                }
            }

            hatchLines = hatches.ToArray();
            return true;
        }

        /// <summary>
        /// Generates the curve geometries that contain:
        /// border: the datum target point's border;
        /// lines: the geometry line approximations to represent a line datum target;
        /// others either the oblique lines for point datum target geometry, or the hatch lines for rectangle and circular datum targets.
        /// </summary>
        /// <param name="hatchScale">The scale at which the view is considered. This values controls the hatch spacing.</param>
        /// <param name="borderCurves">The border geometry.</param>
        /// <param name="lineCurves">The lineCurves geometry, can only be created for line datum targets. </param>
        /// <param name="otherCurves">Other curve geometries.</param>
        /// <returns>True if the method succeeds and the results contain valid data, false otherwise.</returns>
        public override bool TryGetDWGExportCurves(double hatchScale, out ICollection<ITrimmedCurve> borderCurves, out ICollection<ITrimmedCurve> lineCurves,
            out ICollection<ITrimmedCurve> otherCurves)
        {

            // All three outputs start as shared empty collections, never null. Each branch
            // replaces only those it fills.
            borderCurves = lineCurves = otherCurves = EmptyCollection<ITrimmedCurve>.Default;

            IFrame frame = Frame;
            if (frame == null)
            {
                return false;
            }

            switch (DatumTargetPointType)
            {
                case DatumTargetPointType.Circular:
                    // Circular export fails when there is no frame or the radius is not positive.
                    if (!TryGetPointCircle(out ICircle pointCircle))
                    {
                        return false;
                    }

                    borderCurves = new List<ITrimmedCurve>();
                    ITrimmedCurve borderCircle = TrimmedCurve.Create(pointCircle, Circle.CircleParameterization.Range);
                    if (borderCircle == null)
                    {
                        return false;
                    }

                    borderCurves.Add(borderCircle);
                    otherCurves = new List<ITrimmedCurve>();

                    // Spacing is divided by the view scale, so a hatchScale of 2 halves the
                    // model-space spacing. A hatching failure still returns true with only the
                    // border.
                    if (TryGenerateCircleHatching(pointCircle, HatchAngle, HatchSpacing * (1 / hatchScale), out ICollection<Point3D[]> hatchLinesCircle))
                    {
                        foreach (Point3D[] hatchLine in hatchLinesCircle)
                        {
                            if (hatchLine == null || hatchLine.Length < 2)
                            {
                                continue;
                            }

                            // Each hatch line may hold more than two points. Consecutive pairs
                            // become separate segments, and degenerate pairs are dropped.
                            for (int i = 0; i < hatchLine.Length - 1; i++)
                            {
                                Point3D pointStart = hatchLine[i];
                                Point3D pointEnd = hatchLine[i + 1];
                                if (!Geometry.LineSegment.IsValidLine(pointStart, pointEnd))
                                {
                                    continue;
                                }
                                otherCurves.Add(new Geometry.LineSegment(pointStart, pointEnd));
                            }
                        }
                    }

                    return true;

                case DatumTargetPointType.Rectangular:

                    borderCurves = new List<ITrimmedCurve>();
                    if (!TryGetRectangle(out Point3D upLeft, out Point3D upRight, out Point3D bottomLeft, out Point3D bottomRight))
                    {
                        return false;
                    }

                    // Edges that collapse to zero length, for example with zero width or height,
                    // are left out rather than failing the export.
                    if (Geometry.LineSegment.IsValidLine(upLeft, upRight))
                    {
                        borderCurves.Add(new Geometry.LineSegment(upLeft, upRight));
                    }

                    if (Geometry.LineSegment.IsValidLine(upRight, bottomRight))
                    {
                        borderCurves.Add(new Geometry.LineSegment(upRight, bottomRight));
                    }

                    if (Geometry.LineSegment.IsValidLine(bottomRight, bottomLeft))
                    {
                        borderCurves.Add(new Geometry.LineSegment(bottomRight, bottomLeft));
                    }

                    if (Geometry.LineSegment.IsValidLine(bottomLeft, upLeft))
                    {
                        borderCurves.Add(new Geometry.LineSegment(bottomLeft, upLeft));
                    }

                    otherCurves = new List<ITrimmedCurve>();
                    // The rectangle is hatched in the target frame, rotated by HatchAngle.
                    if (TryGenerateRectangleHatching(frame, upLeft, upRight, bottomLeft, bottomRight, HatchAngle, HatchSpacing * (1 / hatchScale), out ICollection<Point3D[]> hatchLinesRectangle))
                    {
                        foreach (Point3D[] hatchLine in hatchLinesRectangle)
                        {
                            if (hatchLine == null || hatchLine.Length < 2)
                            {
                                continue;
                            }

                            for (int i = 0; i < hatchLine.Length - 1; i++)
                            {
                                Point3D pointStart = hatchLine[i];
                                Point3D pointEnd = hatchLine[i + 1];
                                if (!Geometry.LineSegment.IsValidLine(pointStart, pointEnd))
                                {
                                    continue;
                                }
                                otherCurves.Add(new Geometry.LineSegment(pointStart, pointEnd));
                            }
                        }
                    }


                    return true;

                case DatumTargetPointType.Point:
                    // The two diagonals, built with DirY and then with -DirY, form an X centred on
                    // the frame origin. Either one failing fails the whole export.
                    if (!TryGetObliqueLineGeometry(PointSize, frame.Origin, frame.DirX, frame.DirY, out Point3D[][] obliqueLineGeometry1))
                    {
                        return false;
                    }

                    if (!TryGetObliqueLineGeometry(PointSize, frame.Origin, frame.DirX, -frame.DirY, out Point3D[][] obliqueLineGeometry2))
                    {
                        return false;
                    }

                    otherCurves = new List<ITrimmedCurve>();
                    // Index [0] is safe because a successful TryGetObliqueLineGeometry always
                    // returns exactly one two-point line.
                    if (Geometry.LineSegment.IsValidLine(obliqueLineGeometry1[0][0], obliqueLineGeometry1[0][1]))
                    {
                        otherCurves.Add(new Geometry.LineSegment(obliqueLineGeometry1[0][0], obliqueLineGeometry1[0][1]));
                    }

                    if (Geometry.LineSegment.IsValidLine(obliqueLineGeometry2[0][0], obliqueLineGeometry2[0][1]))
                    {
                        otherCurves.Add(new Geometry.LineSegment(obliqueLineGeometry2[0][0], obliqueLineGeometry2[0][1]));
                    }

                    return true;
            }

            return false;
        }

        /// <summary>
        /// Provides the polyline of the rectangle's border.
        /// </summary>
        public bool TryGetRectanglePolyline(out Point3D[] polyline)
        {
            polyline = null;

            // CheckUpdate runs first so a stale chain is not returned after an edit.
            CheckUpdate();
            if (rectangleChains == null)
            {
                if (!TryGetRectangle(out Point3D upLeft, out Point3D upRight, out Point3D bottomLeft, out Point3D bottomRight))
                {
                    return false;
                }

                this.rectangleChains = new Point3D[5];
                this.rectangleChains[0] = upLeft;
                this.rectangleChains[1] = upRight;
                this.rectangleChains[2] = bottomRight;
                this.rectangleChains[3] = bottomLeft;
                this.rectangleChains[4] = upLeft;
            }

            // Only a closed five-point chain is accepted. TryGetRectangleChainBySide has the same
            // requirement.
            if (this.rectangleChains.Length != 5)
            {
                return false;
            }
            polyline = this.rectangleChains;

            return polyline != null;
        }

        /// <summary>
        /// Provides the polyline approximation of the circle's border.
        /// </summary>
        public bool TryGetCirclePolyline(out Point3D[] polyline)
        {
            polyline = null;

            CheckUpdate();
            if (circleChains == null)
            {
                if (!TryGetPointCircle(out ICircle circle))
                {
                    return false;
                }

                // The polyline covers the circle's full parameter range and is cached until the
                // next Update.
                this.circleChains = circle.GetPolyline(Geometry.Circle.CircleParameterization.Range);
            }

            polyline = this.circleChains;

            return polyline != null;
        }

        /// <summary>
        /// Provides a polyline approximation that can be used when rendering the datum target.
        /// </summary>
        /// <param name="polyline">The resulting point chains.</param>
        /// <returns>True if the point chains have valid point data for the traversal of the geometry, False otherwise.</returns>
        public override bool TryGetRenderingPolyline(out Point3D[] polyline)
        {
            polyline = null;

            if (DatumTargetPointType == DatumTargetPointType.Circular)
            {
                return TryGetCirclePolyline(out polyline);
            }

            if (DatumTargetPointType == DatumTargetPointType.Rectangular)
            {
                return TryGetRectanglePolyline(out polyline);
            }

            // Point targets have no rendering polyline and always return false here.
            return false;
        }


        /// <summary>
        /// Gets the plane that contains this datum target point.
        /// </summary>
        public override IPlane Plane
        {
            get
            {
                CheckUpdate();
                if (cachedPlane == null)
                {
                    // A missing frame leaves the cache empty, so the next call tries again.
                    IFrame frame = Frame;
                    if (frame == null)
                    {
                        return null;
                    }
                    // The plane shares the frame's origin and in-plane axes, so its normal matches
                    // the frame's DirZ.
                    cachedPlane = new Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
                }
                return cachedPlane;
            }
        }

        /// <summary>
        /// Tries to modify the ParamUV and the rotation of a datum target point that is planar after a given transformation.
        /// </summary>
        /// <param name="trans">The transformation matrix that will be applied to the datum target.</param>
        /// <param name="frame">The frame based on the datum target's plane.</param>
        /// <param name="plane">The plane of the datum target.</param>
        /// <param name="face">The parent face.</param>
        /// <param name="paramUV">The resulting ParamUV.</param>
        /// <param name="rotation">The resulting rotation.</param>
        /// <returns>True if the method succeeds and the face still contains the datum target, false otherwise.</returns>
        public static bool TryGetNewParamsUVForPlanarDatumTarget(Matrix trans, IFrame frame, IPlane plane, INominalFace face, out ParamUV paramUV, out double rotation)
        {
            paramUV = new ParamUV();
            rotation = 0;
            if (trans == null || frame == null || plane == null || face == null || face.IsDeleted)
            {
                return false;
            }
            IFrame transFrame = frame.CreateTransformedCopy(trans);
            // Only moves that keep the target's normal direction are accepted. A tilting transform
            // returns false.
            if (!transFrame.DirZ.IsParallelTo(frame.DirZ))
            {
                return false;
            }

            Point3D transFramePoint = transFrame.Origin;
            // The moved origin is first flattened onto the target's current plane.
            transFramePoint = plane.ProjectPoint(transFramePoint).Point;
            OblaLio.Modeler.IFace modelerFace = face.ModelerFace;
            if (modelerFace == null)
            {
                return false;
            }

            // A point outside the face is snapped onto it once. Line 761 then requires the snapped
            // point to lie on the face.
            if (!modelerFace.ContainsPoint(transFramePoint))
            {
                ISurfaceEvaluation eval = modelerFace.ProjectPoint(transFramePoint);
                if (eval == null)
                {
                    return false;
                }

                transFramePoint = eval.Point;
            }

            if (!modelerFace.ContainsPoint(transFramePoint))
            {
                return false;
            }

            // Gives the UV parameters of the final point on the underlying surface.
            ISurfaceEvaluation surfaceEval = modelerFace.ProjectPointToSurface(transFramePoint);
            if (surfaceEval == null)
            {
                return false;
            }

            // The moved X axis projected into the plane. If it is perpendicular to the plane, no
            // rotation can be measured.
            Direction transFrameDirX = transFrame.DirX.RemoveComponent(plane.DirZ);
            if (transFrameDirX.IsZero)
            {
                return false;
            }

            double rawAngle;
            Vector.TryGetAngleClockwiseViewedInDir(transFrameDirX, frame.DirX, frame.DirZ, out rawAngle);

            // The result is a rotation delta, not an absolute rotation. Transform adds it to the
            // current Rotation.
            rotation = AngleHelper.ClampMin(-rawAngle, 0);
            paramUV = surfaceEval.Param;
            return true;
        }

        /// <inheritdoc/>
        public override void Transform(Matrix trans)
        {
            // If the move cannot be mapped back onto the face, the target stays where it is.
            if (TryGetNewParamsUVForPlanarDatumTarget(trans, Frame, Plane, this.Face, out ParamUV paramUV, out double rotation))
            {
                this.ParamUV = paramUV;
                // Rotation accumulates with each accepted transform.
                this.Rotation = this.Rotation + rotation;
            }
        }

        /// <inheritdoc/>
        public override double Rotation
        {
            get
            {
                return this.Definition.Rotation;
            }
            set
            {
                this.Definition.Rotation = value;
            }
        }

        /// <inheritdoc/>
        public override ParamUV ParamUV
        {
            get
            {
                return Definition.ParamUV;
            }
            set
            {
                Definition.ParamUV = value;
            }
        }

        /// <summary>
        /// Specify whether or not the datum target should adapt to the face geometry if this would be possible.
        /// </summary>
        public bool TrimAreaToSurface
        {
            get
            {
                return Definition.TrimAreaToSurface;
            }
            set
            {
                Definition.TrimAreaToSurface = value;
            }
        }

        /// <summary>
        /// Specify the datum target point's shape.
        /// </summary>
        public DatumTargetPointType DatumTargetPointType
        {
            get
            {
                return Definition.Type;
            }
            set
            {
                Definition.Type = value;
            }
        }

        /// <summary>
        /// The radius of this datum target when <see cref="DatumTargetPointType"/> is set to <see cref="Core.DatumTargetPointType.Circular"/>.
        /// </summary>
        public double Radius
        {
            get
            {
                return Definition.Radius;
            }
            set
            {
                Definition.Radius = value;
            }
        }

        /// <summary>
        /// The width of this datum target when <see cref="DatumTargetPointType"/> is set to <see cref="Core.DatumTargetPointType.Rectangular"/>.
        /// </summary>
        public double Width
        {
            get
            {
                return Definition.Width;
            }
            set
            {
                Definition.Width = value;
            }
        }

        /// <summary>
        /// The height of this datum target when <see cref="DatumTargetPointType"/> is set to <see cref="Core.DatumTargetPointType.Rectangular"/>.
        /// </summary>
        public double Height
        {
            get
            {
                return Definition.Height;
            }
            set
            {
                Definition.Height = value;
            }
        }

        /// <inheritdoc/>
        public override Box GetBoundingBox(Matrix transf)
        {
            // CheckUpdate can clear the cache before it is read.
            CheckUpdate();
            if (transf != null && !transf.IsIdentity)
            {
                // The cache holds the untransformed box, so a transformed box is built directly.
                Box transfBox = Box.Empty;
                if (DatumTargetPointType == DatumTargetPointType.Point)
                {
                    if (TryGetAttachmentPoint(out Point3D tp))
                    {
                        transfBox = new Box(transf * tp).Inflate(0.0001);
                    }
                }
                else if (DatumTargetPointType == DatumTargetPointType.Circular && TryGetPointCircle(out ICircle tCircle))
                {
                    transfBox = tCircle.CreateTransformedCopy(transf).GetBoundingBox(Circle.CircleParameterization.Range);
                }
                else if (DatumTargetPointType == DatumTargetPointType.Rectangular && TryGetRectangle(out Point3D tUpLeft, out Point3D tUpRight, out Point3D tBottomLeft, out Point3D tBottomRight))
                {
                    transfBox = transfBox.Include(transf * tUpLeft);
                    transfBox = transfBox.Include(transf * tUpRight);
                    transfBox = transfBox.Include(transf * tBottomLeft);
                    transfBox = transfBox.Include(transf * tBottomRight);
                }
                return transfBox;
            }

            if (cachedBox == null)
            {
                // Box.Empty is kept when no geometry can be built, so the failure is cached too.
                cachedBox = Box.Empty;
                if (DatumTargetPointType == DatumTargetPointType.Point)
                {
                    if (TryGetAttachmentPoint(out Point3D p))
                    {
                        cachedBox = new Box(p);
                        // A point target would give a zero-size box. It is grown by 0.0001 on each
                        // side so it still has extent.
                        cachedBox = cachedBox.Value.Inflate(0.0001);
                    }
                    return cachedBox.Value;
                }

                if (DatumTargetPointType == DatumTargetPointType.Circular && TryGetPointCircle(out ICircle pointCircle))
                {
                    // The box covers the full circle.
                    cachedBox = pointCircle.GetBoundingBox(Circle.CircleParameterization.Range);
                }
                else if (DatumTargetPointType == DatumTargetPointType.Rectangular && TryGetRectangle(out Point3D upLeft, out Point3D upRight, out Point3D bottomLeft, out Point3D bottomRight))
                {
                    // Only the four corners are included; the box follows from them.
                    cachedBox = cachedBox.Value.Include(upLeft);
                    cachedBox = cachedBox.Value.Include(upRight);
                    cachedBox = cachedBox.Value.Include(bottomLeft);
                    cachedBox = cachedBox.Value.Include(bottomRight);
                }
            }

            return cachedBox.Value;
        }

        /// <inheritdoc/>
        public override INominalFace Face
        {
            // The face is resolved from the definition's moniker. The helper keeps the result and
            // the last moniker for reuse.
            get { return EvaluationHelper.GetCachedEvaluation<INominalFace>(Context, Definition.FaceMoniker, ref cachedNominalFace, ref lastNominalFaceMoniker); }
        }

        /// <inheritdoc/>
        public override bool TryGetAttachmentPoint(out Point3D origin)
        {
            // The output is the origin whenever there is no frame, and the method then returns
            // false.
            origin = Point3D.Origin;
            IFrame frame = Frame;
            if (frame != null)
            {
                origin = frame.Origin;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function tries to get a circle based on the DatumTargetPoint geometry.
        /// </summary>
        /// <param name="geom">The DatumTargetPoint geometry.</param>
        /// <param name="trans">The transformation matrix with which to compute the circle.</param>
        /// <param name="cachedCircle">The cached circle computed with identity transformation.</param>
        /// <param name="circle">The circle computed by the ParamUV and its underlying geometry.</param>
        /// <returns>True if the method could return valid geometry, false otherwise.</returns>
        public static bool TryGetPointCircle(IDatumTargetPoint geom, Matrix trans, ref ICircle cachedCircle, out ICircle circle)
        {
            circle = null;
            // A non-null cached circle is returned as-is and trans is ignored. Callers pass a
            // cache that matches trans.
            if (cachedCircle == null)
            {
                IFrame frame = geom.Frame;
                if (frame == null)
                {
                    return false;
                }
                double radius = geom.Radius;

                // A zero or negative radius gives no circle and leaves the cache empty.
                if (!Accuracy.LengthIsPositive(radius))
                {
                    return false;
                }
                cachedCircle = new Geometry.Circle(frame.Origin, frame.DirX, frame.DirY, radius);

                if (!trans.IsIdentity)
                {
                    // transform 
                    if (!Accuracy.LengthIsPositive(trans * radius))
                    {
                        // it gets deleted
                        cachedCircle = null;
                        return false;
                    }
                    cachedCircle = cachedCircle.CreateTransformedCopy(trans);
                }
            }

            circle = cachedCircle;
            return true;
        }

        /// <summary>
        /// Provides the circle geometry that represents this datum target point.
        /// </summary>
        public bool TryGetPointCircle(out ICircle circle)
        {
            circle = null;
            CheckUpdate();

            // The instance overload always uses the identity matrix, so cachedCircle holds the
            // untransformed circle.
            return TryGetPointCircle(this, Matrix.Identity, ref cachedCircle, out circle);
        }

        /// <summary>
        /// Tries to the corners of this datum target's rectangle.
        /// </summary>
        /// <param name="upLeft">The point situated in the upper left corner.</param>
        /// <param name="upRight">The point situated in the upper right corner.</param>
        /// <param name="bottomLeft">The point situated in the bottom left corner.</param>
        /// <param name="bottomRight">The point situated in the bottom right corner.</param>
        /// <returns>True if the method could return valid geometries, false otherwise.</returns>
        public bool TryGetRectangle(out Point3D upLeft, out Point3D upRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            upLeft = upRight = bottomLeft = bottomRight = Point3D.Origin;
            // CheckUpdate runs before reading cachedPoints so corners from an older width, height
            // or frame are not returned.
            CheckUpdate();
            if (cachedPoints == null)
            {
                IFrame frame = Frame;
                if (frame == null)
                {
                    return false;
                }
                double width = Width;
                double height = Height;

                // Corners are centred on the frame origin. For example, with origin (0,0), width 4
                // and height 2: upLeft (-2,1), upRight (2,1), bottomLeft (-2,-1), bottomRight
                // (2,-1).
                upLeft = frame.Origin - frame.DirX * (width / 2) + frame.DirY * (height / 2);
                upRight = upLeft + frame.DirX * width;
                bottomLeft = upLeft - frame.DirY * height;
                bottomRight = bottomLeft + frame.DirX * width;

                cachedPoints = new[] { upLeft, upRight, bottomLeft, bottomRight };
            }

            upLeft = cachedPoints[0];
            upRight = cachedPoints[1];
            bottomLeft = cachedPoints[2];
            bottomRight = cachedPoints[3];
            return true;
        }

        /// <summary>
        /// Tries to get the rectangle's side geometry given a certain side.
        /// </summary>
        /// <param name="rectangleChains">The set of all 4 points of the rectangle's sides.</param>
        /// <param name="side">The side to return the geometry for.</param>
        /// <param name="segment">The output geometry.</param>
        public static bool TryGetRectangleChainBySide(RectangleSide side, Point3D[] rectangleChains, out Point3D[] segment)
        {
            segment = null;
            if (rectangleChains == null)
            {
                return false;
            }
            // Indices assume the closed chain upLeft, upRight, bottomRight, bottomLeft, upLeft.
            if (rectangleChains.Length != 5)
            {
                return false;
            }
            switch (side)
            {
                case RectangleSide.Top:
                    segment = new[] { rectangleChains[0], rectangleChains[1] };
                    break;
                case RectangleSide.Bottom:
                    // Runs bottomRight to bottomLeft, following the chain direction, so it goes
                    // right to left.
                    segment = new[] { rectangleChains[2], rectangleChains[3] };
                    break;
                case RectangleSide.Left:
                    // Runs bottomLeft to upLeft, closing the loop through the duplicated first
                    // point.
                    segment = new[] { rectangleChains[3], rectangleChains[4] };
                    break;
                case RectangleSide.Right:
                    // Runs upRight to bottomRight.
                    segment = new[] { rectangleChains[1], rectangleChains[2] };
                    break;
                default:
                    segment = null;
                    break;
            }

            return segment != null;
        }

        /// <inheritdoc cref="TryGetRectangleChainBySide"/>
        public bool TryGetRectangleSide(RectangleSide side, out Point3D[] segment)
        {
            segment = null;

            CheckUpdate();
            if (!TryGetRectanglePolyline(out Point3D[] rectangleChains))
            {
                return false;
            }
            
            return TryGetRectangleChainBySide(side, rectangleChains, out segment);
        }

        /// <summary>
        /// Use this function to get the frame derived from the projection of a Param UV on a face.
        /// </summary>
        /// <param name="paramUV">The UV params of the Datum target point.</param>
        /// <param name="face">The face in which the datum target lies.</param>
        /// <param name="frame">The out frame.</param>
        /// <returns>True if the method could succeed with valid results, false otherwise.</returns>
        public static bool TryGetFrame(ParamUV paramUV, INominalFace face, out IFrame frame)
        {
            frame = null;
            if (!DatumTargetLine.TryGetSurfaceMathEvaluation(paramUV, face, out Point3D position, out Direction dirU,
                out Direction dirV))
            {
                return false;
            }
            // A zero surface derivative, as at a degenerate point of the surface, cannot define a
            // frame.
            if (dirU.IsZero || dirV.IsZero)
            {
                return false;
            }
            frame = new Geometry.Frame(position, dirU, dirV);
            return true;
        }

        /// <inheritdoc/>
        public override IFrame Frame
        {
            get
            {
                CheckUpdate();
                // A failed frame computation leaves the cache null, so every call retries until
                // the face and UV give a frame.
                if (cachedFrame == null && !DatumTargetLine.TryGetRotatedFrame(ParamUV, Face, Rotation, out cachedFrame))
                {
                    return null;
                }
                return cachedFrame;
            }
        }

        /// <inheritdoc/>
        public override bool IsDependentOn(IEvaluation eval)
        {
            // The only dependency reported is the parent face, compared by reference.
            return Face == eval;
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        public override void Update()
        {
            // The base class is updated first, then every derived cache is dropped so the next
            // read rebuilds from the definition.
            base.Update();

            // erase stored data to ensure rebuild from definition
            this.rectangleSidesCache.Invalidate();
            // Records the current state right after invalidating, so CheckUpdateChildrenCache does
            // not invalidate the sides a second time.
            this.updateStateAtLastCacheUpdate = Definition.UpdateState;
            cachedPlane = null;
            cachedBox = null;
            rectangleChains = null;
            cachedCircle = null;
            cachedFrame = null;
            cachedPoints = null;
            circleChains = null;
        }
    }
}
