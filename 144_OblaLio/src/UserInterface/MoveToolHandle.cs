/*
 * Implements a point handle for the move tool that the user drags to a location picked from the
 * scene. The handle keeps a current location, plus a start and a drag position whose difference is
 * the translation it reports while dragging. MouseDown resets that translation to zero. MouseMoved
 * and EndDrag then move the handle through UpdateDragLocation, which takes the preselected object
 * as the anchor and resolves a point on it for the window's section mode. Render draws a sphere
 * while dragging or when no anchor point is set, and a cube otherwise. The handle also acts as a
 * selection filter that accepts only segment points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draggable move handle; the anchor point it holds is shared by the location logic and the
    /// rendering code.
    /// </summary>
    internal class MoveToolHandle : TransformHandle, ISelectionPostFilter
    {
        readonly double length;
        readonly bool isPullTool;
        /// <summary>
        /// Created lazily by the AnchorPoint property.
        /// </summary>
        AnchorPoint anchorPoint;
        Point3D location;
        /// <summary>
        /// startLocation and dragLocation give the translation reported by DraggingTransformation.
        /// </summary>
        Point3D startLocation;
        Point3D dragLocation;
        /// <summary>
        /// Changes only the colour used by Render.
        /// </summary>
        bool isLocked;
        /// <summary>
        /// Set by MouseDown and cleared by EndDrag and AbortMouseOperation; it drives the
        /// MouseOperation property.
        /// </summary>
        bool isDragging;

        public MoveToolHandle(IInteractionWindow window, Point3D location, double length, bool isPullTool)
            : base("MoveToolHandle", window)
        {
            this.length = length;
            this.isPullTool = isPullTool;
            this.location = location;
            // With start and drag equal, the reported translation starts as zero.
            ResetDragVariables(location);
        }

        /// <summary>
        /// The getter never returns null: after null is assigned, the next read creates a fresh
        /// empty anchor.
        /// </summary>
        public AnchorPoint AnchorPoint
        {
            get
            {
                if (anchorPoint == null)
                    anchorPoint = new AnchorPoint();
                return anchorPoint;
            }

            set
            {
                anchorPoint = value;
            }
        }

        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                isLocked = value;
            }
        }

        /// <summary>
        /// For example, a start of (0,0,0) and a drag of (1,2,0) give a translation by (1,2,0).
        /// </summary>
        public override Matrix DraggingTransformation
        {
            get
            {
                return Matrix.CreateTranslation(DragLocation - StartLocation);
            }
        }

        public Point3D Location
        {
            get
            {
                return location;
            }
        }

        public Point3D StartLocation
        {
            get
            {
                return startLocation;
            }
        }

        public Point3D DragLocation
        {
            get
            {
                return dragLocation;
            }
        }

        public double Length
        {
            get
            {
                return length;
            }
        }

        /// <summary>
        /// Sets both start and drag to one point, which brings the pending translation back to
        /// zero.
        /// </summary>
        protected void ResetDragVariables(Point3D newValue)
        {
            startLocation = newValue;
            dragLocation = newValue;
        }

        /// <summary>
        /// A pull tool uses 1.4 only when the 1.185 legacy check holds and 0 otherwise; every other
        /// tool uses the fixed value below.
        /// </summary>
        protected override double DefaultLineChainScale
        {
            get
            {
                if (isPullTool)
                {
                    return LegacyBehavior.IsLegacy(1.185) ? 1.4f : 0;
                }
                return 1.850000023841858;
            }
        }

        /// <summary>
        /// Returns a point curve at the transformed drag location, used as the hit target; the
        /// incoming pixelSize is replaced by the size measured at that point.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale,
     out double? hitRadius)
        {
            Point3D location = Transformation * DragLocation;
            pixelSize = render.GetPixelSize(location);
            // The hit radius is 5% of the handle's line length at this scale.
            hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale);
            // With a zero radius there is nothing to hit, so no curve is returned.
            if (Accuracy.EqualDoubles(hitRadius.Value, 0))
                return null;
            return TrimmedCurve.Create(new PointGeometryCurve(location));
        }

        public override bool ShowInGraphics(IGraphics graphics)
        {
            // In fly-through the handle is hidden while a camera proxy is the single selection, or
            // when its point can't be mapped to the screen.
            if (graphics.FlyThrough)
            {
                if (CurrentContext.SingleSelection is ICameraProxy) return false;
                Point3D point3D = (ToolTransformation * DragLocation);
                if (!graphics.TryGetScreenPoint(ref point3D))
                    return false;
            }

            return base.ShowInGraphics(graphics);
        }

        /// <summary>
        /// Draws nothing when the minimal move widget is on, yet still reports success.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Point3D location = ToolTransformation * DragLocation;
            pixelSize = render.GetPixelSize(location);
            if (GraphicsSceneContext.MinimalMoveWidget == false)
            {
                // Render always uses DefaultLineChainScale, whatever scale GetLineChain was given.
                double lineLength = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, DefaultLineChainScale);

                Color color;
                if (isLocked)
                {
                    color = PullToolHelper.GetLockedHandleColor();
                }
                else
                {
                    // Blue while dragging, highlighted or anchored, Khaki otherwise; ToolHelper
                    // then adjusts the colour for the drag and highlight state.
                    color = (IsDragging || highLight || AnchorPoint.SelectionPoint.IsEmpty == false)
                      ? Color.Blue
                      : Color.Khaki;
                    color = ToolHelper.GetHandleColor(color, IsDragging, highLight);
                }


                var diameter = 2 * lineLength;
                // For example, a line length of 10 gives a diameter of 20 and a radius of 10 when
                // highlighted, or 9 otherwise.
                var radius = highLight ? diameter * 0.5 : diameter * 0.45;
                if (IsDragging || AnchorPoint.SelectionPoint.IsEmpty)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Alt)) return true; //Alt is being pressed so the axes are on screen.

                    render.DrawSphere(location,
                                      radius,
                                      color,
                                      DepthBuffer.None);
                }
                else
                {
                    // On non manual drag operations with a selection point
                    // we draw a cube which is bigger than the sphere to indicate this action
                    var cubeSizeToSphereRatio = 1.6; // a cube which has roughly the same volume as the sphere
                    // With a radius of 9 the cube side is 14.4.
                    var cubeSize = cubeSizeToSphereRatio * radius;
                    render.DrawBox(Matrix.Identity,
                                   location,
                                   cubeSize,
                                   cubeSize,
                                   cubeSize,
                                   color,
                                   Color.Empty,
                                   DepthBuffer.None);
                }
            }
            return true;
        }

        public override void MouseDown(ILine cursorRay)
        {
            // The anchor is cleared first so the drag starts from the handle's own location, not
            // from an earlier pick.
            ResetAnchor();
            ResetDragVariables(Location);
            isDragging = true;
            OnDragStarted(EventArgs.Empty);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            UpdateDragLocation();
            OnDragged(DragEventArgs.Empty);
            // Returning false keeps the operation going.
            return false; // User hasn't chosen their end point yet
        }

        public override void EndDrag(ILine cursorRay)
        {
            // The final position is taken before the dragging flag is cleared.
            UpdateDragLocation();
            isDragging = false;
            OnMouseOperationCompleted(EventArgs.Empty);
        }

        public override bool AbortMouseOperation()
        {
            // Location and dragLocation keep their last updated values; they are not restored.
            isDragging = false;
            OnMouseOperationAborted(EventArgs.Empty);
            return false;
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                return isDragging ? MouseOperation.ManualDrag : MouseOperation.None;
            }
        }

        /// <summary>
        /// Resets the tool transformation and places the handle on its anchor. If there is no
        /// anchor, or its target is missing or deleted, it places the handle at center instead.
        /// Either way start and drag become equal.
        /// </summary>
        public void UpdateLocation(Point3D center)
        {
            ToolTransformation = Matrix.Identity;
            if (AnchorPoint.SelectionPoint.IsEmpty || AnchorPoint.SelectionPoint.Target == null || AnchorPoint.SelectionPoint.Target.IsDeleted)
            {
                location = center;
                ResetDragVariables(center);
                return;
            }
            location = GetDragLocation(AnchorPoint);
            ResetDragVariables(Location);
        }

        public void ResetAnchor()
        {
            AnchorPoint.Clear();
        }

        void UpdateDragLocation()
        {
            // An empty preselection leaves the previous anchor in place, so the handle stays tied
            // to the last picked object.
            if (CurrentContext.PreselectionPoint.IsEmpty == false)
                AnchorPoint.SelectionPoint = CurrentContext.PreselectionPoint;
            // Only location and dragLocation move; startLocation stays fixed, so the reported
            // translation grows during the drag.
            dragLocation = location = GetDragLocation(AnchorPoint);
            Window.ActiveView.UpdateScene(UpdateSceneType.Full, false, false);
        }

        Point3D GetDragLocation(AnchorPoint anchorPoint)
        {
            // A handle that is also an ISpecialResultsHandle skips the anchor and projects its
            // current location onto the cursor line.
            if (this is ISpecialResultsHandle) return GraphicsSceneContext.ActiveScene.CursorLine.ProjectPoint(Location).Point;
            IEvaluation target = anchorPoint.SelectionPoint.Target;
            if (target == null || target.IsDeleted) return Location;
            SectionMode mode = Window.SectionMode;
            switch (mode)
            {
                case SectionMode.Solid:
                case SectionMode.Section:
                    return GetDragLocationSection(target, anchorPoint);
                case SectionMode.Surface:
                    {
                        PointOnSegment cachedSegmentPoint = anchorPoint.SegmentPoint;
                        // The cached segment point is passed by reference so the helper can reuse
                        // or replace it; it is then stored back on the anchor.
                        Point3D? newLocation = TransformHelper.GetDragLocation3D(target, anchorPoint.SelectionPoint.ApproximatePoint, startLocation, IsDragging, ref cachedSegmentPoint);
                        anchorPoint.SegmentPoint = cachedSegmentPoint;
                        if (newLocation != null)
                            return newLocation.Value;
                        // When the helper finds no point the handle falls back to where the drag
                        // began.
                        return startLocation;
                    }
                default:
                    // In other section modes the handle stays where it is.
                    return Location;
            }
        }

        /// <summary>
        /// Tries each target kind in a fixed order and returns the first point found. A kind that
        /// yields no point falls through to the later checks, which end at the plane-origin and
        /// PlaneFactory fallbacks and finally at StartLocation.
        /// </summary>
        Point3D GetDragLocationSection(IEvaluation target, AnchorPoint anchorPoint)
        {
            INominalFace nominalFace = target as INominalFace;
            if (nominalFace != null)
            {
                ICollection<ITrimmedCurve> crossSections = SelectionHelper.GetCrossSectionCurves(CurrentContext, nominalFace);
                // A single cross-section curve, or legacy behaviour, picks a point on the first
                // curve; with several curves the 3D location is projected onto the sketching
                // plane.
                if (crossSections.Count > 0)
                    if (LegacyBehavior.IsLegacy(1.143) || crossSections.Count == 1)
                        return GetDragLocationOnTrimmedCurve(anchorPoint, crossSections.GetFirstMember());
                    else
                        return CurrentContext.SketchingPlane.ProjectPoint(GetDragLocation3D(target, anchorPoint)).Point;
            }

            INominalEdge nominalEdge = target as INominalEdge;
            if (nominalEdge != null)
            {
                Point3D crossSectionPoint;
                if (ToolHelper.TryGetCrossSectionPoint(CurrentContext, nominalEdge, out crossSectionPoint))
                    return crossSectionPoint;
            }

            ISegment segment = target as ISegment;
            if (segment != null)
            {
                Point3D dragLocation;
                if (TryGetDragLocationOnSegment(anchorPoint, segment, out dragLocation))
                    return dragLocation;
            }

            INote note = target as INote;
            if (note != null)
            {
                Point3D newLocation;
                if (anchorPoint.SelectionPoint.ApproximatePoint != null)
                    if (TransformHelper.TryGetDragLocationOnAnnotation(anchorPoint.SelectionPoint.ApproximatePoint.Value, note, out newLocation))
                        return newLocation;
            }

            IBarcodeLabel barcode = target as IBarcodeLabel;
            if (barcode != null)
            {
                if (anchorPoint.SelectionPoint.ApproximatePoint != null)
                {
                    Point3D newLocation;
                    if (TransformHelper.TryGetDragLocationOnAnnotation(anchorPoint.SelectionPoint.ApproximatePoint.Value, barcode, out newLocation))
                        return newLocation;
                }
            }

            ImplicitDatumAxis datumAxis = target as ImplicitDatumAxis;
            if (datumAxis != null)
            {
                // Used only when the axis direction is perpendicular to the sketching plane's
                // direction, so the point is then projected onto that plane.
                if (CurrentContext.SketchingPlane.Direction.IsPerpendicularTo(datumAxis.Line.Direction))
                    return CurrentContext.SketchingPlane.ProjectPoint(GetDragLocationOnTrimmedCurve(anchorPoint, datumAxis.TrimmedLine)).Point;
            }

            IDatumLine datumLine = target as IDatumLine;
            // A datum line or datum point whose parent is a sketch curve container skips the
            // nested checks and returns the parent plane's origin.
            if (datumLine == null || !(datumLine.Parent is IDCMSketchCurveContainer))
            {
                IDatumPoint datumPoint = target as IDatumPoint;
                if (datumPoint == null || !(datumPoint.Parent is IDCMSketchCurveContainer))
                {
                    IDCMSketchCurveContainer container = target as IDCMSketchCurveContainer;
                    if (container != null)
                        return container.Plane.Origin;
                    Point3D? locationFromObject = PlaneFactory.GetPointFromObject(target);
                    if (locationFromObject != null)
                        return locationFromObject.Value;
                    return StartLocation;
                }
            }
            return ((IDCMSketchCurveContainer)target.Parent).Plane.Origin;
        }


        /// <summary>
        /// Clears the cached segment point first, so only the segment branch can store a new one.
        /// The branches are tried in order and the first match wins. Because PlaneFactory is
        /// consulted before the datum-line branch, a line's origin is used only when PlaneFactory
        /// returns nothing.
        /// </summary>
        Point3D GetDragLocation3D(IEvaluation target, AnchorPoint anchorPoint)
        {
            anchorPoint.SegmentPoint = null;
            INominalFace nominalFace = target as INominalFace;
            if (nominalFace != null)
            {
                OrientedBox orientedBox = OrientedBox.GetOrientedBox(nominalFace.Parent, nominalFace.Collection(), Frame.World, false);
                // Uses the centre of the world-frame oriented box around the face's parent,
                // adjusted to a point that shows on screen.
                return TransformHelper.GetBestOnScreenPoint(CurrentContext, orientedBox.Center.Walk());
            }
            ISegment segment = target as ISegment;
            if (segment != null)
            {
                Point3D dragLocation3D;
                if (TryGetDragLocationOnSegment(anchorPoint, segment, out dragLocation3D))
                    return dragLocation3D;
                // A segment with no point returns the start location here instead of trying the
                // later checks.
                return StartLocation;
            }
            INote note = target as INote;
            if (note != null)
            {
                Point3D newLocation;
                if (anchorPoint.SelectionPoint.ApproximatePoint != null)
                    if (TransformHelper.TryGetDragLocationOnAnnotation(anchorPoint.SelectionPoint.ApproximatePoint.Value, note, out newLocation))
                        return newLocation;
            }


            IBarcodeLabel barcode = target as IBarcodeLabel;
            if (barcode != null)
            {
                if (anchorPoint.SelectionPoint.ApproximatePoint != null)
                {
                    Point3D newLocation;
                    if (TransformHelper.TryGetDragLocationOnAnnotation(anchorPoint.SelectionPoint.ApproximatePoint.Value, barcode, out newLocation))
                        return newLocation;
                }
            }

            IEdgePoint edgePoint = target as IEdgePoint;
            // Only an end point whose parent exists and is not deleted gives a location here.
            if (edgePoint != null && edgePoint.Evaluation is EndPoint && edgePoint.Parent != null && !edgePoint.Parent.IsDeleted)
                return ((EndPoint)edgePoint.Evaluation).Point;

            Point3D? locationFromObject = PlaneFactory.GetPointFromObject(target);
            if (locationFromObject != null)
                return locationFromObject.Value;
            IDatumLine datumLine = target as IDatumLine;
            if (datumLine != null)
                return datumLine.Line.Origin;
            IDatum datum = target as IDatum;
            if (datum != null)
            {
               // Projects the picked point onto the datum plane, or projects the start location
               // when nothing was picked.
               return anchorPoint.SelectionPoint.ApproximatePoint == null ? datum.Plane.ProjectPoint(StartLocation).Point : datum.Plane.ProjectPoint(anchorPoint.SelectionPoint.ApproximatePoint.Value).Point;
            }

            TransientLine transientLine = target as TransientLine;
            if (transientLine != null)
                return transientLine.Line.Origin;
            return StartLocation;
        }

        static Point3D GetDragLocationOnTrimmedCurve(AnchorPoint anchorPoint, ITrimmedCurve trimmedCurve)
        {
            return TransformHelper.GetDragLocationOnTrimmedCurve(anchorPoint.SelectionPoint.ApproximatePoint, trimmedCurve);
        }

        /// <summary>
        /// While not dragging, a cached segment point is reused so the handle stays on the same
        /// spot of the segment when refreshed. Otherwise the picked point is placed on the
        /// segment's trimmed curve and cached for later. It returns false only when the segment has
        /// no trimmed curve, and callers then ignore the out value.
        /// </summary>
        bool TryGetDragLocationOnSegment(AnchorPoint anchorPoint, ISegment segment, out Point3D dragLocation)
        {
            dragLocation = Point3D.Origin;
            if ((!IsDragging) && anchorPoint.SegmentPoint != null)
            {
                dragLocation = anchorPoint.SegmentPoint.GetDerivedGeometry(anchorPoint.SelectionPoint.Target.Context, true).Origin;
                return true;
            }
            ITrimmedCurve trimmedCurve;
            if (segment.TryGetTrimmedCurve(out trimmedCurve))
            {
                Point3D locationOnTrimmedCurve = MoveToolHandle.GetDragLocationOnTrimmedCurve(anchorPoint, trimmedCurve);
                anchorPoint.SegmentPoint = PointOnSegment.TryCreate(segment, locationOnTrimmedCurve);
                dragLocation = locationOnTrimmedCurve;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only segment points, and only those already in the secondary selection or picked
        /// while NextSelectionAlt is set.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target is ISegmentPoint)
            {
                if (!CurrentContext.SecondarySelection.Contains(target) && !Window.NextSelectionAlt)
                    return false;
                return true;
            }
            return false;
        }

        protected override int? CompareHandlesInSelection(TransformHandle other)
        {
            // Ranks any other handle type as -1 and ties with other move handles.
            if (other is MoveToolHandle == false) return -1;
            return 0;
        }
    }
}
