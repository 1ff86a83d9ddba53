/*
 * Keeps the pivot point of a move/resize box, which the resize and rotate handles and the scale
 * dimension read through the parent's AnchorHandle. While no point is stored, or while the
 * parent's ReorientBox flag is set, Location reports the box center instead. Dragging snaps the
 * point to sketch geometry and stores it through UIStateChangeHelper so the change can be undone,
 * and the final drag call completes the current command. UpdateLocationWhenMovingObjects maps a
 * stored point through a matrix and records the before and after AnchorPosition snapshots as one
 * undo action.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class MoveResizeBoxAnchorHandle : MoveResizeBoxHandle, IUndoableState<MoveResizeBoxAnchorHandle.AnchorPosition>, ICustomCursor
    {
        #region IUndoableState implementation

        /// <summary>
        /// Snapshot of the handle's stored point used as undo/redo state; a null Location means no
        /// point was set, so restoring it returns the handle to following the box center.
        /// </summary>
        public struct AnchorPosition : IUIState
        {
            private readonly Point3D? location;

            public AnchorPosition(Point3D? location)
            {
                this.location = location;
            }

            public string Name
            {
                get
                {
                    return Resources.AdjustScaleBox;
                }
            }

            public Point3D? Location
            {
                get
                {
                    return this.location;
                }
            }
        }

        public AnchorPosition GetState()
        {
            return new AnchorPosition(this.location);
        }

        /// <summary>
        /// Writes the field directly rather than through UIStateChangeHelper, so restoring a
        /// snapshot does not itself add an undo action.
        /// </summary>
        public void RestoreState(AnchorPosition state)
        {
            this.location = state.Location;
        }
        #endregion

        #region Transform Undo helper

        public void UpdateLocationWhenMovingObjects(Matrix transform)
        {
            // With no stored point there is nothing to map, and no undo action is added.
            if (!location.HasValue)
            {
                return;
            }

            // Snapshots are taken on both sides of the change so the recorded undo action can swap
            // between them.
            AnchorPosition oldState = GetState();
            location = transform * location.Value;
            AnchorPosition newState = GetState();

            UIStateChangeHelper.AddUIStateUndoAction(this, oldState, newState);
        }
        #endregion

        #region Members

        private Point3D? location;
        #endregion

        #region ctor and dtor

        public MoveResizeBoxAnchorHandle(MoveResizeBox box) : base(box)
        { }
        #endregion

        #region Properties

        public override Point3D Location
        {
            get
            {
                for (; ; )
                {
                    // ReorientBox takes precedence over a stored point, so the box center is
                    // reported even when a point exists.
                    if (!this.location.HasValue || this.Parent.ReorientBox)
                    {
                        return this.Parent.Box.Center;
                    }
                    return this.location.Value;
                }
            }
        }

        public bool HasSetLocation
        {
            get { return this.location.HasValue; }
        }

        public Cursor Cursor
        {
            get
            {
                return Cursors.Hand;
            }
        }

        #endregion

        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            // When nothing snaps, the raw drag point is kept.
            Point3D? dragSketch = CurrentContext.SnapManager.SnapSketch(dragPoint, null, null, null);
            if (dragSketch.HasValue)
            {
                dragPoint = dragSketch.Value;
            }

            // The lambda captures dragPoint after snapping, so the snapped point is what gets
            // stored and undone.
            UIStateChangeHelper.ApplyUIStateUndoAction(this, () => { this.location = dragPoint; });
            if (complete)
            {
                // Only the last call of a drag has complete set, so the command is completed once
                // per drag.
                Session.Current.CompleteCommand(false, false);
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            for (;;)
            {
                // Starts from blue in HLS form and overrides only the hue, keeping blue's
                // lightness and saturation.
                ColorHls color = (ColorHls)Color.Blue;
                color.Hue = 120;
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.NoteEditCorner.bmp", this.Location, Vector.Zero, (Color)color);
                return true;
            }
        }
    }
}
