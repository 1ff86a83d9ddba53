/*
 * Draws a translate handle as a small sphere near its anchor, or as a box when its axis is Z, and
 * adds a delayed hover tooltip. Both drawing and hit testing place the tip at 60% of a
 * screen-scaled line length along the track tangent, so the visible marker and the pick point
 * coincide. Drawing and selection stop while the owning group is collapsed or hidden. A WinForms
 * timer delays the tooltip: setting MouseInHandle to true starts it, and setting it to false or
 * starting a drag stops it. The tooltip appears at most once for each handle instance.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using System.Windows.Forms;
using Matrix = OblaLio.Geometry.Matrix;
using HandleAxis = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Live.Handles
{
    internal class SpecialResultsAuxHandle : TranslateHandle, ISpecialResultsHandle, IHasHandleGroup
    {
        /// <summary>
        /// Group whose ExpandHandles and Visible flags decide whether this handle draws and can be
        /// picked.
        /// </summary>
        private readonly ISpecialResultsHandleGroup handleGroup;
        /// <summary>
        /// Created in the constructor and disposed in OnDisposed. No shown code sets it back to
        /// null.
        /// </summary>
        private ToolTip toolTip;
        private bool mouseInHandle;
        /// <summary>
        /// Set only after the tooltip has been displayed and never cleared, so a later hover does
        /// not start the timer again.
        /// </summary>
        private bool toolTipShownOnce;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so its handler can show the tooltip
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer ttDelayTimer;

        // A very tiny length, which is hardly visible
        double length = 0.01;

        /// <summary>
        /// A translate handle on the track of its axis, drawn at the tiny length above; its tooltip
        /// shows Hint after <see cref="SpecialResultsHandleHelper.ToolTipDelay"/> milliseconds of hovering.
        /// </summary>
        public SpecialResultsAuxHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, IPlane snapPlane,
            Point3D center, ILine linearTrack, double handleLength, HandleAxis handleAxis)
            : base(window, snapPlane, center, linearTrack, handleLength, handleAxis)
        {
            this.handleGroup = handleGroup;
            toolTip = new ToolTip();
            // The interval is the hover delay. The Tick handler stops the timer, so it fires only
            // once for each start.
            ttDelayTimer = new System.Windows.Forms.Timer { Interval = SpecialResultsHandleHelper.ToolTipDelay };
            ttDelayTimer.Tick += ttDelayTimer_Tick;
        }

        #region Properties

        public ISpecialResultsHandleGroup HandleGroup
        {
            get { return this.handleGroup; }
        }

        /// <summary>
        /// Tooltip text
        /// </summary>
        public string Hint { get; set; }

        /// <summary>
        /// Support tooltip
        /// </summary>
        public bool MouseInHandle
        {
            get
            {
                return mouseInHandle;
            }
            set
            {
                // Acts only on a real change, so repeated mouse-move updates with the same state
                // do not restart or hide the tooltip.
                if (mouseInHandle == value)
                    return;
                if (value)
                {
                    ShowToolTip();
                }
                else
                {
                    ClearToolTip();
                }
                // Stored after the show or clear call, although neither helper reads this field.
                mouseInHandle = value;
            }
        }

        /// <summary>
        /// Currently always returns false
        /// </summary>
        public bool AllowPreselection
        {
            get { return false; }
        }

        #endregion

        #region Tooltip Handling

        private void ttDelayTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the delay behaves as a one-shot.
            ttDelayTimer.Stop();
            // The cursor position is converted to main-form client coordinates, then offset 10 px
            // right and 10 px up, so the tip sits beside the pointer.
            System.Drawing.Point point = MainForm.Instance.PointToClient(Cursor.Position);
            toolTip.Show(Hint, (IWin32Window)MainForm.Instance, new System.Drawing.Point(point.X + 10, point.Y - 10),
                SpecialResultsHandleHelper.ToolTipDuration);
            toolTip.Active = true;
            toolTipShownOnce = true;
        }

        private void ShowToolTip()
        {
            if (toolTip == null)
            {
                return;
            }
            // Starts the delay only if the tooltip has never been shown, no delay is already
            // running and the tooltip is not showing.
            if (toolTipShownOnce == false && !ttDelayTimer.Enabled && !toolTip.Active)
            {
                ttDelayTimer.Start();
            }
        }
        private void ClearToolTip()
        {
            if (toolTip == null)
            {
                return;
            }
            // Hides the tooltip only if it is visible. The timer is always stopped, so a hover
            // that ends before the delay expires never shows it.
            if (toolTip.Active)
            {
                toolTip.Hide((IWin32Window)MainForm.Instance);
                toolTip.Active = false;
            }
            ttDelayTimer.Stop();
        }


        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Any tooltip is removed once a drag is underway, before the base class handles the
            // move.
            if (IsDragging)
                ClearToolTip();
            base.OnMouseMove(eventArgs, cursorRay);
        }

        #endregion

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Collapsed or hidden groups draw nothing and report false. Otherwise the method
            // reports true.
            if (!HandleGroup.ExpandHandles || !HandleGroup.Visible)
            {
                return false;
            }
            OblaLio.Geometry.Matrix transformation = Transformation;
            Point3D startPoint = transformation * this.Location;
            Direction dir = transformation * ((IHasCurve)this.Track).ProjectPoint(this.Location).Tangent;
            pixelSize = render.GetPixelSize(startPoint);
            bool isHandleSelected = IsHandleSelected;
            bool isHandleEnabled = IsHandleEnabled;
            // The tiny model length is turned into a screen-relative length and scaled by the
            // shared overall factor. The tip lies at 60% of it, so for a line length of 100 the
            // tip is 60 units along the tangent.
            double lineLength = GetLineLength(length, render, pixelSize, DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
            Point3D tail = startPoint + (lineLength * .6) * dir;
            System.Drawing.Color color = TransformToolHelper.GetColor(this.HandleAxis, IsDragging, highLight || isHandleSelected, isHandleEnabled, this.IsEffectivelyLocked);
            if (!this.IsEnabled)
            {
                color = TransformToolHelper.GetDisableColor();
            }
            // This also overwrites lineLength. The sphere radius is 4.5% of the line length when
            // highlighted or selected and enabled, otherwise 4%, so a length of 100 gives 4.5 or
            // 4.
            double sphereSize = (((highLight || IsHandleSelected) && IsHandleEnabled) ? (lineLength *= 0.045) : (lineLength *= 0.04));
            if (this.HandleAxis != HandleAxis.Z)
            {
                render.DrawSphere(tail, sphereSize, color, DepthBuffer.XRay, true, true, true);
            }
            else
            {
                // The Z axis is shown as a cube whose side is 1.6 times the sphere radius, so a
                // radius of 4 gives a side of 6.4.
                double size = 1.6 * sphereSize;
                render.DrawBox(Matrix.Identity, tail, size, size, size, color, System.Drawing.Color.Empty, DepthBuffer.XRay, true, true, true);
            }
            return true;
        }

        /// <summary>
        /// Line chain used for hit testing: a point at the handle's tip
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <param name="hitRadius"></param>
        /// <returns></returns>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix transformation = Transformation;
            Point3D startPoint = transformation * this.Location;
            Direction dir = transformation * ((IHasCurve)this.Track).ProjectPoint(this.Location).Tangent;
            pixelSize = render.GetPixelSize(startPoint);
            bool isHandleSelected = IsHandleSelected;
            bool isHandleEnabled = IsHandleEnabled;
            double lineLength = GetLineLength(length, render, pixelSize, DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
            Point3D tail = startPoint + (lineLength * .6) * dir;
            // The hit radius is 5% of the line length computed with the caller's scale. When it is
            // effectively zero, null is returned and there is nothing to hit.
            hitRadius = (0.05 * GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale);
            if (Accuracy.EqualDoubles(hitRadius.Value, 0.0))
                return null;
            // The same tip point as Render, wrapped as a point curve so that picking tests
            // distance to the drawn marker.
            ICurve pointGeometryCurve = new PointGeometryCurve(tail);
            return TrimmedCurve.Create(pointGeometryCurve);
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // Matches the Render guard, so a handle that is not drawn cannot be selected.
            return !HandleGroup.ExpandHandles || !HandleGroup.Visible;
        }

        protected override void OnDisposed(EventArgs e)
        {
            // Releases the tooltip and timer before the base disposal runs.
            this.toolTip?.Dispose();
            this.ttDelayTimer?.Dispose();
            base.OnDisposed(e);
        }
    }
}
