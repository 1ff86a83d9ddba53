/*
 * Drives a handle that grows a new fillet on a sharp edge, at a picked edge point or at the edge
 * midpoint. The constructor aims the track along the sum of the edge's face normals, and
 * CalcDragValue turns the handle's displacement into a radius change at one third of the drag
 * distance. The radius grows as the handle moves against the track and never goes below zero. Snap
 * runs the inverse mapping to turn a snapped radius back into a track value, Value and
 * GoToValueInDrag convert between absolute radius and that relative value, and GetLineChain and
 * Render draw an arrow that follows the scaled displacement.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class PullVertexFilletHandle : TrackTransformHandle
    {
        /// <summary>
        /// The pulled edge's starting fillet value.
        /// </summary>
        private readonly double startRadius;
        /// <summary>
        /// concave flips the track and the point arrow; isPoint chooses between the edge-midpoint
        /// double arrow and the single point arrow.
        /// </summary>
        private readonly bool concave;
        private readonly bool isPoint;
        private readonly INominalEdge nomEdge;
        private readonly INominalBody nomBody;
        private readonly IEdgePoint edgePoint;

        /// <summary>
        /// A new fillet on a sharp edge (start radius zero), at the edge point when one is given,
        /// else at the edge's midpoint. The track bisects the edge's faces: it runs along the sum
        /// of their normals at the handle (out of the material), reversed on a concave edge, so a
        /// drag against it grows the radius.
        /// </summary>
        public PullVertexFilletHandle(IInteractionWindow window, INominalEdge nomEdge, IEdgePoint edgePoint)
            : base(window, edgePoint != null ? edgePoint.Point : nomEdge.ModelerEdge.MidPoint)
        {
            this.nomEdge = nomEdge;
            this.edgePoint = edgePoint;
            nomBody = nomEdge.Parent;
            isPoint = edgePoint != null;
            concave = nomEdge.ModelerEdge.IsConcave;
            startRadius = 0.0;
            // Unit normals of each face at the handle location are summed. If the sum has zero
            // length, as with opposing normals or no faces, no track is set, and GetLineChain and
            // Render then fall back or stop early.
            Vector normals = Vector.Zero;
            foreach (INominalFace face in nomEdge.Faces)
                normals += Modeler.FaceGeometry.Normal(face.ModelerFace, Location).UnitVector;
            Direction direction = concave ? -normals.Direction : normals.Direction;
            if (!direction.IsZero)
                SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(Location, direction)));
        }

        /// <summary>
        /// The edge's starting fillet value.
        /// </summary>
        public double StartRadius
        {
            get { return startRadius; }
        }

        public override double DragValue
        {
            get
            {
                // With a copy-offset fillet puller the raw track value is used; otherwise the
                // value comes from DragLocation through the one-third scaling, signing and zero
                // clamp of CalcDragValue.
                if (Window.ActiveTool is PullTool activeTool)
                {
                    if (activeTool.ActivePuller is FilletPuller pul && pul.IsCopyOffset)
                        return base.DragValue;
                }

                return CalcDragValue(DragLocation);                
            }
        }

        /// <summary>
        /// Returns the scaled translation.
        /// It is equal to the translation vector divided by three.
        /// </summary>
        /// <param name="newLocation">the new location of the handle</param>
        private Vector GetScaledTranslation(Point3D newLocation)
        {
            // Example: a handle moved 0.03 m from its start gives a vector of 0.01 m in the same
            // direction.
            Vector result = newLocation - StartLocation;
            result = result.Direction * (result.Magnitude / 3);

            return result;
        }

        /// <summary>
        /// Calculates the current radius.
        /// </summary>
        private double CalcRadius(Point3D newLocation)
        {
            // Absolute radius: the relative drag value plus the starting radius, which the
            // constructor sets to 0.
            return CalcDragValue(newLocation) + startRadius;
        }

        /// <summary>
        /// Calculates the relative drag value.
        /// </summary>
        private double CalcDragValue(Point3D newLocation)
        {
            if (newLocation == StartLocation)
                return 0.0;

            Vector translation = GetScaledTranslation(newLocation);
            // Guards against taking the direction of a zero vector when the scaled move vanishes.
            if (translation == Vector.Zero)
                return 0.0;
            double length = translation.Magnitude;
            // Moving along the track makes length positive, and since the candidate radius is
            // startRadius minus length, that shrinks the radius; moving against the track grows
            // it.
            if (Vector.Dot(translation.Direction, Direction) < 0)
                length = -length;

            // Example with startRadius 0: moving 0.03 m against the track gives length -0.01, a
            // candidate radius of 0.01 passed through ToolHelper.Snap, and a return of that
            // radius. Moving 0.03 m along the track gives a candidate of -0.01, which is negative,
            // so -startRadius is returned and the radius stays at zero.
            length = ToolHelper.Snap(CurrentContext, startRadius - length, DimensionValueType.Length);
            if (length < 0)
                return -startRadius;

            return length - startRadius;
        }

        /// <summary>
        /// the active pull tool
        /// </summary>
        public PullTool ActivePullTool
        {
            get
            {
                return Window.ActiveTool as PullTool;
            }
        }

        /// <summary>
        /// the active fillet puller
        /// </summary>
        public FilletPuller ActiveFilletPuller
        {
            get
            {
                PullTool activeTool = ActivePullTool;
                if (activeTool == null)
                    return null;
                return activeTool.ActivePuller as FilletPuller;
            }
        }

        /// <summary>
        /// Update the snap manager.
        /// </summary>
        /// <param name="cursorRay">the ray generated by a mouse click in screen space.</param>
        /// <param name="dragValue">point along the track, in meters</param>
        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            SnapInstance instance = null;
            if (!CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                // The snap manager's reference object is saved here and put back after SnapSolid,
                // so whatever that call leaves there does not carry over.
                IEvaluation persistentRefObj = CurrentContext.SnapManager.ReferenceObject;
                // SnapSolid is given the radius the handle would have at the track point for
                // dragValue.
                instance = CurrentContext.SnapManager.SnapSolid(cursorRay,
                    CalcRadius(Track.Evaluate(dragValue).Point), SnapIgnoreList);

                CurrentContext.SnapManager.ReferenceObject = persistentRefObj;

                if (instance != null)
                {
                    // A projected-constraint snap is rejected, and returning null leaves dragValue
                    // as it was.
                    if (instance is SnapInstanceWithSnapType sit &&
                        sit.SnapType == SnapType.ProjectedConstraint)
                        return null;

                    double snapRadius = instance.SnapValue;
                    // Inverts CalcDragValue: the radius change is negated and tripled to undo the
                    // one-third scaling. Example with startRadius 0 and a snapped radius of 0.005:
                    // dragValue becomes StartValue - 0.015, placing the handle 0.015 m against the
                    // track, which CalcDragValue maps back to 0.005.
                    dragValue = StartValue + ( startRadius - snapRadius ) * 3;
                }
            }
            return instance;
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // A null track means the constructor found no usable direction, so the base chain is
            // used.
            if (Track == null)
                return base.GetLineChain(render, pixelSize, scale, out hitRadius);

            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);

            // The arrow sits at one third of the drag displacement, the same scaled translation
            // that sets the radius, so it moves at the radius's rate rather than the cursor's.
            Point3D startLocation = Matrix.CreateTranslation(GetScaledTranslation(DragLocation)) * Location;

            Vector vector = lineLength * Direction;
            hitRadius = null;
            if( isPoint == false )
                return PullToolHelper.GetArrowLine(render,
                                                   true,
                                                   startLocation,
                                                   Direction);
            else
            {
                // For an edge point the arrow is one segment of screen-based length: on a concave
                // edge it runs from the handle against the track, on a convex one it starts
                // lineLength along the track and ends at the handle. A zero-length vector becomes
                // a point curve instead.
                if (concave)
                {
                    vector = lineLength * -Direction;
                    if (vector.IsLength(0))
                        return TrimmedCurve.Create(new PointGeometryCurve(startLocation));
                    return new LineSegment(startLocation, startLocation + vector);
                }
                else
                {
                    if (vector.IsLength(0))
                        return TrimmedCurve.Create(new PointGeometryCurve(startLocation));
                    return new LineSegment(startLocation + vector, startLocation);
                }
            }

        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (IsDragging)
            {
                // The snap manager is drawn on every drag, with no snapped check, and the distance
                // annotation is skipped for chamfers.
                render.DrawSnapManager();
                FilletPuller activePuller = ActiveFilletPuller;
                if (activePuller == null || !activePuller.IsChamfer)
                {
                    double distance = DragValue;
                    SnapAnnotation.RenderDistance(render,
                        Units,
                        distance,
                        Location);
                }
            }

            // Without a track the arrow is not drawn, though the drag annotations above still are.
            if (Track == null)
                return false;

            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);

            // The dragging colour is always requested, whether or not the handle is being dragged.
            Color color = PullToolHelper.GetHandleColor(true, highLight);

            if (isPoint == false)
            {
                Point3D edgeMidpoint = Point3D.UnDefined;
                // Once the edge is deleted, the first non-null, non-deleted survivor supplies the
                // midpoint; with none, the arrow is not drawn.
                if( nomEdge.IsDeleted )
                {
                    bool found = false;
                    foreach (INominalEdge tempEdge in nomEdge.Survivors)
                    {
                        if ((tempEdge != null) && (!tempEdge.IsDeleted))
                        {
                            edgeMidpoint = tempEdge.ModelerEdge.MidPoint;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        return false;
                }
                else
                    edgeMidpoint = nomEdge.ModelerEdge.MidPoint;

                // A selected handle shows the copy hint while Ctrl is held and the move hint
                // otherwise; an unselected one shows none.
                CursorHintFlags hint = 0;
                    if (IsHandleSelected)
                        hint = ModifierKeyHelper.IsPressed(Keys.Control) ?
                            CursorHintFlags.CopyAll:
                            CursorHintFlags.MoveAll;

                PullToolHelper.DrawDoubleArrow(render, Window, edgeMidpoint, Direction, color, hint, IsEffectivelyLocked);
            }
            else
            {
                double? hit;
                Point3D start, end;
                // The point arrow reuses the hit-test chain, so drawing and hit testing share the
                // same endpoints.
                ITrimmedCurve line = GetLineChain(render, pixelSize, 1.0, out hit);
                start = line.StartPoint;
                end = line.EndPoint;

                CursorHintFlags hint = 0;
                if (IsHandleSelected)
                    hint = CursorHintFlags.MoveAll;

                PullToolHelper.DrawArrow(render, start, end, Direction,
                                         lineLength, color, hint, IsEffectivelyLocked);
            }
            return false;
        }

        protected override Rectangle GetTextRectangle( IGraphics renderer,
                                                       Matrix transformToWindow,
                                                       string text)
        {
            Point3D start = Location;
            Point3D end = Transformation * start;

            return LengthDimensionHelper.GetTextBoxLocation(
                CurrentContext.ActiveGraphics,
                CurrentContext.Units, start, end, Direction, text, DimensionAppearance.Length);
        }

        /// <summary>
        /// Gets the value of this puller.
        /// </summary>
        protected override double Value
        {
            get
            {
                // Adding startRadius makes the reported value the absolute radius rather than the
                // relative drag.
                return base.Value + startRadius;
            }
        }

        public override void GoToValueInDrag(double value)
        {
            // The entered value is an absolute radius; subtracting startRadius gives the relative
            // value the track works in.
            double radiusDistance = value - startRadius;
            GoToRelativeValue(radiusDistance);
        }

        public override void SetLocationFromValue(double value)
        {
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // && binds tighter than ||, so primaryView only gates the second version check.
            return base.SuppressHandleSelection(primaryView) ||
                LegacyBehavior.IsLegacy(1.18) ||
                LegacyBehavior.IsCurrent(1.185) && primaryView;
        }
    }
}
