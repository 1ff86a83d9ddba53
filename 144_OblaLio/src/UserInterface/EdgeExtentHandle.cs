/*
 * Provides a drag handle at one end of an edge that slides along a track and can also be placed by
 * typing a distance. Dragging (MouseMoved) and typed values (SetLocationFromValue,
 * GoToValueInDrag) both update DragLocation, set the modified flag and call ShowDimension, which
 * adds a nested dimension the first time. That dimension measures from the edge's matching end
 * point to the live drag position. When a value is entered in it, its SetValue event calls
 * DimensionChanged, which reuses SetLocationFromValue and then redraws and raises
 * mouse-operation-completed. DragLocation holds the live position; Location is copied from it on
 * EndDrag and on typed values.
 */
using System;
using System.Drawing;
using Point = System.Windows.Point;

namespace OblaLio.UserInterface
{
    internal partial class EdgeExtentHandle : TrackTransformHandle
    {
        public enum HandleType
        {
            Start, End
        }

        public INominalEdge SelectEdge { get { return this.nomEdge; } }

        /// <summary>
        /// The edge being extended: its modeler edge supplies the fixed start or end point, and its
        /// trimmed curve supplies the curve the handle is projected onto.
        /// </summary>
        private readonly INominalEdge nomEdge;
        /// <summary>
        /// When false, SuppressHandleSelection returns true, so the handle cannot be selected in
        /// any view.
        /// </summary>
        private readonly bool selectable;
        private readonly bool isStart;
        /// <summary>
        /// Set by every drag move, typed value and dimension change; nothing in this class clears
        /// it again.
        /// </summary>
        private bool modified;

        public EdgeExtentHandle(IInteractionWindow window, INominalEdge nomEdge, Geometry.Point3D location, HandleType handleType, bool selectable)
            : base(window, location)
        {
            this.nomEdge = nomEdge;
            this.isStart = handleType == HandleType.Start;
            this.selectable = selectable;
        }

        public bool Modified { get { return this.modified; } }

        public bool IsStart { get { return this.isStart; } }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Skips the base setter when the state would not change.
                if (value == this.IsEnabled) return;
                base.IsEnabled = value;
            }
        }

        public override bool IsAnchorHandle { get { return true; } }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !this.selectable;
        }

        /// <summary>
        /// Places the handle value units from a reference point, which is the edge's start or end
        /// point, or the BasePoint of the last EdgeExtentDimension child if one exists. The
        /// reference and the current drag location are both turned into track parameters. If the
        /// drag lies at a lower parameter, the direction is reversed, so the handle stays on its
        /// current side. Example: reference param 2, drag param 1 gives -Direction, so value 3 goes
        /// 3 units along -Direction before projection.
        /// </summary>
        public override void SetLocationFromValue(double value)
        {
            Geometry.Point3D end = this.isStart ? this.nomEdge.ModelerEdge.StartPoint : this.nomEdge.ModelerEdge.EndPoint;
            EdgeExtentDimension dim = null;
            foreach (UIObject uiObj in this.UIObjects)
            {
                if (uiObj is EdgeExtentDimension)
                    dim = uiObj as EdgeExtentDimension;
            }
            if (dim != null)
                end = dim.BasePoint;

            double startDist = this.ProjectOnTrack(end);
            double endDist = this.ProjectOnTrack(this.DragLocation);

            Geometry.Direction dir = this.Direction;

            if (endDist < startDist)
                dir = -dir;

            Geometry.Point3D newLoc = end + dir * value;
            // The straight-line result is projected onto the edge's curve so the handle stays on
            // the edge geometry, and Location is kept in step with it.
            this.DragLocation = this.nomEdge.TrimmedCurve.Curve.ProjectPoint(newLoc).Point;
            this.Location = this.DragLocation;
            ShowDimension();
            this.modified = true;
        }

        protected virtual void DimensionChanged(object sender, ValueChangedEventArgs<double> e)
        {
            this.SetLocationFromValue(e.NewValue);

            // Redrawing and raising the completed event make a typed value end like a finished
            // drag.
            this.modified = true;

            this.Window.UpdateScenes();
            this.OnMouseOperationCompleted(new System.EventArgs());
        }

        public override bool TryGetParamOnTrack(Geometry.ILine ray, out double param)
        {
            if (base.TryGetParamOnTrack(ray, out param))
                return true;

            // When the base cannot find a parameter, TryGetHelper.Failed fills param and gives the
            // false result.
            return TryGetHelper.Failed(out param);
        }

        public override double ProjectOnTrack(Geometry.Point3D point)
        {
            // Returns a curve parameter rather than a distance; SetLocationFromValue compares two
            // of these to choose the direction sign.
            return this.Track.Curve.ProjectPoint(point).Param;
        }

        public override bool MouseMoved(Geometry.ILine cursorRay)
        {
            // The base call moves DragLocation; the scenes are then redrawn so the new position
            // shows during the drag.
            base.MouseMoved(cursorRay);

            Window.UpdateScenes();

            this.modified = true;

            ShowDimension();

            return true;
        }

        private void ShowDimension()
        {
            // add or recreate the dimension only if one doesn't already exist
            if (this.UIObjects.Count == 0)
            {
                Add(new EdgeExtentDimension(this, this.isStart));
                RootUIObject.AdvanceFocus();
            }
        }

        public override void EndDrag(Geometry.ILine cursorRay)
        {
            // Commits the live drag position before the base finishes the drag.
            this.Location = this.DragLocation;
            base.EndDrag(cursorRay);
        }

        public override void GoToValueInDrag(double value)
        {
            this.SetLocationFromValue(value);
        }

        protected override Geometry.ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            // Hit testing uses a single point at the drag location, with no explicit hit radius.
            hitRadius = null;
            return Geometry.TrimmedCurve.Create(new Geometry.PointGeometryCurve(this.DragLocation));
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = ToolHelper.GetHandleColor(Color.Yellow, this.IsSelected, highLight);
            // The radius scales with pixelSize, so the sphere keeps about the same on-screen size
            // at any zoom.
            render.DrawSphere(this.DragLocation, pixelSize * 5, color, DepthBuffer.GreaterOrEqual, false, false, false);
            return true;
        }

        private bool IsSelected
        {
            get
            {
                // The handle counts as selected only when the active tool is a Tool whose focused
                // handle is this instance.
                Tool tool = this.Window.ActiveTool as Tool;
                if (tool == null)
                    return false;
                return tool.FocusedHandle == this;
            }
        }

        private partial class EdgeExtentDimension : UIDimension
        {
            /// <summary>
            /// Measures from the edge's end on the handle's side to the handle; a value typed in
            /// moves the handle (DimensionChanged).
            /// </summary>
            public EdgeExtentDimension(EdgeExtentHandle parent, bool isStart)
                : base(parent, new ShortestDistanceUIDimensionGeometry(isStart ? parent.SelectEdge.ModelerEdge.StartPoint : parent.SelectEdge.ModelerEdge.EndPoint))
            {
                // This subscription is removed again in Dispose.
                this.SetValue += parent.DimensionChanged;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Unsubscribes so that a disposed dimension can no longer move the handle.
                    this.SetValue -= this.Parent.DimensionChanged;
                }
                base.Dispose(disposing);
            }

            public new EdgeExtentHandle Parent
            {
                get { return (EdgeExtentHandle)base.Parent; }
            }

            public override Geometry.Point3D TargetPoint
            {
                get
                {
                    // Copies the handle's drag location into the base target whenever it differs,
                    // so the dimension always measures to the live position.
                    if (this.Parent.DragLocation != base.TargetPoint)
                        base.TargetPoint = this.Parent.DragLocation;
                    return this.Parent.DragLocation;
                }
            }
        }
    }
}
