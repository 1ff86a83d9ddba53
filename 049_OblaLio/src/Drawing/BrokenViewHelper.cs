/*
 * Computes geometry and view links for broken drawing views. It builds transforms between paper,
 * sheet and nominal spline space, and alignment frames for cuts. It builds half-space clipping
 * boundaries for the plane and freehand spline cut styles, and polylines stretched to a view's
 * bounding box. It also walks the views joined by broken-view placement relationships or by cuts
 * that share an orientation. TryGetClippingDirection resolves a cut's orientation and attachment
 * point and then calls TryGetAlignmentFrame, whose frame, attachment point and curve transform
 * match the inputs TryGetCutClippingHalfSpace takes. TryGetOtherView underlies both the cut
 * traversal and TryGetOutwardLinkedCut, and TryGetCutsAndExtremes falls back on
 * TryGetTrimmedPolyline for cuts that show no curves.
 */
namespace OblaLio.Drawing
{
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    /// <summary>
    /// The class has no fields, so every method works only on its arguments and on the objects they
    /// reach, and results come back through return values and out parameters.
    /// </summary>
    public static class BrokenViewHelper
    {
        /// <summary>
        /// Gets transform from a point in spline space to a point in Nominal spline space.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="paperAlignmentFrame">Frame used to align the views.</param>
        /// <param name="paperAttachPt">The point at the place where the spline intersects the paperAlignmentFrame.</param>
        public static Matrix GetTransformToNominalSpline(IDrawingView view, IFrame paperAlignmentFrame, Point3D paperAttachPt)
        {
            // Moves paperAlignmentFrame so its origin sits on paperAttachPt, takes the inverse of
            // the transform to that moved frame, and then scales by 1 / view.Scale about the
            // origin. Because the matrix on the right is applied first, a point is expressed
            // relative to the attach point before it is scaled. At view scale 2, a length of 10
            // along the frame comes out as 5.
            return Matrix.CreateScaleAboutPoint(1.0 / view.Scale, Point3D.Origin) * Matrix.CreateTransformToFrame(paperAlignmentFrame.CreateTransformedCopy(Matrix.CreateTranslation(paperAttachPt - paperAlignmentFrame.Origin))).Inverse;
        }

        public static Matrix GetTransformFromNominalToDatabaseSpline(IDrawingView view, IFrame firstPickAlignmentFrame)
        {
            // Same as GetTransformToNominalSpline, but the frame is used as given, so its own
            // origin is the reference point rather than a separate attach point.
            return Matrix.CreateScaleAboutPoint(1.0 / view.Scale, Point3D.Origin) * Matrix.CreateTransformToFrame(firstPickAlignmentFrame).Inverse;
        }

        /// <summary>
        /// Returns the first IBrokenViewPlacementRelationship in the view's placement
        /// relationships. It returns false for a null view or when there is no such relationship.
        /// </summary>
        private static bool TryGetAlignmentRelationship(IDrawingView view, out IBrokenViewPlacementRelationship r)
        {
            r = null;

            if (view == null)
            {
                return false;
            }

            bool foundRelationship = false;

            foreach (IPlacementViewRelationship placementViewRelationship in view.Placement.Relationships)
            {
                if (placementViewRelationship is IBrokenViewPlacementRelationship)
                {
                    // Meeting a second matching relationship ends the scan, so r keeps the first
                    // one.
                    if (foundRelationship)
                    {
                        break;
                    }
                    foundRelationship = true;
                    r = (IBrokenViewPlacementRelationship)placementViewRelationship;
                }
            }

            return r != null;
        }

        /// <summary>
        /// Traverse all the views connected to the specific startView through alignment links.
        /// </summary>
        public static void TryGetAllAlignmentConnectedViews(IDrawingSheet sheet, IDrawingView startView, IDrawingView skipView, ICollection<IDrawingView> views)
        {
            // Missing input ends the walk quietly, and the collection is left as it was.
            if ((startView == null) || (views == null) || (sheet == null))
            {
                return;
            }
            IBrokenViewPlacementRelationship otherRel;
            // Kept outside the if so the sheet loop below can skip the parent that was already
            // added.
            IDrawingView startViewParent = null;
            // Upward step: the view that determines startView's placement is added if it lies on
            // the same sheet and is not the view the walk came from. The recursion passes
            // startView as skipView so the walk does not step straight back.
            if (TryGetAlignmentRelationship(startView, out otherRel))
            {
                startViewParent = otherRel.DeterminantView(startView.Context);
                if ((startViewParent != null) && (startViewParent.Parent == sheet) && (startViewParent != skipView))
                {
                    views.Add(startViewParent);
                    TryGetAllAlignmentConnectedViews(sheet, startViewParent, startView, views);
                }
            }
            // Downward step: every other view on the sheet whose broken-view relationship is
            // determined by startView is added and walked from. Example: for B placed by A and C
            // placed by B, starting at B yields A from the upward step and then C, and startView
            // itself is never added.
            foreach (IDrawingView sheetView in sheet.Views)
            {
                if ((sheetView != startView) && (sheetView != skipView) && (sheetView != startViewParent) && TryGetAlignmentRelationship(sheetView, out otherRel))
                {
                    // The determinant is resolved in startView's context, not in sheetView's.
                    IDrawingView otherViewInCommunity = otherRel.DeterminantView(startView.Context);
                    if ((otherViewInCommunity != null) && (otherViewInCommunity == startView) && (otherViewInCommunity.Parent == sheet) && (otherViewInCommunity != skipView))
                    {
                        views.Add(sheetView);
                        TryGetAllAlignmentConnectedViews(sheet, sheetView, startView, views);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the <paramref name="halfSpaceClipping"/> boundary in to-be-clipped <paramref name="view"/> space.
        /// </summary>
        /// <param name="curveTransform">
        /// Transformation from the nominal sketch space to the frame space defined by the <paramref name="alignmentFrame"/>.
        /// </param>
        /// <param name="attachPt">
        /// The point where the <see cref="ICurve">elaboration curve</see> attaches to the alignment frame.
        /// </param>
        /// <param name="flipped">
        /// <c>True</c> if the cut is flipped from its original side.
        /// </param>
        /// <param name="view">
        /// The view to be cut.
        /// </param>
        /// <param name="alignmentFrame">
        /// The alignment frame through which the <see cref="ICurve">elaboration curve</see> is drawn.
        /// </param>
        /// <param name="spline">
        /// The <see cref="ICurve">elaboration curve</see>, used by the freehand spline style.
        /// </param>
        /// <param name="style">
        /// The <see cref="BrokenViewCutStyle"/> based on which the <see cref="ICurve">elaboration curve</see> are interpreted.
        /// </param>
        /// <param name="trajectory">
        /// The trajectory of the alignment frame's origin projected onto the alignment direction.
        ///
        /// The <paramref name="trajectory"/> determines the selection curve and hence it is very important for connecting between
        /// the original <paramref name="trajectory"/> and the newly derived data provided under out parameters.
        /// </param>
        /// <param name="halfSpaceClipping">
        /// The actual boundary defined by the created <paramref name="alignmentFrame"/> and <paramref name="spline"/>.
        /// </param>
        /// <param name="selectionCurve">
        /// The actual <see cref="ICurve"/> that is used for (visual) selection of the entire <see cref="IBrokenViewCut">cut</see> object.
        /// </param>
        /// <param name="selectionPolyline">
        /// Polyline based on the provided <paramref name="trajectory"/>.
        /// Useful for visual selection of the cut.
        /// </param>
        /// <param name="curveDir">
        /// The actual direction in which the <paramref name="trajectory"/> is going (based on the <paramref name="alignmentFrame"/>)
        /// </param>
        /// <param name="clippingCurves">
        /// Curves that can be used for clipping.
        /// </param>
        /// <returns>
        /// <c>True</c> if all the underlying data provided were valid and the return values are usable.
        /// </returns>
        public static bool TryGetCutClippingHalfSpace(
            Matrix curveTransform,
            Point3D attachPt,
            bool flipped,
            IDrawingView view,
            IFrame alignmentFrame,
            ITrimmedCurve spline,
            BrokenViewCutStyle style,
            ITrimmedCurve trajectory,
            out ICollection<ITrimmedCurve> halfSpaceClipping,
            out ITrimmedCurve selectionCurve,
            out Point3D[] selectionPolyline,
            out Direction curveDir,
            out ICollection<ITrimmedCurve> clippingCurves)
        {
            // Every out parameter is set before any return, so on failure the callers get empty
            // collections and a zero direction rather than unset values.
            curveDir = Direction.Zero;
            selectionCurve = null;
            selectionPolyline = null;
            clippingCurves = EmptyCollection<ITrimmedCurve>.Default;
            halfSpaceClipping = EmptyCollection<ITrimmedCurve>.Default;

            if ((view == null) || (trajectory == null) || (alignmentFrame == null))
            {
                return false;
            }

            // The trajectory length sets the size of every boundary built below, so a zero length
            // leaves nothing to scale by.
            double length = trajectory.Length;
            if (Accuracy.LengthIsZero(length))
            {
                return false;
            }
            // This is the middle point of the line on which the alignment frame moves using the spline
            Point3D middle = trajectory.MidPoint;

            // From here on all geometry is in model space. The sheet normal is the view's model
            // transform applied to Z.
            Matrix sheetTransform = view.TransformToModel;
            Direction sheetNormal = sheetTransform * Direction.DirZ; // sheet's normal

            IFrame transformedAlignmentFrame = alignmentFrame.CreateTransformedCopy(sheetTransform);
            // The attach point is moved into model space with the same transform as the frame, so
            // the two stay consistent.
            Point3D attachPtMod = sheetTransform * attachPt;

            // dirDirection is the side toward which the clipping region extends. It is the frame's
            // DirX, negated when the cut is flipped.
            Direction dirDirection = transformedAlignmentFrame.DirX;
            if (flipped)
            {
                dirDirection = -dirDirection;
            }

            Point3D alignFrameOrigin = transformedAlignmentFrame.Origin;
            Direction alignFrameXDir = transformedAlignmentFrame.DirY;
            // The line runs through the frame origin along the frame's DirY. The trajectory
            // midpoint projected onto it gives the point used for selecting a plane cut.
            ILine alignFrameLine = new Line(alignFrameOrigin, alignFrameXDir); // the movement of the alignment frame
            Point3D middleOfDir = alignFrameLine.ProjectPoint(middle).Point;

            // curveDir reports DirY whatever the value of flipped, because flipping changes only
            // the side of the region.
            curveDir = alignFrameXDir; // direction

            #region Plane cut

            if (style == BrokenViewCutStyle.Plane)
            {
                new Plane(attachPtMod, alignFrameXDir, sheetNormal);

                // a and b lie 4 × length on either side of the attach point along DirY, and c and
                // d are pushed 4 × length along dirDirection. With length 10, the attach point at
                // the origin, DirY = +Y and dirDirection = +X, this gives a = (0,40), b = (0,-40),
                // c = (40,40) and d = (40,-40), a rectangle 80 by 40.
                Point3D a = attachPtMod + length * 4 * alignFrameXDir;
                Point3D b = attachPtMod - length * 4 * alignFrameXDir;
                Point3D c = a + length * 4 * dirDirection;
                Point3D d = b + length * 4 * dirDirection;
                // The four segments b→a→c→d→b close the rectangle that is the half space.
                halfSpaceClipping = new List<ITrimmedCurve>();
                halfSpaceClipping.Add(new LineSegment(b, a));
                halfSpaceClipping.Add(new LineSegment(a, c));
                halfSpaceClipping.Add(new LineSegment(c, d));
                halfSpaceClipping.Add(new LineSegment(d, b));

                // Only the cutting edge b–a is reported as a clipping curve, because the other
                // sides are just the far bounds of the region.
                clippingCurves = new List<ITrimmedCurve>();
                clippingCurves.Add(new LineSegment(b, a));

                // A plane cut has no drawn curve, so the selection curve is a single point at the
                // trajectory midpoint projected onto the frame line.
                selectionCurve = TrimmedCurve.Create(new PointGeometryCurve(middleOfDir));

                return true;
            }

            #endregion Plane cut

            #region Freehand spline

            if (style == BrokenViewCutStyle.FreehandSpline)
            {
                // The freehand style needs the user's spline, and without it there is no boundary
                // to build.
                if (spline == null)
                {
                    return false;
                }
                // The spline is moved from nominal sketch space by curveTransform, and the
                // reassigned spline is the one used in every output below.
                spline = TrimmedCurve.Create(spline, curveTransform);

                Point3D cStart = Point3D.Origin;
                Point3D cEnd = Point3D.Origin;

                // The parameters of the spline ends along the frame line decide which end lies
                // farther along +DirY.
                double startParam = alignFrameLine.ProjectPoint(spline.StartPoint).Param;
                double endParam = alignFrameLine.ProjectPoint(spline.EndPoint).Param;
                Point3D end = Point3D.Origin;
                Point3D start = Point3D.Origin;


                // After either branch, start is the spline end farther along +DirY and cStart lies
                // 4 × length beyond it, while end and cEnd lie on the other side. Example: with
                // length 10 and a spline from (0,5) to (0,-5) along +Y, start = (0,5), cStart =
                // (0,45), end = (0,-5) and cEnd = (0,-45).
                if (startParam > endParam)
                {
                    end = spline.EndPoint;
                    start = spline.StartPoint;
                    cStart = spline.StartPoint + length * 4 * alignFrameXDir;
                    cEnd = spline.EndPoint - length * 4 * alignFrameXDir;
                    ITrimmedCurve[] borders = new ITrimmedCurve[] { new LineSegment(cStart, start), spline, new LineSegment(cEnd, end) };
                }
                else
                {
                    end = spline.StartPoint;
                    start = spline.EndPoint;
                    cStart = spline.EndPoint + length * 4 * alignFrameXDir;
                    cEnd = spline.StartPoint - length * 4 * alignFrameXDir;
                    ITrimmedCurve[] borders = new ITrimmedCurve[] { new LineSegment(cEnd, end), spline, new LineSegment(cStart, start) };

                }

                // These points push both extension ends 4 × length into the clipped side, giving
                // the far edge of the region.
                Point3D cStartDirectionEps = cStart + length * 4 * dirDirection; // in-depth part
                Point3D cEndDirectionEps = cEnd + length * 4 * dirDirection;


                // The clipping curves form the open cutting line: the lower extension, the spline
                // and the upper extension.
                clippingCurves = new List<ITrimmedCurve>();
                clippingCurves.Add(new LineSegment(cEnd, end));
                clippingCurves.Add(spline);
                clippingCurves.Add(new LineSegment(start, cStart));

                // Together with the spline, these segments link end, cEnd, the two offset points,
                // cStart and start. This encloses the region on the dirDirection side of the
                // spline.
                halfSpaceClipping = new List<ITrimmedCurve>();
                halfSpaceClipping.Add(spline);

                halfSpaceClipping.Add(new LineSegment(start, cStart));
                halfSpaceClipping.Add(new LineSegment(cStart, cStartDirectionEps));
                halfSpaceClipping.Add(new LineSegment(cStartDirectionEps, cEndDirectionEps));
                halfSpaceClipping.Add(new LineSegment(cEndDirectionEps, cEnd));
                halfSpaceClipping.Add(new LineSegment(cEnd, end));

                // The transformed spline itself is what the user picks to select a freehand cut.
                selectionCurve = spline;
                return true;
            }

            #endregion Freehand spline

            // Any style other than Plane or FreehandSpline yields no boundary.
            return false;
        }

        /// <summary>
        /// Creates a coordinate system for the origin based on the <paramref name="angle">transformation angle</paramref>.
        /// </summary>
        /// <param name="viewScale">
        /// The scale of the transformed view.
        /// </param>
        /// <param name="angle">The transformation angle.
        /// </param>
        /// <param name="alignmentFrame">
        /// The frame through which the angle shall apply.
        /// </param>
        /// <returns><c>True</c> if the curveTransform was Ok and alignmentFrame could be calculated</returns>
        public static bool TryGetAlignmentFrame(double viewScale, Matrix transToPaper, double angle, Point3D origin, ILine alignmentLine, out IFrame alignmentFrame, out Point3D attachmentPoint, out Matrix curveTransform, out IFrame unangledFrame)
        {
            // Every out parameter gets a default first, so each failure return leaves null frames
            // and an identity transform.
            alignmentFrame = null;
            attachmentPoint = Point3D.Origin;
            curveTransform = Matrix.Identity;
            unangledFrame = null;

            if (alignmentLine == null)
            {
                return false;
            }

            // The attachment point is the input origin dropped onto the XY plane. Unlike the frame
            // origin below, it is not snapped onto the alignment line.
            attachmentPoint = Plane.PlaneXY.ProjectPoint(origin).Point;

            // Only the in-plane part of the alignment direction is used, so a line parallel to Z
            // has no usable direction.
            Direction direction = alignmentLine.Direction.RemoveComponent(Direction.DirZ);
            if (direction.IsZero)
            {
                return false;
            }

            // The normal lies in the XY plane at right angles to the direction. For a direction of
            // +X, X × Z gives -Y.
            Direction normal = Direction.Cross(direction, Direction.DirZ);
            if (normal.IsZero)
            {
                return false;
            }

            // The frame origin is the input origin snapped onto the flattened alignment line and
            // then onto the XY plane.
            origin = new Line(alignmentLine.Origin, direction).ProjectPoint(origin).Point;
            origin = Plane.PlaneXY.ProjectPoint(origin).Point;

            alignmentFrame = new Frame(origin, direction, normal);

            Matrix transFromPaper = transToPaper.Inverse;

            // The frame is taken out of the space that transToPaper maps into, so the rotation
            // below happens in that outer space.
            IFrame alignmentFrameInSheet = alignmentFrame.CreateTransformedCopy(transFromPaper);
            // unangledFrame is the frame before any rotation, still in the input space.
            unangledFrame = alignmentFrame;

            Point3D originInSheet = transFromPaper * attachmentPoint;

            // A zero angle skips the rotation. Otherwise the frame turns by angle about its own Z
            // axis through the attachment point mapped the same way.
            if (angle != 0.0)
            {
                alignmentFrameInSheet = alignmentFrameInSheet.CreateTransformedCopy(
                    Matrix.CreateRotationAboutAxis(new Line(originInSheet, alignmentFrameInSheet.DirZ), angle));
            }

            // The rotated frame is mapped back through transToPaper before its frame transform is
            // taken. The scale by viewScale is on the right, so curve points are scaled before
            // they are placed in the frame.
            Matrix localCurveTransform =
                Matrix.CreateTransformToFrame(
                            alignmentFrameInSheet.CreateTransformedCopy(
                                transFromPaper.Inverse))
                * Matrix.CreateScale(viewScale);

            // The local transform is passed through ViewRegion's curve-to-paper projection and
            // then mapped out through transFromPaper, giving the transform applied to spline
            // curves.
            curveTransform = transFromPaper * ViewRegion.GetCurveToPaperProjection(localCurveTransform);

            // The returned alignmentFrame includes the rotation by angle, while unangledFrame does
            // not.
            alignmentFrame = alignmentFrameInSheet.CreateTransformedCopy(transToPaper);
            return true;
        }

        /// <summary>Gets the alignment frame and curve transform of a cut attached to the <paramref name="attachmentPoint"/>.</summary>
        /// <param name="angle">The transformation angle.</param>
        /// <param name="view">The drawing view.</param>
        /// <param name="orientationMoniker">
        /// Moniker to the orientation of the cut.
        /// </param>
        /// <param name="alignmentFrame">The conditions for the disposition of the aligned view.</param>
        /// <param name="attachmentPt">point where the spline intersects the alignmentFrame</param>
        /// <param name="curveTransform">containing the transformation to be applied: translation, rotation and scaling</param>
        public static bool TryGetClippingDirection(double angle, Point3D? lastPoint, IDrawingView view, IDerivedGeometry attachmentPoint, IMoniker<IBrokenViewCutOrientation> orientationMoniker, out IFrame alignmentFrame, out Point3D attachmentPt, out Point3D modelSpaceAttachmentPt, out Matrix curveTransform, out IFrame unangledFrame)
        {
            // Defaults are set before any checks, so every false return leaves null frames, origin
            // points and an identity transform.
            alignmentFrame = null;
            attachmentPt = Point3D.Origin;
            modelSpaceAttachmentPt = Point3D.Origin;
            curveTransform = Matrix.Identity;
            unangledFrame = null;

            // Each object needed below is checked in turn, and any missing one makes the method
            // fail.
            if (view == null)
            {
                return false;
            }
            IPart sourcePart = view.Source;
            if (sourcePart == null)
            {
                return false;
            }
            IEvalContext sourcePartEvalCtx = sourcePart.Context;
            if (sourcePartEvalCtx == null)
            {
                return false;
            }
            IEvalContext viewContext = view.Context;
            if (viewContext == null)
            {
                return false;
            }

            if ((attachmentPoint == null) || (orientationMoniker == null))
            {
                return false;
            }

            // The orientation is resolved in the view's context, so a moniker that does not
            // resolve there fails the method.
            IBrokenViewCutOrientation orientation = orientationMoniker.Resolve(viewContext);
            if (orientation == null)
            {
                return false;
            }

            // tInv holds the view's transform to sheet. It serves both to find the alignment line
            // and to map the attachment point.
            Matrix tInv = view.TransformToSheet;
            ILine alignmentLine;
            if (!orientation.TryGetAlignmentDirection(tInv, out alignmentLine))
            {
                return false;
            }

            // Only point-valued derived geometry can act as an attachment, so any other kind
            // fails.
            IDerivedPointGeometry point = attachmentPoint as IDerivedPointGeometry;

            if (point == null)
            {
                return false;
            }

            // The attachment point is evaluated in the source part's context, which is why that
            // context had to exist.
            IPointCurve pointAttachment = point.GetDerivedGeometry(sourcePartEvalCtx, false);

            // When the point cannot be evaluated, the last known model point is used instead, and
            // without one the method fails.
            if (pointAttachment == null)
            {
                if (lastPoint.HasValue)
                {
                    modelSpaceAttachmentPt = lastPoint.Value;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                modelSpaceAttachmentPt = pointAttachment.Origin;
            }
            // The model-space attachment point is carried into sheet space before the frame is
            // built.
            Point3D origin = tInv * modelSpaceAttachmentPt;

            // The frame, attachment point, curve transform and unangled frame all come straight
            // from TryGetAlignmentFrame.
            if (!TryGetAlignmentFrame(view.Scale, tInv, angle, origin, alignmentLine, out alignmentFrame, out attachmentPt, out curveTransform, out unangledFrame))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the trimmed polyline of a given <paramref name="curve">trimmed curve</paramref> out of the bounding box of the <paramref name="view"/>.
        /// </summary>
        /// <param name="dir">Dir of the polyline.</param>
        /// <param name="curve">Curve to build the polyline for.</param>
        /// <param name="pline">Polyline created.</param>
        public static bool TryGetTrimmedPolyline(Direction dir, ITrimmedCurve curve, IDrawingView view, out Point3D[] pline)
        {
            ITrimmedCurve plineCurve;
            // Delegates and drops the straight curve that spans the stretched polyline.
            return TryGetTrimmedPolyline(dir, curve, view, out pline, out plineCurve);
        }

        public static bool TryGetTrimmedPolyline(Direction dir, ITrimmedCurve curve, IDrawingView view, out Point3D[] pline, out ITrimmedCurve plineCurve)
        {
            pline = null;
            plineCurve = null;
            if ((curve == null) || (dir.IsZero) || view == null)
            {
                return false;
            }

            // The view's select bounding box, taken without extra transform, gives the extent the
            // polyline is stretched to.
            Box box = view.GetSelectBoundingBox(Matrix.Identity);
            if (box.IsEmpty)
            {
                return false;
            }

            return TryGetTrimmedPolyline(dir, curve, box, out pline, out plineCurve);
        }

        /// <summary>
        /// Stretches the curve's ends along dir until they reach the box's extent, which is
        /// measured as half the box diameter from the box center on either side. It returns the
        /// polyline and a straight curve from its first point to its last.
        /// </summary>
        public static bool TryGetTrimmedPolyline(Direction dir, ITrimmedCurve curve, Box box, out Point3D[] pline, out ITrimmedCurve plineCurve)
        {
            pline = null;
            plineCurve = null;
            if ((curve == null) || (dir.IsZero) || (box.IsEmpty))
            {
                return false;
            }

            // A zero diameter gives no extent to stretch to.
            double diam = box.Diameter;
            if (Accuracy.LengthIsZero(diam))
            {
                return false;
            }

            Point3D bboxCenter = box.Center;
            ILine alignLine = new Line(bboxCenter, dir);

            // The curve ends are projected onto the line through the box center along dir, and
            // their parameters tell which way the curve runs along dir.
            ICurveEvaluation startPointOnLine = alignLine.ProjectPoint(curve.StartPoint);
            ICurveEvaluation endPointOnLine = alignLine.ProjectPoint(curve.EndPoint);

            Point3D farStart;
            Point3D farEnd;
            Direction dirOut;
            Direction dirIn;
            bool extStart;
            bool extEnd;

            // When the curve runs along +dir, its start is stretched toward -dir and its end
            // toward +dir, and the else branch mirrors this. An end is stretched only when the box
            // limit lies beyond it. Example: center at the origin, dir +X, diameter 20 and a curve
            // from (-3,0) to (4,0) give farStart (-10,0) and farEnd (10,0), so both ends are
            // stretched.
            if (startPointOnLine.Param < endPointOnLine.Param)
            {
                farStart = bboxCenter - dir * diam * 0.5;
                farEnd = bboxCenter + dir * diam * 0.5;
                dirOut = -dir;
                dirIn = dir;

                extStart = alignLine.ProjectPoint(farStart).Param < startPointOnLine.Param;
                extEnd = alignLine.ProjectPoint(farEnd).Param > endPointOnLine.Param;
            }
            else
            {
                farStart = bboxCenter + dir * diam * 0.5;
                farEnd = bboxCenter - dir * diam * 0.5;
                dirOut = dir;
                dirIn = -dir;

                extStart = alignLine.ProjectPoint(farStart).Param > startPointOnLine.Param;
                extEnd = alignLine.ProjectPoint(farEnd).Param < endPointOnLine.Param;
            }

            List<Point3D> pts = new List<Point3D>();

            Point3D polylineStart = curve.StartPoint;
            Point3D polylineEnd = curve.EndPoint;

            if (extStart)
            {
                Point3D planePt = startPointOnLine.Point;
                // Both planePt and farStart lie on the center line, so the distance between them
                // is the gap along dir. In the example, a gap of 7 from (-3,0) puts polylineStart
                // at (-10,0).
                polylineStart = curve.StartPoint + dirOut * (planePt - farStart).Magnitude;
                pts.Add(polylineStart);
                pts.Add(curve.StartPoint);
            }

            // The curve itself is tessellated to sag accuracy between the two possible extensions.
            pts.AddRange(curve.GetPolyline(PolylineAccuracy.Sag));

            if (extEnd)
            {
                Point3D planePt = endPointOnLine.Point;
                pts.Add(curve.EndPoint);
                // In the example, a gap of 6 from (4,0) puts polylineEnd at (10,0).
                polylineEnd = curve.EndPoint + dirIn * (planePt - farEnd).Magnitude;
                pts.Add(polylineEnd);
            }


            // plineCurve is the straight chord of the stretched polyline. When both ends coincide,
            // a point curve stands in for it.
            if (Accuracy.LengthIsPositive((polylineEnd - polylineStart).Magnitude))
            {
                plineCurve = new LineSegment(polylineStart, polylineEnd);
            }
            else
            {
                plineCurve = TrimmedCurve.Create(new PointGeometryCurve(polylineStart));
            }

            pline = pts.ToArray();
            return true;
        }

        /// <summary>
        /// Traverse all the views connected to the specific startView through cut links.
        /// </summary>
        public static void TryGetAllCutConnectedViews(IDrawingView startView, IDrawingView skipView, ICollection<IDrawingView> views)
        {
            // Missing input ends the walk quietly, and the collection is left as it was.
            if ((startView == null) || (views == null))
            {
                return;
            }
            IViewRegion definition;
            // A view without an outer region or without cuts has no cut links to follow.
            if (!startView.TryGetOuterRegion(out definition))
            {
                return;
            }

            //cuts
            if ((definition.Definition.BrokenViewCuts == null) || (definition.Definition.BrokenViewCuts.Length == 0))
            {
                return;
            }

            // For each cut, the view holding a cut of the same orientation is added and walked
            // from. Passing startView as skipView keeps the walk from stepping straight back.
            foreach (IBrokenViewCut cut in definition.Definition.BrokenViewCuts)
            {
                IDrawingView otherView;
                IBrokenViewCutOrientation orientation;
                IBrokenViewCut otherCut;
                int otherAddress;
                IViewRegion otherRegion;
                if (TryGetOtherView(startView, cut, out otherView, out orientation, out otherCut, out otherAddress, out otherRegion)
                    && (otherView != skipView))
                {
                    views.Add(otherView);
                    TryGetAllCutConnectedViews(otherView, startView, views);
                }
            }
        }

        /// <returns>
        /// <c>true</c> if another view is connected to the <paramref name="cut">specified cut</paramref>.
        /// </returns>
        public static bool TryGetOtherView(IDrawingView view, IBrokenViewCut cut, out IDrawingView otherView, out IBrokenViewCutOrientation orientation, out IBrokenViewCut otherCut, out int otherAddress, out IViewRegion otherRegion)
        {
            // otherAddress is -1 until a match is found, and then it is the index of the matching
            // cut in the other region's cut array.
            otherView = null;
            orientation = null;
            otherCut = null;
            otherAddress = -1;
            otherRegion = null;

            if ((view == null) || (cut == null))
            {
                return false;
            }

            IViewRegion region;
            if (!view.TryGetOuterRegion(out region))
            {
                return false;
            }

            if (region.Definition.BrokenViewCuts == null)
            {
                return false;
            }
            bool found = false;
            // The cut must belong to this view's own outer region. On interface types == compares
            // references, so an equal but distinct cut object does not match.
            foreach (IBrokenViewCut existentCut in region.Definition.BrokenViewCuts)
            {
                if (existentCut == cut)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return false;
            }

            // The orientation is resolved in this view's context.
            orientation = cut.OrientationMoniker.Resolve(view.Context);
            if (orientation == null)
            {
                return false;
            }

            // Every view on every sheet of the drawing is searched, not only the views on this
            // view's sheet.
            IDrawing drawing = view.GetParent<IDrawing>();
            foreach (IDrawingSheet sheet in drawing.Sheets)
            {
                foreach (IDrawingView existing in sheet.Views)
                {
                    // region is reused for each candidate view, since the region of the given view
                    // is no longer needed.
                    if ((existing != view) && existing.TryGetOuterRegion(out region))
                    {
                        if (region.Definition.BrokenViewCuts != null)
                        {
                            for (int idx = 0; idx < region.Definition.BrokenViewCuts.Length; idx++)
                            {
                                IBrokenViewCut existingCut = region.Definition.BrokenViewCuts[idx];

                                // The candidate cut's orientation is also resolved in the given
                                // view's context, so both orientations come from the same context
                                // before the reference comparison.
                                IBrokenViewCutOrientation existingOrientation = existingCut.OrientationMoniker.Resolve(view.Context);
                                if (existingOrientation != null)
                                {
                                    // The first cut found with the same orientation object wins,
                                    // and later matches are never looked at.
                                    if (existingOrientation == orientation)
                                    {
                                        otherView = existing;
                                        otherCut = existingCut;
                                        otherRegion = region;
                                        otherAddress = idx;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static bool TryGetOutwardLinkedCut(IDrawingView view, out IBrokenViewCut outwardCut, out IDrawingView masterView, out IBrokenViewPlacementRelationship linkRelationship)
        {
            outwardCut = null;
            linkRelationship = null;
            masterView = null;
            // Only a null view returns false. The other cases where nothing is found return true
            // with null outputs, so callers must check outwardCut to learn whether a link exists.
            if (view == null)
            {
                return false;
            }

            IViewRegion region;
            if (!view.TryGetOuterRegion(out region))
            {
                return true;
            }

            if (region.Definition.BrokenViewCuts == null)
            {
                return true;
            }

            // A cut counts as outward linked when this view has a broken-view placement
            // relationship whose determinant is the cut's partner view and whose orientation is
            // the cut's own orientation.
            foreach (IBrokenViewCut existingCut in region.Definition.BrokenViewCuts)
            {
                IDrawingView otherView;
                IBrokenViewCutOrientation orientation;
                IBrokenViewCut otherCut;
                int otherAddress;
                IViewRegion otherRegion;
                if (TryGetOtherView(view, existingCut, out otherView, out orientation, out otherCut, out otherAddress, out otherRegion))
                {
                    foreach (IPlacementViewRelationship linkRelationship2 in view.Placement.Relationships)
                    {
                        if (linkRelationship2 is IBrokenViewPlacementRelationship)
                        {
                            IBrokenViewPlacementRelationship sheetLinkRelationship = (IBrokenViewPlacementRelationship)linkRelationship2;
                            IDrawingView sheetViewDeterminant = sheetLinkRelationship.DeterminantView(view.Context);
                            if (sheetViewDeterminant != null)
                            {
                                // The relationship's orientation is resolved in this view's
                                // context, the same context used by TryGetOtherView, so the
                                // reference comparison below compares like with like.
                                IBrokenViewCutOrientation sheetOrientation = sheetLinkRelationship.GetOrientation(view.Context);
                                if (sheetOrientation != null)
                                {
                                    if ((sheetOrientation == orientation) && (sheetViewDeterminant == otherView))
                                    {
                                        linkRelationship = sheetLinkRelationship;
                                        masterView = sheetViewDeterminant;
                                        outwardCut = existingCut;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no cut matches a placement relationship, and all outputs are still
            // null.
            return true;
        }

        /// <summary>
        /// Gets result cuts and curves; it is only interested about output from the visible side.
        /// </summary>
        /// <param name="projectionPlane">Plane the cutting body is projected on.</param>
        /// <param name="view">The drawing view.</param>
        /// <param name="cutsAndExtremes">Extreme points of a cut.</param>
        public static bool TryGetCutsAndExtremes(IPlane projectionPlane, IDrawingView view, out ICollection<Pair<IBrokenViewCut, ICollection<ITrimmedCurve>>> cutsAndExtremes)
        {
            // The output starts as the shared empty collection, so the early true returns report
            // no cuts without creating a list.
            cutsAndExtremes = EmptyCollection<Pair<IBrokenViewCut, ICollection<ITrimmedCurve>>>.Default;

            if (view == null)
            {
                return false;
            }

            IViewRegion definition;
            if (!view.TryGetOuterRegion(out definition))
            {
                return true;
            }

            //cuts
            if (definition.Definition.BrokenViewCuts == null)
            {
                return true;
            }

            Pair<int, ICollection<ISolidBody>>[] brokenCutToBodies;
            // Each pair holds a cut index, and only the index is read here.
            if (!definition.TryGetBrokenViewCutsIntersectionSheets(out brokenCutToBodies))
            {
                return true;
            }

            // The clipped display for the view comes from the session-wide table, and without it
            // there are no visual curves to report.
            ClippedDesignDisplay designDisplay = SessionClippedBodyDisplayTable.Instance.DemandResult(view);

            if (designDisplay == null)
            {
                return false;
            }

            cutsAndExtremes = new List<Pair<IBrokenViewCut, ICollection<ITrimmedCurve>>>();

            // compute extreme points of each group of sample points
            // "the" visual clipping curve
            foreach (Pair<int, ICollection<ISolidBody>> cutToIntersections in brokenCutToBodies)
            {
                // cutIndex keys both the display's curves and, below, the region's cut array.
                int cutIndex = cutToIntersections.First;
                ICollection<ITrimmedCurve> visualCurves;
                // Cuts for which the display holds no curve entry are skipped.
                if (designDisplay.TryGetCurvesForCut(cutIndex, out visualCurves))
                {
                    // very important: if there are no curves for this cut, invent some curve on our own
                    // This curve is based on the cutting line's direction.
                    if (visualCurves.Count == 0)
                    {
                        // The cut index is first mapped to an index in the cut array before the
                        // cut's curve and direction are read.
                        int indexInCutArray;
                        if (!definition.TryGetIndex(cutIndex, out indexInCutArray))
                        {
                            return false;
                        }
                        ITrimmedCurve curve;
                        Direction curveDir;
                        if (!definition.TryGetBrokenCutCurveAndDirection(indexInCutArray, out curve, out curveDir))
                        {
                            return false;
                        }
                        // The curve must be transformed to the sheet space.
                        Matrix transformToSheet = view.TransformToSheet;
                        curve = TrimmedCurve.Create(curve, transformToSheet);
                        curveDir = transformToSheet * curveDir;

                        Point3D[] cutPline;
                        ITrimmedCurve cutCurve;
                        // The cut curve is stretched to the view's bounding box, and cutCurve is
                        // the straight chord of that stretched polyline.
                        if (!TryGetTrimmedPolyline(curveDir, curve, view, out cutPline, out cutCurve))
                        {
                            return false;
                        }
                        // The chord is flattened onto the sheet's XY plane, and a degenerate
                        // result ends the whole method with false. By then the result list already
                        // exists and keeps any cuts added before.
                        ITrimmedCurve planeCurve = ProjectionHelper.ProjectTrimmedCurve(cutCurve, Plane.PlaneXY);
                        if (planeCurve == null || planeCurve.Interval.IsEmpty || planeCurve.Interval.IsZero || Accuracy.LengthIsZero(planeCurve.Length))
                        {
                            return false;
                        }
                        // The flattened chord goes back to view space, so the invented curve sits
                        // in the same space as curves taken from the display.
                        ITrimmedCurve pline = TrimmedCurve.Create(planeCurve, transformToSheet.Inverse);
                        visualCurves = new ITrimmedCurve[] { pline };
                    }
                    // Here cutIndex is used directly as an array index, and indices outside the
                    // cut array are dropped without failing.
                    if (cutIndex >= 0 && cutIndex <= definition.Definition.BrokenViewCuts.Length - 1)
                    {
                        IBrokenViewCut brokenViewCut = definition.Definition.BrokenViewCuts[cutIndex];
                        if (brokenViewCut != null)
                        {
                            cutsAndExtremes.Add(new Pair<IBrokenViewCut, ICollection<ITrimmedCurve>>(brokenViewCut, visualCurves));
                        }
                    }
                }
            }
            return true;
        }
    }
}
