/*
 * Provides two pull-tool handles: one drags a fillet point along a straight track, and one edits
 * the blend points of a loft's sections. PullFilletPointHandle holds a fixed line through its
 * location as the drag track and reports the drag against a stored radius. It can snap either
 * linearly or to solids, converting a solid snap back into a track value. BlendHandle groups blend
 * points that share an exact location into collision groups, kept in a list plus a point-to-group
 * dictionary and rebuilt after every change. Hit tests (GetFirstHit, OnMouseDown) must set
 * selectedPoint and selectedSection before MouseMoved can drag; EndDrag may then rotate the
 * section's point order. The active index, prehighlight and projected point are static, so all
 * BlendHandle instances share them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {

    // Fillet pull point handle
    internal class PullFilletPointHandle : TrackTransformHandle {
        /// <summary>
        /// Render draws nothing beyond the distance label when this face is null or already
        /// deleted.
        /// </summary>
        private readonly INominalFace filletFace;
        private readonly bool end;
        /// <summary>
        /// Only stored here; it is set by the constructor and the Proportion property and is not
        /// read by the handle's own logic.
        /// </summary>
        private double proportion = 0;
        /// <summary>
        /// Reference radius for DragValue, CalcRadius and Snap; zero makes DragValue return the raw
        /// base drag.
        /// </summary>
        private double radius = 0;

        /// <summary>
        /// Companion handle whose dragging state and IsEnd flag decide whether Render draws this
        /// handle's arrow.
        /// </summary>
        private MoveFilletPointHandle moveHandle = null;

        // The handle pulls the fillet point along the outward normal there; the move handle is its
        // companion that slides the point along the fillet.
        public PullFilletPointHandle(IInteractionWindow window, INominalFace filletFace, Point3D location, double proportion,
            Direction normal, bool end, MoveFilletPointHandle moveHandle)
            : base(window, location) {
            this.filletFace = filletFace;
            this.proportion = proportion;
            this.end = end;
            this.moveHandle = moveHandle;
            // The track is the infinite line through the start location along the given normal, so
            // drag values are positions along that normal.
            SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(location, normal)));
        }

        protected override bool UnlockOnControlKey {
            get {
                return false;
            }
        }

        public bool IsEnd { get { return end; } }
        public double Proportion {
            get { return this.proportion; }
            set { this.proportion = value; }
        }
        public double Radius {
            get { return this.radius; }
            set { this.radius = value; }
        }

        /// <summary>
        /// Reports the drag as its distance from the stored radius. For example, radius 5 and a
        /// base drag of 2 give |5 - 2| = 3, and a base drag of 7 gives 2.
        /// </summary>
        public override double DragValue {
	        get {
		        double d = base.DragValue;
		        if( this.radius == 0.0 ) return d;
		        return Math.Abs(this.radius - d);
	        }
        }

        /// <summary>
        /// While the handle is selected, the current Transformation is applied to both location and
        /// direction, so the arrow follows the drag; otherwise the identity leaves it at rest. The
        /// arrow length comes from the pixel size, so it keeps a steady on-screen size.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius) {
            Matrix transformToWorld = Matrix.Identity;
            if (IsHandleSelected)
                transformToWorld = Transformation;
            Point3D start = transformToWorld * Location;
            Direction dir = transformToWorld * Direction;
            double length = PullToolHelper.GetLineLength(render, pixelSize);
            hitRadius = null;
            // A zero-length arrow, whether from a zero length or a degenerate direction, falls
            // back to a single-point curve so callers still get a non-null chain.
            if (!(dir * length).IsLength(0.0)) {
                ITrimmedCurve retVal = new LineSegment(start, start + dir * length);
                return retVal;
            }
            else
                return TrimmedCurve.Create(new PointGeometryCurve(start));
        }

        //Render the pull point handle graphic
        public override bool Render(IGraphics render, double pixelSize, bool highLight) {
            if (IsDragging)
                render.DrawSnapManager();

            // The distance label is drawn before the face check below, so it can still appear
            // after the fillet face is gone.
            if (IsDragging || IsHandleSelected) {
                SnapAnnotation.RenderDistance(render, Units, DragValue, Location);
            }

            if (Track == null || filletFace == null || filletFace.IsDeleted) {
                return false;
            }

            Color drawColor = PullToolHelper.GetHandleColor(IsHandleSelected, highLight);
            // The pixel size passed in is replaced by the one at the transformed location, so the
            // arrow is sized for where it is actually drawn.
            pixelSize = render.GetPixelSize(Transformation * Location);
            double length = PullToolHelper.GetLineLength(render, pixelSize);
            double? ignored;
            ITrimmedCurve chain = GetLineChain(render, pixelSize, 1, out ignored);
            if (chain == null) {
                return false;
            }

            // Selected handles show the move cursor hint on their arrow.
            CursorHintFlags hint = CursorHintFlags.None;
            if (IsHandleSelected)
                hint = CursorHintFlags.Move;

            // Draw move handle arrow
            if ( moveHandle != null ) {
                if ( !moveHandle.IsDragging ) {
                    PullToolHelper.DrawArrow(render, chain.StartPoint, chain.EndPoint, Direction, length, drawColor, hint, IsEffectivelyLocked);
                }
                else if ( moveHandle.IsEnd ) {  // Draw move handle arrow if we are dragging this end
                    PullToolHelper.DrawArrow(render, chain.StartPoint, chain.EndPoint, Direction, length, drawColor, hint, IsEffectivelyLocked);
                }
            }
            else {  // no move handle for this pull point handle
                PullToolHelper.DrawArrow(render, chain.StartPoint, chain.EndPoint, Direction, length, drawColor, hint, IsEffectivelyLocked);
            }
            // The arrow is drawn directly, so returning false keeps the base input-data handle
            // from being drawn too.
            return false; // don't render input data handle, only needed for move handle
        }

        /// <summary>
        /// The dimension text is placed between the untransformed start and the transformed current
        /// location, along the handle direction.
        /// </summary>
        protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text) {
            Point3D startPoint = Location;
            Point3D endPoint = Transformation * Location;

            return LengthDimensionHelper.GetTextBoxLocation(CurrentContext.ActiveGraphics, CurrentContext.Units, startPoint, endPoint, Direction, text, DimensionAppearance.Length);
        }

        // Deprecated event use GoToRelativeValue instead
        // Left here for backwards compat
        public override void GoToValueInDrag(double value) {
            // Forwards to GoToRelativeValue with null as the second argument.
            GoToRelativeValue(value, null);
        }

        public override  void SetLocationFromValue(double value) {
        }

        /// <summary>
        /// With linear snapping on, the base track snap is used. Otherwise the solid snap is given
        /// the radius that the current drag point implies. A hit is then converted back into a
        /// track value: for radius 5 and a snap value of 3, dragValue becomes StartValue + 2.
        /// </summary>
        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue) {
            if (CurrentContext.SnapManager.IsSnapLinearEnabled)
                return base.Snap(cursorRay, ref dragValue);
            else {
                SnapInstance solidSnap = CurrentContext.SnapManager.SnapSolid(cursorRay, CalcRadius(Track.Evaluate(dragValue).Point), SnapIgnoreList);
                if (solidSnap != null) {
                    dragValue = StartValue + (this.radius - solidSnap.SnapValue);
                }
                return solidSnap;
            }
        }

        /// <summary>
        /// Turns a dragged location into a new radius. The move length is signed positive along
        /// Direction, subtracted from the radius, snapped to the unit grid and clamped at zero. For
        /// example, with radius 5, moving 2 along Direction gives 3, moving 2 against it gives 7,
        /// and moving 6 along it gives -1, clamped to 0.
        /// </summary>
        private double CalcRadius(Point3D newLocation) {
            if (newLocation == StartLocation)
                return 0;

            Vector moveVector = newLocation - StartLocation;
            if (moveVector == Vector.Zero)
                return 0;

            double resultsLength = moveVector.Magnitude;
            // A negative dot product means the point moved against Direction, so the length is
            // negated.
            if (Vector.Dot(moveVector.Direction, Direction) < 0)
                resultsLength = -resultsLength;

            double snappedRadius = ToolHelper.Snap(CurrentContext, radius - resultsLength, DimensionValueType.Length);
            return snappedRadius < 0 ? 0 : snappedRadius;
        }

    } // class PullFilletPointHandle

    // Pull point handle for a blend
    internal partial class BlendHandle : BaseBlendHandle, IMouseHandler {
        #region Inner Classes
        private partial class CollisionPoint {
            /// <summary>
            /// The three lists run in parallel: entry i of colliders, indexes and sections
            /// describes the same blend point, its position in its section, and that section.
            /// </summary>
            private readonly IList<BlendPoint> colliders;
            private readonly IList<IUILoftSection> sections;
            private readonly IList<int> indexes;

            // A collision point starts with the one blend point that found the location empty.
            public CollisionPoint(BlendPoint point, int index, IUILoftSection section) {
                colliders = new List<BlendPoint> { point };
                indexes = new List<int> { index };
                sections = new List<IUILoftSection> { section };
            }

            public IList<IUILoftSection> Sections {
                get { return sections; }
            }
            public IList<int> Indexes {
                get { return indexes; }
            }
            public IList<BlendPoint> Colliders {
                get { return colliders; }
            }

            public bool CollidesWith(BlendPoint pt) {
                // Membership is exact equality with the first collider's location, with no
                // tolerance.
                return colliders[0].Point == pt.Point;
            }
        }
        #endregion
        /// <summary>
        /// Maps every blend point to its group. It is cleared and refilled together with
        /// collisionPoints; Add throws if the same BlendPoint object is added twice in one pass.
        /// </summary>
        private readonly IDictionary<BlendPoint, CollisionPoint> collisionDictionary;
        /// <summary>
        /// Static, so shared across every BlendHandle. It is a point index within a section, not a
        /// point, so any group holding that index in any section is drawn active.
        /// </summary>
        private static int activeBlendPointIndex = 0;
        /// <summary>
        /// The existing point a hard point is being dragged onto; EndDrag uses it to rotate the
        /// section's point order.
        /// </summary>
        private BlendPoint hardPointDisplayer = null;
        /// <summary>
        /// Snapped cursor location drawn with the selector sprite; it is cleared whenever the drag
        /// lands on an existing point.
        /// </summary>
        private Point3D? gizmoPoint = null;
        private readonly LoftSet loftSet;
        private bool isDraggingBalls = false;
        private readonly IList<CollisionPoint> collisionPoints;
        private readonly IList<IUILoftSection> loftSections;
        private BlendPoint selectedPoint;
        /// <summary>
        /// Static snapped location drawn with the active sprite while balls are being dragged;
        /// EndDrag clears it.
        /// </summary>
        private static Point3D? projectedPoint = null;

        // The handle works on the sections of the puller's loft set; their points' collisions are
        // found at once, so the first render shows them.
        public BlendHandle(IInteractionWindow window, LoftSet loftSet)
            : base(window) {
            // Collisions are computed here so the first render already has groups to draw and hit
            // test.
            this.loftSet = loftSet;
            loftSections = loftSet.Sections;
            collisionDictionary = new Dictionary<BlendPoint, CollisionPoint>();
            collisionPoints = new List<CollisionPoint>();
            CalculateCollisions();
        }

        private IUILoftSection selectedSection;
        /// <summary>
        /// -1 means nothing is prehighlighted; prehilitedSection pairs with it to identify the
        /// point.
        /// </summary>
        private static int prehilitedBlendPoint = -1;
        private static IUILoftSection prehilitedSection = null;

        // Render Sprite names
        private readonly int INACTIVE_POINT = 0;
        private readonly int ACTIVE_POINT = 1;
        private readonly int SELECTOR_POINT = 2;
        private static readonly string[] spriteNames = new[]{
            "OblaLio.Resources.BallSmallWhite.png",
            "OblaLio.Resources.BallLargeColoredHighlit.png",
            "OblaLio.Resources.BlendControlPointSelected.bmp",
            "OblaLio.Resources.BallLargeDotColoredHighlit.png"
        };

        // If the point is near another point on the same blend, snap to that one
        private static BlendPoint SnapPointToExistingPoints(ILoftSection section, Point3D inputPoint, double currentHitRadius) {
            // The measured value is a plain distance, not a square, and is compared directly with
            // the hit radius. Strict < keeps the earliest point on ties; null means nothing lies
            // within the radius.
            BlendPoint ptRetVal = null;
            double ptWinnerSq = double.MaxValue;

            // test ball against all existing bolls
            foreach (BlendPoint pt in section.Points) {
                double distSq = (pt.Point - inputPoint).Magnitude;
                // capture the closest ball that is within snapping distance
                if (distSq <= currentHitRadius && distSq < ptWinnerSq) {
                    ptWinnerSq = distSq;
                    ptRetVal = pt;
                }
            }
            return ptRetVal;
        }

        // Snapping for moving ball previously on a collision point
        private static BlendPoint SnapSelectedPointToOtherPoints(ILoftSection section, BlendPoint selectedPoint, double hitRadius) {
            BlendPoint ptRetVal = null;
            double ptWinnerSq = double.MaxValue;
            // Points are compared by their IndexOf position, so only the first occurrence of the
            // selected point is excluded.
            int indexOfSelectedPoint = section.Points.IndexOf(selectedPoint);
            foreach (BlendPoint pt in section.Points) {
                if(indexOfSelectedPoint != section.Points.IndexOf(pt)){     //skip selected point, look for others...
                    double distSq = (pt.Point - selectedPoint.Point).Magnitude;
                    // capture the closest ball that is within snapping distance
                    if (distSq <= hitRadius && distSq < ptWinnerSq) {
                        ptWinnerSq = distSq;
                        ptRetVal = pt;
                    }
                }
            }
            return ptRetVal;
        }

        // Add a point to the list and group at a location
        private void AddToCollisionList(BlendPoint inputPoint, int index, IUILoftSection section) {
            // Linear scan: the point joins the first group at its exact location, or else starts a
            // new group. Either way it gets a dictionary entry.
            foreach (CollisionPoint collisionPoint in collisionPoints) {
                if (collisionPoint.CollidesWith(inputPoint)) {
                    collisionPoint.Colliders.Add(inputPoint);
                    collisionPoint.Indexes.Add(index);
                    collisionPoint.Sections.Add(section);
                    collisionDictionary.Add(inputPoint, collisionPoint);
                    return;
                }
            }
            CollisionPoint newpt = new CollisionPoint(inputPoint, index, section);
            collisionDictionary.Add(inputPoint, newpt);
            collisionPoints.Add(newpt);
        }

        // Recalculate collisions
        private void CalculateCollisions() {
            // Reset the collision list and add and hightlight all collisions
            collisionPoints.Clear();
            collisionDictionary.Clear();
            foreach (IUILoftSection section in loftSections) {
                for (int j = 0; j < section.Points.Count; j++) {
                    AddToCollisionList(section.Points[j], j, section);
                }
            }
            // Rotational guides are rebuilt only for lofts that use them. Section points are
            // sorted only when no guide curves exist yet, before the guides and render curves are
            // set from the active PullTool's periodic option.
            if (!loftSet.IgnoreRotationalGuides && !loftSet.IsOfStandaloneCurves) {
                if (loftSet.GuideCurves == null || loftSet.GuideCurves.Count == 0)
                    loftSet.SortSectionPoints();
                loftSet.SetRotationalGuideCurves();
                PullTool tool = ((IHostWindow)Window).ActiveTool as PullTool;
                loftSet.SetRenderCurves(tool.Options.PeriodicBlend);
            }
        }

        /// <summary>
        /// Static accessor for the shared active index; every BlendHandle sees the same value.
        /// </summary>
        public static int ActiveBlendPointIndex {
            get{ return activeBlendPointIndex; }
            set { activeBlendPointIndex = value; }
        }

        private bool IsDraggingBalls {
            set { isDraggingBalls = value; }
        }

        // Prefers existing curve endpoints within certain radius.
        // Otherwise, projects to plane or nearest curve instead.
        private static Point3D SnapRayToTrimmedCurves(ILine ray, double currentHitRadius, ITrimmedCurve[] curves) {
            // Look for nearest projected point
            double[] distance = new double[curves.Length];
            Point3D[] retVal = new Point3D[curves.Length];
            for (int i = 0; i < curves.Length; i++) {
                CurveHelper.SelectClosestSegmentFromPolyline(curves[i].GetPolyline(PolylineAccuracy.Medium), ray, out retVal[i]);
                retVal[i]  = curves[i].ProjectPoint(retVal[i]).Point;   // Need to project the point again to account for superlinear convergence.
                Point3D projectedPoint = ray.ProjectPoint(retVal[i]).Point;
                distance[i] = (retVal[i] - projectedPoint).Magnitude;
            }
            int idx = 0;
            for (int i = 0; i < curves.Length; i++) {
                if (distance[i] <= distance[idx]) {
                    idx = i;
                }
            }
            Point3D intersectionPoint = retVal[idx];
            // Then, compare with nearby endpoints
            List<Point3D> nearbyPoints = new List<Point3D>();
            for (int j = 0; j < curves.Length; j++) {
                if ((intersectionPoint - curves[j].StartPoint).Magnitude <= currentHitRadius) {
                    nearbyPoints.Add(curves[j].StartPoint);
                }
                if ((intersectionPoint - curves[j].EndPoint).Magnitude <= currentHitRadius) {
                    nearbyPoints.Add(curves[j].EndPoint);
                }
            }
            Point3D snapPoint = intersectionPoint;
            double minDistance = double.MaxValue;
            foreach (Point3D pt in nearbyPoints) {
                double dist = (intersectionPoint - pt).Magnitude;
                if (dist < minDistance) {
                    minDistance = dist;
                    snapPoint = pt;
                }
            }
            return snapPoint;
        }

        // Mouse down, so start dragging
        public override void MouseDown(ILine cursorRay) {
            // Only flags dragging; choosing the point happens in GetFirstHit and OnMouseDown.
            IsDraggingBalls = true;
        }
        /// <summary>
        /// Makes the clicked point's index the shared active index and clears any prehighlight.
        /// </summary>
        private void ActivateBlendPoint(ICursorRay cursorRay){
            BlendPoint selBlendPt = null;
            IUILoftSection selBlendSec = null;
            if (IsSelected(cursorRay, ref selBlendPt, ref selBlendSec)){
                activeBlendPointIndex = selBlendSec.Points.IndexOf(selBlendPt);
                prehilitedBlendPoint = -1;
                prehilitedSection = null;
            }
        }

        /// <summary>
        /// Prehighlights the point under the cursor, or clears the prehighlight when nothing is
        /// hit.
        /// </summary>
        private void PrehiliteBlendPoint(ICursorRay cursorRay) {
            BlendPoint selBlendPt = null;
            IUILoftSection selBlendSec = null;
            if (IsSelected(cursorRay, ref selBlendPt, ref selBlendSec)){
                prehilitedBlendPoint = selBlendSec.Points.IndexOf(selBlendPt);
                prehilitedSection = selBlendSec;
            }
            else {
                prehilitedBlendPoint = -1;
                prehilitedSection = null;
            }
        }

        // Dragging while mouse moved, so see if values should change
        public override bool MouseMoved(ILine cursorRay){
            // Returns early when no section was selected by a prior hit test; otherwise
            // selectedPoint is assumed set.
            IsDraggingBalls = true;
            if (selectedSection == null)
                return true;
            double currentHitRadius = CurrentContext.ActiveGraphics.CalculateHitRadius(cursorRay);
            Point3D snapPoint = SnapRayToTrimmedCurves(cursorRay, currentHitRadius, selectedSection.Curves.ToArray());
            gizmoPoint = new Point3D?(snapPoint);
            projectedPoint = new Point3D?(snapPoint);
            ((IHostWindow)Window).ActiveView.UpdateScene();
            // This snap target is found before the selected point moves, so it can be the selected
            // point itself at its old place; that case is ignored below.
            BlendPoint snapTo = SnapPointToExistingPoints(selectedSection, snapPoint, CurrentContext.ActiveGraphics.CalculateHitRadius(cursorRay));
            // Hard points never move during the drag. The handle only records which other point
            // would receive them, and keeps the previous target while the cursor is away from
            // every point.
            if (selectedPoint.Type == BlendPointType.Hard){
                if (snapTo != null){
                    gizmoPoint = null;
                    hardPointDisplayer = null;
                    if (snapTo != selectedPoint){
                        hardPointDisplayer = snapTo;
                    }
                }
            }
            else {
                // Soft points follow the snapped cursor, then jump onto a different nearby point.
                // The second check runs after the move and skips the selected point by index.
                selectedPoint.Point = snapPoint;
                if (snapTo != null){
                    if (snapTo != selectedPoint){
                        gizmoPoint = null;
                        selectedPoint.Point = snapTo.Point;
                    }
                }
                BlendPoint moveTo = SnapSelectedPointToOtherPoints(selectedSection, selectedPoint, currentHitRadius);
                if (moveTo != null){
                    selectedPoint.Point = moveTo.Point;
                }
            }
            // Rebuilding after each move lets a point that now shares a location join that
            // location's group for drawing and hit testing.
            CalculateCollisions();
            return true;
        }

        // Sectioned so we can rotate a list left or right until it is the same as the target by wrapping around.
        private static void RotateListLeft(IList<BlendPoint> pointList, BlendPoint targetPoint, BlendPoint sourcePoint) {
            // Rotates left until targetPoint sits at sourcePoint's former index. It returns early
            // when the source is found but the target is absent. Example: [A,B,C,D] with source B
            // (index 1) and target D becomes [B,C,D,A], then [C,D,A,B].
            int index = pointList.IndexOf(sourcePoint);
            if (index != -1 && !pointList.Contains(targetPoint))
                return;
            while (pointList.IndexOf(targetPoint) != index) {
                BlendPoint firstPoint = pointList[0];
                pointList.RemoveAt(0);
                pointList.Add(firstPoint);
            }
        }

        // Rotate the blend until the point you dropped is in the place where you were
        private static void Remap(IUILoftSection section, BlendPoint targetPoint, BlendPoint sourcePoint) {
            RotateListLeft(section.Points, targetPoint, sourcePoint);
            // The section frame is rebuilt after its point order changes.
            section.CreateTransformToFrame();
        }

        // Finished dragging, so reset points 
        public override void EndDrag(ILine cursorRay){
            IsDraggingBalls = false;
            projectedPoint = null;
            // A hard point dropped onto another point re-orders the section instead of moving. The
            // groups are then rebuilt and the preview body and scene refreshed.
            if (hardPointDisplayer != null) {
                if (selectedPoint.Type == BlendPointType.Hard)
                    Remap(selectedSection, hardPointDisplayer, selectedPoint);
            }
            CalculateCollisions();
            gizmoPoint = null;
            UpdatePreviewBody();
            ((IHostWindow)Window).ActiveView.UpdateScene();
        }

        public override bool AbortMouseOperation() {
            // Stops the drag flag without restoring any point moved so far.
            IsDraggingBalls = false;
            return false;
        }
        
        private bool RenderSprites(IGraphics view, double pixelSize, bool highLight) {
            int spriteNameUsed = 0;
            int sectionCount = loftSections.Count;
            PullTool tool = ((IHostWindow)Window).ActiveTool as PullTool;
            List<Point3D[]> lineArray = new List<Point3D[]>();
            if (tool != null) {
                // Straight lines join same-index points of neighbouring sections, unless the loft
                // is rotational with three or more sections; Render draws guide curves in that
                // case. Example: sections with 4 and 3 points get 3 lines.
                if (sectionCount < 3 || !tool.Options.RotationalBlend) {
                    for (int k = 0; k < sectionCount - 1; k++) {
                        int pointCount = loftSections[k].Points.Count;
                        for (int l = 0; l < pointCount; l++) {
                            if (l < (loftSections[k + 1]).Points.Count) {
                                Point3D[] clusterLines = new Point3D[2];
                                clusterLines[0] = (loftSections[k]).Points[l].Point;
                                clusterLines[1] = (loftSections[k + 1]).Points[l].Point;
                                lineArray.Add(clusterLines);
                            }
                        }
                    }
                    // A periodic blend also joins the last section back to the first.
                    if (tool.Options.PeriodicBlend) {
                        int beginCount = loftSections[sectionCount - 1].Points.Count;
                        for (int l = 0; l < beginCount; l++) {
                            if (l < (loftSections[0]).Points.Count) {
                                Point3D[] beginLines = new Point3D[2];
                                beginLines[0] = (loftSections[sectionCount - 1]).Points[l].Point;
                                beginLines[1] = (loftSections[0]).Points[l].Point;
                                lineArray.Add(beginLines);
                            }
                        }
                    }
                }
            }
            Point3D[] curvePoints;
            // When the curve loft builds a curve instead of a body, the section lines are replaced
            // by that curve's points.
            if (loftSet is LoftSetForCurves && new LoftCommand(((IHasRootContext)Window).RootContext, loftSet).BuildCurveInsteadOfBody(GetActiveContext<IDesignContext>(), true, out curvePoints)) {
                lineArray.Clear(); // Remove loft skin
                lineArray.Add(curvePoints); // Draw loft curve in placeholder
            }
            if (lineArray.Count > 0)
                view.DrawLines(lineArray, LineAppearance.SketchSweepArcTrack);
            if (isDraggingBalls && projectedPoint.HasValue) {
                SnapAnnotation.RenderSprite(view, spriteNames[ACTIVE_POINT], projectedPoint.Value);
            }
            
            // test ball against all existing balls: render first
            foreach (var point in collisionPoints) {
                Point3D pt = point.Colliders[0].Point;
                // deal with how to render it - important or not?
                if (point.Indexes.Contains(activeBlendPointIndex)) {
                    spriteNameUsed = ACTIVE_POINT;
                } else {
                    spriteNameUsed = INACTIVE_POINT;
                }
                SnapAnnotation.RenderSprite(view, spriteNames[spriteNameUsed], pt);
                // For groups with more than one point, an extra inactive sprite is drawn at the
                // screen-to-model round trip of the same location.
                if (point.Colliders.Count > 1) {
                    Point3D screenPoint = view.GetScreenPoint(pt);
                    Point3D nonOverlapPoint = view.GetModelPoint(screenPoint.X, screenPoint.Y);
                    SnapAnnotation.RenderSprite(view, spriteNames[INACTIVE_POINT], nonOverlapPoint);
                }
        
            }
            // then when we're dragging around, render the gizmo on top
            if (gizmoPoint.HasValue) {
                SnapAnnotation.RenderSprite(view, spriteNames[SELECTOR_POINT], gizmoPoint.Value);
            }
            // The static prehighlight may belong to another handle, so it is drawn only when its
            // section is one of this handle's sections.
            if(prehilitedBlendPoint > -1){
                //have to find out if this pt is part of the section
                //being edited. If it isn't (its part of a different PullTool)
                //don't show the prehilite dot
                foreach(IUILoftSection section in loftSections){
                    if (prehilitedSection == section) {
                        SnapAnnotation.RenderSprite(view, spriteNames[ACTIVE_POINT], section.Points[prehilitedBlendPoint].Point);
                        break;
                    }
                }
               
            }
            return true;
        }

        // Render handles
        public override bool Render(IGraphics render, double pixelSize, bool highLight){
            // Sprites and section lines come first; in rotational mode with more than two sections
            // the guide curves are drawn over them.
            RenderSprites(render, pixelSize, highLight);
            int sectionCount = loftSections.Count;
            PullTool tool = ((IHostWindow)Window).ActiveTool as PullTool;
            if (tool != null) {
                if (sectionCount > 2 && tool.Options.RotationalBlend) {
                    // Render loft from calculated body
                    for (int j = 0; loftSet.RenderGuides != null && j < loftSet.RenderGuides.Count; j++) {
                        Pair<ITrimmedCurve, int> curveIndexPair = loftSet.RenderGuides[j];
                        render.DrawLine(curveIndexPair.First.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), LineAppearance.SketchSweepArcTrack);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the first group whose location the ray selects within 1.4. In that group the first
        /// soft point wins, or else the last collider. A miss leaves both ref arguments unchanged,
        /// so a previous selection persists.
        /// </summary>
        private bool IsSelected(ICursorRay cursorRay, ref BlendPoint selBlendPt, ref IUILoftSection selBlendSec) {
            // test ball against all existing balls.
            bool ret = false;
            foreach (CollisionPoint point in collisionPoints) {
                if (CursorRay.IsSelectSpecialPoint(cursorRay, point.Colliders[0].Point, 1.4)) {
                    ret = true;
                    for (int j = 0; j < point.Colliders.Count; j++){
                        selBlendPt = point.Colliders[j];
                        selBlendSec = point.Sections[j];
                        if (selBlendPt.Type == BlendPointType.Soft)
                            break;
                    }
                    break;
                }
            }
            return ret;
        }
        // Hit testing for selection
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) {
            
            // The prehighlight is refreshed on every hit test, even when nothing is hit.
            PrehiliteBlendPoint(cursorRay);
            // If a handle was hit, return it
            if (IsSelected(cursorRay, ref selectedPoint, ref selectedSection))
                return new SelectionHit(this, selectedPoint.Point, cursorRay.Ray.ProjectPoint(selectedPoint.Point).Param);
            return SelectionHit.Empty;
        }
        #region IMouseHandler Members

        public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay) {
            // A left click sets the shared active index, selects the point and section for
            // dragging, and redraws the scene.
            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left) {
                ActivateBlendPoint(cursorRay);
                IsSelected(cursorRay, ref selectedPoint, ref selectedSection);
                ((IHostWindow)Window).ActiveView.UpdateScene();
            }
        }

        public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay){ }

        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay){ }

        /// <summary>
        /// Returning false means selection is not updated before these mouse handlers run.
        /// </summary>
        public bool UpdateSelectionFirst {
            get { return false; }
        }

        #endregion

        #region implemented abstract methods
        /// <summary>
        /// The handle contributes no preview bodies of its own.
        /// </summary>
        protected override IDictionary<ISolidBody, BodyDisplay> CreatePreviewBodies() {
            return EmptyDictionary<ISolidBody, BodyDisplay>.Default;
        }
        #endregion

    } // class BlendHandle
} // namespace OblaLio.UserInterface
