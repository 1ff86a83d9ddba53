/*
 * Point-creation tool that defers to the base sketch handler outside solid section mode; in solid
 * mode it computes a candidate point from the selection and the hovered object and shows
 * dimensions for it. Each preselection-hit change runs Preview. Preview filters the selection to
 * point-convertible items, asks GetTargetPoint (steered by GetDirection from the secondary
 * selection) for refPoint, then calls CreateDimension to build or clear dimensions through the
 * shared PointDimensionScheme. StartClick commits refPoint by handing the base handler a ray
 * through it. ignoreNext then holds off previews until an alt-selection or a click with no
 * candidate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Sketch handler for placing points; SolidMode decides on every call whether the base
    /// handler's behaviour or the refPoint/dimension logic applies.
    /// </summary>
    internal class PointHandler : SketchHandler
    {
        /// <summary>
        /// Owns the preview dimensions; methods here build, replace or remove them and query
        /// IsEmpty, IsEditingDimension and ReferenceCurve.
        /// </summary>
        readonly PointDimensionScheme dimensionScheme;

        /// <summary>
        /// Set on any mouse down and cleared only by Cleanup; it only controls whether Render draws
        /// the end-vertex sprite outside solid mode.
        /// </summary>
        bool mouseIsDown;
        /// <summary>
        /// Candidate point in solid mode, recomputed from scratch by each Preview and cleared when
        /// StartClick commits it or ResetRefPoint runs; null means there is nothing to place or
        /// dimension.
        /// </summary>
        Point3D? refPoint;
        /// <summary>
        /// Set after a committed click that left dimensions on screen, so PreselectionHitChanged
        /// stops rebuilding the preview; cleared by an alt-selection or by a click made without a
        /// candidate.
        /// </summary>
        bool ignoreNext;

        /// <summary>
        /// Last hovered edge point or curve end point, used as the start of selectionless edge and
        /// sketch-curve dimensions when it lies on the hovered curve.
        /// </summary>
        Point3D? lastVisitedPoint;

        public PointHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow, 1)
        {
            // The scheme must exist before Cleanup, since the constructor hands it this handler
            // and the root UI object first.
            dimensionScheme = new PointDimensionScheme(this, Window.RootUIObject);

            Cleanup();
        }

        protected override string CreationCommandName { get { return Resources.SketchPointCommandName; } }
        protected override SketchCommandType CreationCommandType { get { return SketchCommandType.Point; } }

        /// <summary>
        /// Chooses a dimension kind from the selection count and the hovered object, always
        /// measured to refPoint; if refPoint is null nothing changes. With one selected point it
        /// uses an edge or face dimension when that target contains the point, a two-point
        /// dimension when the hovered object is itself a point, or a sketch-curve dimension when
        /// the curve contains it. With no selection it dimensions along the hovered edge or
        /// non-point sketch curve. Every other case, including two or more selected items, removes
        /// the dimensions.
        /// </summary>
        private void CreateDimension()
        {
            if (!refPoint.HasValue)
                return;

            IEvaluation selectedEval;

            // Preview has already replaced the selection with its point-convertible subset before
            // this runs.
            var selection = RootContext.Selection;

            var preselectionHit = CurrentContext.PreselectionHit;

            var targetFace = preselectionHit.TargetEvaluation as INominalFace;
            var targetEdge = preselectionHit.TargetEvaluation as INominalEdge;
            var targetSketchCurve = preselectionHit.TargetEvaluation as ISketchCurve;

            Point3D? selectedPoint = default(Point3D?);
            if (CollectionHelper.TryGetSingleMember(selection, out selectedEval))
            {
                selectedPoint = PlaneFactory.GetPointFromObject(selectedEval);

                // Returning here leaves any existing dimensions in place rather than removing
                // them.
                if (!selectedPoint.HasValue)
                    return;

                if (targetEdge != null && targetEdge.ModelerEdge.ContainsPoint(selectedPoint.Value))
                    dimensionScheme.CreateEdgeDimension(Window.RootUIObject, targetEdge, selectedPoint.Value, refPoint.Value);
                else if (targetFace != null && targetFace.ModelerFace.ContainsPoint(selectedPoint.Value))
                    dimensionScheme.CreateFaceDimension(Window.RootUIObject, targetFace, selectedPoint.Value, refPoint.Value);
                else
                {
                    // A hovered object that yields its own point takes precedence over the
                    // sketch-curve case below.
                    Point3D? referencePoint = PlaneFactory.GetPointFromObject(preselectionHit.TargetEvaluation);
                    if (referencePoint.HasValue)
                        dimensionScheme.CreateTwoPointDimension(Window.RootUIObject, selectedPoint.Value, refPoint.Value, referencePoint.Value);
                    else if (!referencePoint.HasValue && targetSketchCurve != null && targetSketchCurve.TrimmedCurve.ContainsPoint(selectedPoint.Value))
                        dimensionScheme.CreateSketchCurveDimension(Window.RootUIObject, targetSketchCurve, selectedPoint.Value, refPoint.Value);
                    else
                        dimensionScheme.RemoveDimensions();
                }
            }
            else if (selection.Count == 0) // Selectionless dimension
            {
                if (targetEdge != null)
                {
                    // Measures from the edge's start unless the last hovered edge point lies on
                    // this same edge; a point visited on another edge is ignored.
                    Point3D start = targetEdge.ModelerEdge.StartPoint;
                    if (lastVisitedPoint.HasValue && targetEdge.ModelerEdge.ContainsPoint(lastVisitedPoint.Value))
                        start = lastVisitedPoint.Value;

                    dimensionScheme.CreateEdgeDimension(Window.RootUIObject, targetEdge, start, refPoint.Value);
                }
                else if (targetSketchCurve != null && targetSketchCurve.TrimmedCurve.GetGeometry<IPointCurve>() == null)
                {
                    Point3D start = targetSketchCurve.TrimmedCurve.StartPoint;
                    if (lastVisitedPoint.HasValue && targetSketchCurve.TrimmedCurve.ContainsPoint(lastVisitedPoint.Value))
                        start = lastVisitedPoint.Value;

                    dimensionScheme.CreateSketchCurveDimension(Window.RootUIObject, targetSketchCurve, start, refPoint.Value);
                }
                else
                    dimensionScheme.RemoveDimensions();
            }
            else
                dimensionScheme.RemoveDimensions();
        }

        /// <summary>
        /// Recomputes refPoint for the current hover and then refreshes the dimensions. Clearing
        /// refPoint first means any case that assigns nothing leaves no candidate, and
        /// CreateDimension then does nothing.
        /// </summary>
        private void Preview()
        {
            refPoint = default(Point3D?);

            var filteredSelection = CollectionHelper.Filter(RootContext.Selection, eval1 => PlaneFactory.GetPointFromObject(eval1).HasValue);

            // Writing the filtered set back drops non-point items from the real selection, not
            // only from this computation.
            RootContext.Selection = filteredSelection;

            var preselectionHit = CurrentContext.PreselectionHit;

            IEvaluation selectedEval;
            if (CollectionHelper.TryGetSingleMember(filteredSelection, out selectedEval))
            {
                Point3D? selectedPoint = PlaneFactory.GetPointFromObject(selectedEval);

                if (!selectedPoint.HasValue)
                    return;

                // With one selected point, the candidate is derived relative to that point and the
                // hovered object; it may come back null.
                refPoint = GetTargetPoint(selectedPoint.Value, preselectionHit.TargetEvaluation);
            }
            else if (filteredSelection.Count == 0)
            {
                selectedEval = preselectionHit.TargetEvaluation;

                Point3D? pt = PlaneFactory.GetPointFromObject(selectedEval);
                // A hovered object that yields a point is used directly, except sketch curves,
                // which fall through so the hover position on the curve is used instead.
                if (pt.HasValue && !(selectedEval is ISketchCurve))
                    refPoint = pt.Value;
                else
                {
                    var targetFace = selectedEval as INominalFace;
                    var targetEdge = selectedEval as INominalEdge;
                    var targetSketchCurve = selectedEval as ISketchCurve;
                    var targetMesh = selectedEval as IMesh;
                    var targetMeshPoint = selectedEval as IMeshPoint;

                    // For meshes, mesh points, edges, faces and non-point sketch curves the
                    // refined hover position becomes the candidate; other hovered objects leave
                    // refPoint null.
                    if (targetMesh != null || targetMeshPoint != null || targetEdge != null || targetFace != null || (targetSketchCurve != null && targetSketchCurve.TrimmedCurve.GetGeometry<IPointCurve>() == null))
                        refPoint = CurrentContext.PreselectionPoint.RefinedPoint;
                }
            }

            CreateDimension();
        }

        /// <summary>
        /// Finds where a new point should go given the selected point srcPoint and the hovered
        /// eval. Checks run in a fixed order: an edge containing srcPoint, then a face containing
        /// it, then a hovered object yielding a point (midpoint), then a sketch curve containing
        /// it. After that come faces, edges and sketch curves that do not contain srcPoint. Those
        /// use the secondary-selection direction when there is one and otherwise project srcPoint.
        /// </summary>
        private Point3D? GetTargetPoint(Point3D srcPoint, IEvaluation eval)
        {
            INominalEdge targetEdge = eval as INominalEdge;
            INominalFace targetFace = eval as INominalFace;
            ISketchCurve targetSketchCurve = eval as ISketchCurve;

            Direction? direction = GetDirection();

            // Sliding along the edge that holds the selected point: the hover position is used as
            // is.
            if (targetEdge != null && targetEdge.ModelerEdge.ContainsPoint(srcPoint))
                return CurrentContext.PreselectionPoint.RefinedPoint;

            if (targetFace != null && targetFace.ModelerFace.ContainsPoint(srcPoint))
            {
                Point3D? trgPoint = CurrentContext.PreselectionPoint.RefinedPoint;

                // Without a direction on the face, the point follows the hover position freely.
                if (!trgPoint.HasValue || !direction.HasValue)
                    return trgPoint;

                // A point in the secondary selection overrides GetDirection with the vector from
                // srcPoint to that point's projection onto the tangent plane at srcPoint.
                Point3D? otherPt = PlaneFactory.GetPointFromObject(CollectionHelper.GetFirstMember(CurrentContext.SecondarySelection));

                if (otherPt.HasValue)
                {
                    var normal = targetFace.ModelerFace.ProjectPoint(srcPoint).Normal;
                    Plane pl = new Plane(srcPoint, normal); //Making a plane on the clicked point with normal
                    direction = (pl.ProjectPoint(otherPt.Value).Point - srcPoint).Direction;
                }

                // The lines below convert the 3D direction into a direction in the surface's (u,
                // v) parameter space. They solve [a b; b c]·[alfa beta] = [x y] with the first
                // fundamental form, so alfa·Su + beta·Sv is the direction's tangent-plane
                // component. Example: for Su=(1,0,0) and Sv=(0,1,0), a=c=1 and b=0, so alfa and
                // beta are simply the direction's x and y.
                var surface = targetFace.ModelerFace;
                ParamUV param = surface.ProjectPoint(srcPoint).Param;

                var dS = surface.EvaluateMath(param);
                var a = Vector.Dot(dS.UDerivative, dS.UDerivative);
                var b = Vector.Dot(dS.UDerivative, dS.VDerivative);
                var c = Vector.Dot(dS.VDerivative, dS.VDerivative);
                var x = Vector.Dot(direction.Value, dS.UDerivative);
                var y = Vector.Dot(direction.Value, dS.VDerivative);

                var alfa = ((c * x - b * y) / (a * c - b * b));
                var beta = ((a * y - b * x) / (a * c - b * b));
                var inPlaneDirection = new Direction(alfa, beta, 0);
                // A direction normal to the surface gives a zero parameter direction, so no point
                // is produced.
                if (inPlaneDirection.IsZero)
                    return default(Point3D?);
                // A line in parameter space through srcPoint's (u, v), stored with z=0 so the
                // ordinary line projection works on (u, v) pairs.
                var line = new Line(new Point3D(param.U, param.V, 0), inPlaneDirection);

                // The hover point's parameters are projected onto that line, so the result stays
                // on the parametric path from srcPoint in the chosen direction. It lands at the
                // spot closest in (u, v) to the hover.
                param = surface.ProjectPoint(trgPoint.Value).Param;
                Point3D curvePoint = new Point3D(param.U, param.V, 0);
                curvePoint = line.ProjectPoint(curvePoint).Point;
                param = new ParamUV(curvePoint.X, curvePoint.Y);

                // Parameters outside the face's domain give no point.
                if (surface.ContainsParam(param))
                    return surface.Evaluate(param).Point;
                else
                    return default(Point3D?);
            }

            Point3D? point = PlaneFactory.GetPointFromObject(eval);
            // Only reached when no containing edge or face matched; the candidate is halfway
            // between the selected point and the hovered point.
            if (point.HasValue) // Last resource, selection midPoint.
                return Point3D.GetMidPoint(srcPoint, point.Value);

            if (targetSketchCurve != null && targetSketchCurve.TrimmedCurve.ContainsPoint(srcPoint))
            {
                return CurrentContext.PreselectionPoint.RefinedPoint;
            }

            // Here the face does not contain srcPoint.
            if (targetFace != null)
            {
                if (!direction.HasValue)
                    return targetFace.ModelerFace.ProjectPoint(srcPoint).Point;

                // range is the diameter of a box enclosing both the face and srcPoint. A segment
                // extending that far on each side of srcPoint therefore spans the whole face along
                // the direction.
                double range = (targetFace.GetBoundingBox(Matrix.Identity) + srcPoint).Diameter;
                ITrimmedCurve line = new LineSegment(srcPoint - range * direction.Value, srcPoint + range * direction.Value);

                var trgIntersections = targetFace.ModelerFace.IntersectCurve(line);

                ISurfaceCurveIntPoint bestPoint = null;
                if (trgIntersections.Count > 0)
                    bestPoint = CollectionHelper.GetBestItem(trgIntersections, item => -Point3D.GetDistanceOfTwoPoints(item.First.Point, srcPoint));

                // When the line misses the face, the plain projection of srcPoint is used instead.
                if (bestPoint == null)
                    return targetFace.ModelerFace.ProjectPoint(srcPoint).Point;

                return bestPoint.First.Point;
            }

            // Same search as the face case, using curve-curve intersections against the edge;
            // edges containing srcPoint were handled at the top.
            if (targetEdge != null)
            {
                if (!direction.HasValue)
                    return targetEdge.ModelerEdge.ProjectPoint(srcPoint).Point;

                double range = (targetEdge.GetBoundingBox(Matrix.Identity) + srcPoint).Diameter;
                ITrimmedCurve line = new LineSegment(srcPoint - range * direction.Value, srcPoint + range * direction.Value);
                var trgIntersections = TrimHelper.IntersectCurves(targetEdge.ModelerEdge, line);

                ICurveCurveIntPoint bestPoint = null;
                if (trgIntersections.Count > 0)
                    bestPoint = CollectionHelper.GetBestItem(trgIntersections, item => -Point3D.GetDistanceOfTwoPoints(item.First.Point, srcPoint));

                if (bestPoint == null)
                    return targetEdge.ModelerEdge.ProjectPoint(srcPoint).Point;

                return bestPoint.First.Point;
            }

            // Same search against the sketch curve's trimmed curve, for curves that do not contain
            // srcPoint.
            if (targetSketchCurve != null)
            {
                var targetCurve = targetSketchCurve.TrimmedCurve;

                if (!direction.HasValue)
                    return targetCurve.ProjectPoint(srcPoint).Point;

                double range = (targetCurve.GetBoundingBox(Matrix.Identity) + srcPoint).Diameter;
                ITrimmedCurve line = new LineSegment(srcPoint - range * direction.Value, srcPoint + range * direction.Value);
                var trgIntersections = TrimHelper.IntersectCurves(targetCurve, line);

                ICurveCurveIntPoint bestPoint = null;
                if (trgIntersections.Count > 0)
                    bestPoint = CollectionHelper.GetBestItem(trgIntersections, item => -Point3D.GetDistanceOfTwoPoints(item.First.Point, srcPoint));

                if (bestPoint == null)
                    return targetCurve.ProjectPoint(srcPoint).Point;

                return bestPoint.First.Point;
            }
            return default(Point3D?);
        }

        /// <summary>
        /// Reads a constraint direction from exactly one secondary-selected item, trying in turn a
        /// planar face's plane direction, a straight edge, a straight sketch curve and a datum
        /// plane. Failing those, it uses the vector from the single primary-selected point to the
        /// secondary item's point, unless the two coincide. Any other case gives null.
        /// </summary>
        private Direction? GetDirection()
        {
            IEvaluation dirEvaluation;
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out dirEvaluation))
                return default(Direction?);

            var face = dirEvaluation as INominalFace;
            if (face != null)
            {
                var plane = face.ModelerFace.GetSurface<IPlane>();
                if (plane != null)
                    return plane.Direction;
            }

            var edge = dirEvaluation as INominalEdge;
            if (edge != null)
            {
                var line = edge.TrimmedCurve.GetCurve<ILine>();
                if (line != null)
                    return line.Direction;
            }

            var segment = dirEvaluation as ISketchCurve;
            if (segment != null)
            {
                var line = segment.TrimmedCurve.GetCurve<ILine>();
                if (line != null)
                    return line.Direction;
            }

            var datum = dirEvaluation as IDatum;
            if (datum != null)
                return datum.Plane.Direction;

            IEvaluation primarySelection;

            if (CollectionHelper.TryGetSingleMember(RootContext.Selection, out primarySelection))
            {
                Point3D? srcPoint = PlaneFactory.GetPointFromObject(primarySelection);
                Point3D? trgPoint = PlaneFactory.GetPointFromObject(dirEvaluation);

                if (srcPoint.HasValue && trgPoint.HasValue)
                {
                    var direction = (trgPoint.Value - srcPoint.Value).Direction;

                    if (!direction.IsZero)
                        return direction;
                }

            }

            return default(Direction?);
        }

        /// <summary>
        /// True only when the window's section mode is Solid; it switches nearly every method
        /// between base behaviour and the refPoint logic.
        /// </summary>
        bool SolidMode
        {
            get { return Window.SectionMode == SectionMode.Solid; }
        }

        /// <summary>
        /// Returns the curve shown for the pending point: the base handler's EndVertex outside
        /// solid mode, refPoint in solid mode, or an empty list when there is neither.
        /// </summary>
        protected override IList<OblaLio.Geometry.ITrimmedCurve> GetCurves()
        {
            if (!SolidMode)
            {
                if (Vertices.Count > 0)
                    return new ITrimmedCurve[] { TrimmedCurve.Create(new OblaLio.Geometry.PointGeometryCurve(EndVertex)) };
            }
            else
            {
                if(refPoint.HasValue)
                    return new ITrimmedCurve[] { TrimmedCurve.Create(new OblaLio.Geometry.PointGeometryCurve(refPoint.Value)) };
            }

            return EmptyList<ITrimmedCurve>.Default;
        }

        public void ActiveView_MouseDown(object sender, MouseEventArgs e)
        {
            mouseIsDown = true;
        }

        /// <summary>
        /// Previews are suppressed during an alt-selection, after a committed click (ignoreNext)
        /// and while a dimension is being edited, so hovering cannot overwrite those states.
        /// </summary>
        public void PreselectionHitChanged(object sender, EventArgs e)
        {
            if (SolidMode && !Window.NextSelectionAlt && !ignoreNext && !dimensionScheme.IsEditingDimension)
                Preview();
        }

        /// <summary>
        /// Edge points are always remembered. Curve points are remembered only when they coincide
        /// with an end of their parent curve, so interior curve points never become a dimension
        /// start.
        /// </summary>
        public void PreselectionChanged(object sender, EventArgs e)
        {
            IEvaluation preselection = RootContext.Preselection;
            IEdgePoint edgePoint = preselection as IEdgePoint;
            if (edgePoint != null)
                lastVisitedPoint = edgePoint.Point;

            ICurvePoint curvePoint = preselection as ICurvePoint;
            if (curvePoint != null)
                if (curvePoint.Point == curvePoint.Parent.StartPoint || curvePoint.Point == curvePoint.Parent.EndPoint)
                    lastVisitedPoint = curvePoint.Point;
        }

        /// <summary>
        /// The base cleanup runs before the local flag is reset.
        /// </summary>
        protected override void Cleanup()
        {
            base.Cleanup();
            mouseIsDown = false;
        }

        /// <summary>
        /// In solid mode a normal click commits refPoint, or with no candidate performs a plain
        /// selection and drops the dimensions. An alt click always performs a selection and
        /// re-enables previews.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (!SolidMode)
            {
                base.StartClick(cursorRay);
                return;
            }

            if (!Window.NextSelectionAlt)
            {
                if (refPoint.HasValue)
                {
                    // The base handler receives a ray through refPoint along the screen's Z
                    // direction, so the point it places is refPoint.
                    base.StartClick(new Line(refPoint.Value, CurrentContext.ActiveGraphics.ScreenDirZ));
                    refPoint = default(Point3D?);
                    if (!dimensionScheme.IsEmpty)
                    {
                        // Dimensions still on screen stay put: previews stop until ignoreNext is
                        // cleared.
                        ignoreNext = true;
                        return;
                    }
                }
                else
                {
                    Window.HandleSelection(Window.RootContext);
                    dimensionScheme.RemoveDimensions();
                    ignoreNext = false;
                    return;
                }
            }
            else
            {
                if (ignoreNext)
                    ignoreNext = false;
                // The alt-selection always reaches the window, even while previews are suppressed.
                Window.HandleSelection(Window.RootContext); // don't ignore this selection
            }
        }

        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            Point3D? d = base.TryConvertCursorRayFallback(ray);
            // A missing base result is replaced by the origin, so this override never returns
            // null.
            return ((d).HasValue ? (d.GetValueOrDefault()) : Point3D.Origin);
        }

        /// <summary>
        /// Outside solid mode it draws the end-vertex ball while the mouse is down plus the snap
        /// manager. In solid mode it draws a red ball at refPoint and the scheme's reference curve,
        /// first as a translucent white line, then in the projected-curve preview style. Always
        /// returns true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!SolidMode)
            {
                if (mouseIsDown)
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", EndVertex, OblaLio.Geometry.Vector.Zero, PresentationHelper.GetLayerColor(CurrentContext));

                render.DrawSnapManager();
            }
            else
            {
                if (refPoint.HasValue)
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", refPoint.Value, OblaLio.Geometry.Vector.Zero, Color.Red);

                var curve = dimensionScheme.ReferenceCurve;
                if (curve != null)
                {
                    var points = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                    Window.ActiveView.DrawLine(points, -3, Color.FromArgb(150, Color.White), false);
                    Window.ActiveView.DrawLine(points, LineAppearance.ProjectedCurvePreview);
                }
            }
            return true;
        }

        public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            // The pixel threshold is set so large that cursor movement practically never counts as
            // a drag; milliseconds are left as passed in.
            pixels = 1000000;
        }

        /// <summary>
        /// Lets other code drop the candidate; the dimensions are not touched here.
        /// </summary>
        public void ResetRefPoint() { refPoint = default(Point3D?); }
    }
}
