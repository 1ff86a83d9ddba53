/*
 * Provides three viewport handles tied to one special-results handle group: an options sprite
 * placed at a fixed screen offset from the group origin, a move point drawn as a sphere or as a
 * box when pinned, and per-axis translate arrows. Each handle checks the group's Visible and
 * ExpandHandles flags, or the Shift key, in both Render and SuppressHandleSelection, so what is
 * drawn and what can be picked stay in step. Sizes come from TranslateHandle.GetLineLength at the
 * pixel size of the transformed location, scaled by SpecialResultsHandleHelper.OverallScale, so
 * the handles keep a steady size on screen. With Shift held, the Z translate handle takes the
 * first move handle from the group's children and reuses its static RenderHandle and IsHit. When
 * GraphicsSceneContext.MinimalMoveWidgetForSr is on, translate handles hand drawing, hit testing
 * and clicks to the scene's move gizmo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using Matrix = OblaLio.Geometry.Matrix;
using HandleAxis = OblaLio.UserInterface.HandleAxis;

namespace OblaLio.Live.Handles
{
    /// <summary>
    /// Tuning values shared by the handles below.
    /// </summary>
    internal static class SpecialResultsHandleHelper
    {
        // keep the sizes, hit tests and spatial query tolerances consistent for each of these
        internal static double OverallScale = 0.8;
        /// <summary>
        /// Scale passed to both DrawMoveGizmo and HitTestMoveGizmo, so the drawn gizmo and its hit
        /// test use the same size.
        /// </summary>
        internal static double MiniamlWidgetScale = 0.33;
        /// <summary>
        /// Milliseconds the cursor must stay over the options handle before its hint appears; used
        /// as the delay timer's interval.
        /// </summary>
        internal static int ToolTipDelay = 1500;
        /// <summary>
        /// Milliseconds the hint stays on screen, passed to ToolTip.Show.
        /// </summary>
        internal static int ToolTipDuration = 3000;
    }

    /// <summary>
    /// Handle to represent special results options
    /// </summary>
    internal class SpecialResultsOptionsHandle : MoveToolHandle, ISpecialResultsHandle, IHasHandleGroup
    {
        /// <summary>
        /// Frame whose three axes set the sprite's screen offset in GetLocation.
        /// </summary>
        private IFrame handleFrame;
        double length;
        ToolTip toolTip;
        /// <summary>
        /// Set when the hint is first shown and never cleared, so ShowToolTip starts the timer only
        /// until that first display.
        /// </summary>
        bool toolTipShownOnce;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread where the tooltip can be shown.
        /// </summary>
        System.Windows.Forms.Timer ttDelayTimer;
        ISpecialResultsHandleGroup handleGroup;
        public ISpecialResultsHandleGroup HandleGroup { get { return handleGroup; } }

        /// <summary>
        /// The options handle at the origin of the group's frame (a move handle, not the pull tool's); its
        /// tooltip shows Hint after ToolTipDelay milliseconds of hovering.
        /// </summary>
        public SpecialResultsOptionsHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length, IFrame frame)
            : base(window, origin, length, false)
        {
            this.handleGroup = handleGroup;
            this.length = length;
            this.handleFrame = frame;
            toolTip = new ToolTip();
            // The delay is fixed here; changing ToolTipDelay later does not affect a handle that
            // already exists.
            ttDelayTimer = new System.Windows.Forms.Timer { Interval = SpecialResultsHandleHelper.ToolTipDelay };
            ttDelayTimer.Tick += ttDelayTimer_Tick;
        }

        public IFrame HandleFrame
        {
            get { return handleFrame; }
            set
            {
                // Setting the same frame again does nothing.
                if (handleFrame == value)
                    return;
                handleFrame = value;
            }
        }
        /// <summary>
        /// Stops itself so the hint shows once per hover. The tooltip is placed 10 pixels right of
        /// and 10 pixels above the cursor, in main form client coordinates. For example, a cursor
        /// at (200, 150) puts it at (210, 140).
        /// </summary>
        private void ttDelayTimer_Tick(object sender, EventArgs e)
        {
            ttDelayTimer.Stop();
            var point = MainForm.Instance.PointToClient(Control.MousePosition);
            toolTip.Show(this.Hint, (MainForm.Instance), new System.Drawing.Point(point.X + 10, point.Y - 10), SpecialResultsHandleHelper.ToolTipDuration);
            // Active marks the tip as showing, which ClearToolTip checks before hiding it.
            toolTip.Active = true;
            toolTipShownOnce = true;
        }

        bool mouseInHandle;

        /// <summary>
        /// Set by the caller as the cursor enters or leaves. Only a real change starts or clears
        /// the tooltip and runs the enter or leave callback.
        /// </summary>
        public bool MouseInHandle
        {
            get
            {
                return mouseInHandle;
            }
            set
            {

                if (mouseInHandle == value)
                    return;

                if (value)
                {
                    ShowToolTip();
                    if (MouseEnterAction != null)
                        MouseEnterAction();
                }
                else
                {
                    ClearToolTip();
                    if (MouseLeaveAction != null)
                        MouseLeaveAction();
                }

                // Stored only after the callbacks run, so inside MouseEnterAction or
                // MouseLeaveAction the property still holds the old value.
                mouseInHandle = value;
            }
        }

        /// <summary>
        /// Optional callbacks supplied by the owner; a null callback means that event does nothing.
        /// </summary>
        public Action MouseEnterAction = null;
        public Action MouseLeaveAction = null;
        public Action MouseDownAction = null;
        public Action MouseUpAction = null;

        public bool AllowPreselection { get { return false; } }

        public string Hint { get; set; }

        void ShowToolTip()
        {
            if (toolTip is null)
                return;

            // The timer starts only if the hint has never been shown, the timer is not already
            // running, and no tip is active, so repeated enter events cannot stack timers.
            if (!toolTipShownOnce && !ttDelayTimer.Enabled && !toolTip.Active)
            {
                ttDelayTimer.Start();
            }
        }

        void ClearToolTip()
        {
            if (toolTip is null)
                return;

            if (toolTip.Active)
            {
                toolTip.Hide(MainForm.Instance);
                toolTip.Active = false;
            }

            // Stopping the timer here keeps a pending hint from appearing after the cursor has
            // left.
            ttDelayTimer.Stop();
        }

        /// <summary>
        /// Press and release reach the callbacks only while the cursor is over the handle; a
        /// release also has to be the left button.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            if (!mouseInHandle)
                return;

            if (MouseDownAction != null)
                MouseDownAction();
        }
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (!mouseInHandle || eventArgs.Button != MouseButtons.Left)
                return;

            if (MouseUpAction != null)
                MouseUpAction();

        }

        /// <summary>
        /// Returns false and moves nothing; this handle acts only through its callbacks, never by
        /// dragging.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }


        public override void EndDrag(ILine cursorRay)
        {
        }

        /// <summary>
        /// Reports no mouse operation to the base move tool.
        /// </summary>
        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        /// <summary>
        /// Returns 1 whatever the other handle is.
        /// </summary>
        protected override int? CompareHandlesInSelection(TransformHandle other)
        {
            return 1;
        }

        /// <summary>
        /// Draws nothing while the group is collapsed or hidden, the same condition
        /// SuppressHandleSelection uses. The pixel size passed in is replaced by the one at the
        /// transformed location.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!HandleGroup.ExpandHandles || !HandleGroup.Visible)
                return false;

            Point3D point = Transformation * Location;
            pixelSize = render.GetPixelSize(point);

            Point3D currentLocation = GetLocation(point, pixelSize);

            Color colorUsed = (highLight) ? Color.DarkOrange : Color.White;

            // The sprite is 8 by 8 pixels, which matches the 8-pixel hit radius in GetLineChain.
            render.DrawSpecialResultsSprite(currentLocation, colorUsed
                , OblaLio.UserInterface.GraphicsSceneContext.SrHandleOptions16
                , 8f //sprite width in pixels
                , 8f //sprite height in pixels
                );

            return true;
        }

        /// <summary>
        /// The hit target is a single point at the sprite's position, with a radius of 8 pixels in
        /// model units. For example, a pixel size of 0.002 gives a radius of 0.016.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Point3D point = Transformation * Location;
            pixelSize = render.GetPixelSize(point);
            Point3D currentLocation = GetLocation(point, pixelSize);
            hitRadius = 8f * pixelSize;
            return TrimmedCurve.Create(new PointGeometryCurve(currentLocation));
        }
        /// <summary>
        /// Moves the point back 35 pixels along each of the frame's three axes, so the sprite keeps
        /// the same screen offset at any zoom. At a pixel size of 0.001 that is 0.035 units along
        /// each of -X, -Y and -Z.
        /// </summary>
        Point3D GetLocation(Point3D currentLocation, double pixelSize)
        {
            return currentLocation - 35f * pixelSize * handleFrame.DirX - 35f * pixelSize * handleFrame.DirY - 35f * pixelSize * handleFrame.DirZ;
        }
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !HandleGroup.ExpandHandles || !HandleGroup.Visible;
        }
    }

    #region SpecialResultsMoveHandle

    /// <summary>
    /// Center point of the group, built on a plane translate handle whose circle lies in the group
    /// frame's XY plane with radius length and axis Z. Its own Track is only the circle's center.
    /// </summary>
    internal class SpecialResultsMoveHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler
    {
        double length;

        ISpecialResultsHandleGroup handleGroup;
        public ISpecialResultsHandleGroup HandleGroup { get { return handleGroup; } }

        public SpecialResultsMoveHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length)
            : base(window, new Circle(origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, length), OblaLio.UserInterface.HandleAxis.Z)
        {
            this.handleGroup = handleGroup;
            this.length = length;
        }

        public bool MouseInHandle { get; set; }

        public bool AllowPreselection { get { return false; } }

        /// <summary>
        /// Gets the path that this handle traverses.
        /// </summary>
        public override ITrimmedCurve Track
        {
            get
            {
                // The track reduces to the center point, unlike the circle given to the base.
                return TrimmedCurve.Create(new PointGeometryCurve(Circle.Origin));
            }
        }

        public event EventHandler MouseUp;

        /// <summary>
        /// A left release that did not end a drag calls TogglePinned. The base handling and the
        /// MouseUp event then run for every release, dragged or not and with any button.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (!IsDragging)
            {
                if ((eventArgs.Button == MouseButtons.Left))
                {
                    // toggle the pin state
                    TogglePinned();
                }
            }
            base.OnMouseUp(eventArgs, cursorRay);
            if (MouseUp != null)
                MouseUp(this, eventArgs);

        }

        /// <summary>
        /// A drag starts only when the cursor ray meets the handle's plane; otherwise nothing
        /// happens and no DragStarted is raised.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            ParamUV paramUv;
            if (!TryGetParamOnPlane(cursorRay, out paramUv))
                return;

            ResetDragVariables(paramUv);
            OnDragStarted(EventArgs.Empty);
        }

        void TogglePinned()
        {
        }

        /// <summary>
        /// Used in both the drawn size and the hit radius, so the two scale together.
        /// </summary>
        protected override double DefaultLineChainScale => 1.85f;

        /// <summary>
        /// Hidden while Shift is held, when the Z translate handle draws this point itself, or
        /// while the group is hidden. With the minimal widget on, nothing is drawn here, yet the
        /// method still returns true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (OblaLio.UserInterface.ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift) || !HandleGroup.Visible)
                return false;

            Point3D location = Transformation * Circle.Origin;

            pixelSize = render.GetPixelSize(location);
            if (!OblaLio.UserInterface.GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                RenderHandle(render, location, pixelSize, this, isDragging, highLight);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Static so the translate handle can draw this move point at its own location while Shift
        /// is held.
        /// </summary>
        internal static void RenderHandle(IGraphics render, Point3D location, double pixelSize, SpecialResultsMoveHandle moveHandle, bool isDragging, bool highLight)
        {
            // Base size is 0.05 × line length × OverallScale. For example, a line length of 2
            // gives 0.08.
            double optSizeCorrected = 0.05 * TranslateHandle.GetLineLength(moveHandle.length, render, pixelSize, moveHandle.DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;

            ISpecialResultsHandleGroup srOptionsHandleGroup = moveHandle.HandleGroup;
            Color handleColor;
            // An active proxy takes DarkCyan. Otherwise the color is Blue while dragging,
            // highlighted, preselected or pinned, and Khaki when none of these hold.
            if (srOptionsHandleGroup.Proxy.IsActive)
            {
                handleColor = System.Drawing.Color.DarkCyan;
            }
            else
            {
                handleColor = (isDragging || highLight || srOptionsHandleGroup.Proxy.IsPreselected || srOptionsHandleGroup.Pinned) ? Color.Blue : Color.Khaki;
            }
            handleColor = UserInterface.ToolHelper.GetHandleColor(handleColor, isDragging || srOptionsHandleGroup.Proxy.IsPreselected || srOptionsHandleGroup.Pinned, highLight);
            // Alpha is raised to at least 200. An opacity of 120 becomes 200, while 230 stays 230.
            handleColor = Color.FromArgb(srOptionsHandleGroup.HandleOpacity < 200 ? 200 : srOptionsHandleGroup.HandleOpacity, handleColor);

            double sizeWithHighlight = 2 * optSizeCorrected;
            // Continuing the example, 0.08 doubled is 0.16, giving a sphere size of 0.072, or 0.08
            // when highlighted.
            double displaySize = highLight ? sizeWithHighlight * 0.5 : sizeWithHighlight * 0.45;


            // A pinned point not being dragged is drawn as a cube 1.6 times the sphere size, so
            // 0.1152 in the example.
            if (srOptionsHandleGroup.Pinned && !isDragging)
            {
                double boxSize = 1.6d * displaySize;
                render.DrawBox(Matrix.Identity, location, boxSize, boxSize, boxSize, handleColor, Color.Empty, DepthBuffer.None, true, true);
            }
            else
                render.DrawSphere(location, displaySize, handleColor, DepthBuffer.None, true, true, true);
        }

        /// <summary>
        /// Uses the same conditions as Render, so a hidden point cannot be picked.
        /// </summary>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            if (OblaLio.UserInterface.ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift) || !HandleGroup.Visible)
                return true;
            return false;
        }
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (SuppressHandleSelection(renderer.IsPrimaryView))
                return SelectionHit.Empty;
            if (IsHit(renderer, cursorRay, this, out double? radius, out Point3D hitPoint))
                return new SelectionHit(this, hitPoint, cursorRay.Ray);
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Static so the Shift-held translate handle can test against this move point. It uses the
        /// radius from GetLineChain, or the cursor's own hit radius when none is given. A
        /// zero-radius chain comes back null and never hits. On a hit it reports the handle center
        /// rather than the point where the ray crossed.
        /// </summary>
        internal static bool IsHit(IGraphics renderer, ICursorRay cursorRay, SpecialResultsMoveHandle moveHandle, out double? radius, out Point3D hitPoint)
        {
            radius = null;
            hitPoint = Point3D.UnDefined;

            ITrimmedCurve lineChain = moveHandle.GetLineChain(renderer, renderer.PixelSize, moveHandle.DefaultLineChainScale, out radius);
            if (lineChain is null)
                return false;

            if (lineChain.Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray, radius.HasValue ? radius.GetValueOrDefault() : cursorRay.HitRadius, out hitPoint))
            {
                hitPoint = lineChain.StartPoint;
                return true;
            }
            return false;
        }


        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Point3D point = Transformation * Circle.Origin;
            pixelSize = render.GetPixelSize(point);
            // The same 0.05 × line length × OverallScale as the base size in RenderHandle, so the
            // pick radius follows the drawn sphere.
            hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale;
            if (Accuracy.EqualDoubles(hitRadius.Value, 0.0D))
            {
                return null;
            }
            return TrimmedCurve.Create(new PointGeometryCurve(point));
        }
        #region IClickInteractionHandler Members

        /// <summary>
        /// Preselection is set on the proxy before the window processes the selection, so that
        /// processing sees the proxy as preselected.
        /// </summary>
        public void StartClick(ILine cursorRay)
        {
            //Preselects the proxy

            this.HandleGroup.Proxy.SetPreselection();
            this.Window.HandleSelection();
        }

        public void Click(ILine cursorRay)
        {
        }

        /// <summary>
        /// Always false for this handle.
        /// </summary>
        public bool IsClicked
        {
            get { return false; }
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Class for special results translate handle
    /// </summary>
    internal class SpecialResultsTranslateHandle : TranslateHandle, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler
    {
        double length;
        ISpecialResultsHandleGroup handleGroup;
        /// <summary>
        /// One arrow per axis, moving along linearTrack. The group is kept for its frame, its
        /// visibility flags and its child move handle.
        /// </summary>
        public SpecialResultsTranslateHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow interactionWindow, IPlane snapPlane, Point3D center, ILine linearTrack, double length, HandleAxis handleAxis)
                        : base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
        {
            this.length = length;
            this.handleGroup = handleGroup;
        }

        public ISpecialResultsHandleGroup HandleGroup { get { return handleGroup; } }

        public bool MouseInHandle { get; set; }

        public bool AllowPreselection { get { return false; } }

        /// <summary>
        /// True only for the Z handle while Shift is pressed. In that state this handle stands in
        /// for the move point: it draws and picks even when the group is collapsed.
        /// </summary>
        bool ShiftDrag
        {
            get
            {

                return HandleAxis == HandleAxis.Z
&& OblaLio.UserInterface.ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift);
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Hidden unless the group is expanded and visible; the Shift-held Z handle is the one
            // exception.
            if (!ShiftDrag && (!HandleGroup.ExpandHandles || !HandleGroup.Visible))
                return false;

            // Shows snap feedback only during a drag that has snapped.
            if (isDragging && Snapped)
                render.DrawSnapManager();

            Matrix transformation = Transformation;
            Point3D currentLocation = transformation * Location;
            // The arrow direction is the track's tangent at the handle location, moved into view
            // space by the same transformation as the location.
            Direction currentDir = transformation * Track.ProjectPoint(Location).Tangent;
            pixelSize = render.GetPixelSize(currentLocation);
            var selected = IsHandleSelected;


            if (OblaLio.UserInterface.GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                // The gizmo's second axis is the frame's DirY for the X handle and DirX for every
                // other axis. The current handle hit is passed in so the gizmo can highlight the
                // part under the cursor.
                Direction axis1 = HandleAxis == HandleAxis.X ? transformation * handleGroup.Frame.DirY : transformation * handleGroup.Frame.DirX;
                var hand = Window.HandleHit as OblaLio.UserInterface.HandleSelectionHitWithPath;
                OblaLio.UserInterface.HandleHitTest ht = hand == null ? OblaLio.UserInterface.HandleHitTest.None : hand.HitTest;
                ((OblaLio.UserInterface.GraphicsScene)render.OriginalScene).DrawMoveGizmo(OblaLio.UserInterface.MinimalMoveGizmoMode.Translate, highLight, selected, ht, currentLocation, currentDir, axis1, SpecialResultsHandleHelper.MiniamlWidgetScale, isSpecialResults: true);
            }
            else
            {
                if (ShiftDrag)
                {
                    // Draws the group's first move handle at this handle's location. If the group
                    // is collapsed, only that point is drawn.
                    if (((SpecialResultsHandleGroup)this.HandleGroup).ChildrenHandles.OfType<SpecialResultsMoveHandle>().FirstOrDefault() is SpecialResultsMoveHandle mHandle)
                    {
                        SpecialResultsMoveHandle.RenderHandle(render, currentLocation, pixelSize, mHandle, isDragging, highLight);
                        if (!HandleGroup.ExpandHandles)
                            return true;
                    }
                }
                // The guide line uses a chain built with scale 3, shrunk by OverallScale. Its
                // start is pulled back by half of that shrunk vector, so for a chain of length L
                // it runs from 0.4L behind the start to the chain's end. It is drawn twice: a
                // wide, light, low-alpha line and a thin, dark, fainter one.
                if (isDragging || highLight || selected)
                {
                    bool pinned = IsHandleEnabled;

                    double? radius;
                    ITrimmedCurve lineChain = GetLineChain(render, pixelSize, 3d, out radius);
                    Vector globalDir = (lineChain.EndPoint - lineChain.StartPoint) * SpecialResultsHandleHelper.OverallScale;
                    Point3D[] lineToDrawGlobal = new Point3D[2] { lineChain.StartPoint - (globalDir.Direction * globalDir.Magnitude / 2), lineChain.EndPoint };
                    ColorHls color = (ColorHls)(TransformToolHelper.GetColor(HandleAxis, isDragging, highLight || selected, pinned, IsEffectivelyLocked));
                    color.Light = 0.85f;
                    render.DrawLine(lineToDrawGlobal, new LineAppearance(Color.FromArgb(60, (Color)(color)), 4, -1, 1f, DisplayStyle.LightMaterialBasedOnViewBackground));
                    color.Light = 0.15f;
                    render.DrawLine(lineToDrawGlobal, new LineAppearance(Color.FromArgb(30, (Color)(color)), 2, -1, 1f, DisplayStyle.Default));
                }
                RenderSrTranslateArrow(render, pixelSize, highLight, currentLocation, currentDir, false);
            }

            // Every path past the early exits returns false; only the collapsed Shift case above
            // returns true.
            return false;

        }

        /// <summary>
        /// The arrow runs from the location along the direction for half the scaled line length.
        /// Its width is 2% of that length when highlighted or selected and enabled, and 1.8%
        /// otherwise. A disabled handle takes the disable color, which overrides the ghost color.
        /// </summary>
        void RenderSrTranslateArrow(IGraphics render, double pixelSize, bool highLight, Point3D currentLocation, Direction currentDir, bool ghost)
        {
            bool selected = IsHandleSelected;
            bool pinned = IsHandleEnabled;
            double size = TranslateHandle.GetLineLength(length, render, pixelSize, DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
            Point3D location = currentLocation + (size * 0.5) * currentDir;
            Color color = TransformToolHelper.GetColor(HandleAxis, isDragging, highLight || selected, pinned, IsEffectivelyLocked);

            if (ghost)
                color = TransformToolHelper.GetGhostColor(color);

            if (!IsEnabled)
                color = TransformToolHelper.GetDisableColor();
            double width = (highLight || IsHandleSelected) && IsHandleEnabled ? (size * 0.02) : (size * 0.018);
            render.DrawArrow(currentLocation, location, width, color, ghost, true);
        }

        /// <summary>
        /// Builds a segment from the location along the direction, half the scaled line length
        /// long, and uses the base's SpecificHitRadius for picking. A zero-length vector falls back
        /// to a point curve.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix transformation = Transformation;
            Point3D currentLocation = transformation * Location;
            Direction currentDir = transformation * Track.ProjectPoint(Location).Tangent;
            pixelSize = render.GetPixelSize(currentLocation);
            Vector globalDir = (TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale) / 2.0 * currentDir;
            hitRadius = SpecificHitRadius;
            if (!globalDir.IsLength(0.0D))
            {
                ITrimmedCurve lineChain = new LineSegment(currentLocation, currentLocation + globalDir);
                return lineChain;
            }
            return TrimmedCurve.Create(new PointGeometryCurve(currentLocation));
        }


        /// <summary>
        /// The same visibility rule as Render, so hidden arrows cannot be picked.
        /// </summary>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            if (!ShiftDrag && (!HandleGroup.ExpandHandles || !HandleGroup.Visible))
                return true;
            return false;
        }

        /// <summary>
        /// With the minimal widget, the gizmo is hit tested using the same inputs as DrawMoveGizmo,
        /// and the selection hit records which gizmo part was hit. With Shift held, only the move
        /// point is tested, but the hit is credited to this translate handle. In every other case
        /// the base test applies.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (SuppressHandleSelection(renderer.IsPrimaryView))
                return SelectionHit.Empty;
            if (OblaLio.UserInterface.GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                Matrix transformation = Transformation;
                Direction axis1 = HandleAxis == HandleAxis.X ? transformation * handleGroup.Frame.DirY : transformation * handleGroup.Frame.DirX;
                Point3D currentLocation = transformation * Location;
                Direction currentDir = transformation * Track.ProjectPoint(Location).Tangent;
                var selected = IsHandleSelected;
                Point3D point;
                var ht = ((OblaLio.UserInterface.GraphicsScene)renderer.OriginalScene).HitTestMoveGizmo(cursorRay.CursorPoint, OblaLio.UserInterface.MinimalMoveGizmoMode.Translate, selected, currentLocation, currentDir, axis1, out point, SpecialResultsHandleHelper.MiniamlWidgetScale);
                if (ht != OblaLio.UserInterface.HandleHitTest.None)
                    return new OblaLio.UserInterface.HandleSelectionHit(this, point, ht, cursorRay.Ray);
                return OblaLio.UserInterface.SelectionHit.Empty;
            }
            else
            {
                if (ShiftDrag)
                {
                    if (((SpecialResultsHandleGroup)this.HandleGroup).ChildrenHandles.OfType<SpecialResultsMoveHandle>().FirstOrDefault() is SpecialResultsMoveHandle mHandle
                 && SpecialResultsMoveHandle.IsHit(renderer, cursorRay, mHandle, out double? radius, out Point3D hitPoint))
                        return new SelectionHit(this, hitPoint, cursorRay.Ray);
                    return SelectionHit.Empty;
                }

                return base.GetFirstHit(renderer, cursorRay);
            }
        }

        /// <summary>
        /// Acts only with the minimal widget. It repeats the gizmo hit test and runs the named UI
        /// command for the ruler, symmetric or target part; any other part does nothing.
        /// </summary>
        public void Click(ICursorRay cursorRay, IGraphics renderer)
        {
            if (OblaLio.UserInterface.GraphicsSceneContext.MinimalMoveWidgetForSr)
            {
                Matrix transformation = Transformation;
                Point3D currentLocation = transformation * Location;
                Direction currentDir = transformation * Track.ProjectPoint(Location).Tangent;
                Direction axis1 = HandleAxis == HandleAxis.X ? transformation * handleGroup.Frame.DirY : transformation * handleGroup.Frame.DirX;
                var selected = IsHandleSelected;
                Point3D point;
                var ht = ((OblaLio.UserInterface.GraphicsScene)renderer.OriginalScene).HitTestMoveGizmo(cursorRay.CursorPoint, OblaLio.UserInterface.MinimalMoveGizmoMode.Translate, selected, currentLocation, currentDir, axis1, out point, SpecialResultsHandleHelper.MiniamlWidgetScale);
                if (ht == HandleHitTest.PointGizmoMoveRuler)
                {
                    UICommandManager.Instance.ExecuteUICommand("CreateRulerDimension");
                    return;
                }

                if (ht == HandleHitTest.PointGizmoMoveSymetric)
                {
                    UICommandManager.Instance.ExecuteUICommand("MoveToolMoveSymmetric");
                    return;
                }

                if (ht == HandleHitTest.PointGizmoMoveTarget)
                {
                    UICommandManager.Instance.ExecuteUICommand("ToolGuideUpTo");
                }


            }
        }

        #region IClickInteractionHandler Members

        /// <summary>
        /// These interface members do nothing on the translate handle.
        /// </summary>
        public void StartClick(ILine cursorRay)
        {
        }

        public void Click(ILine cursorRay)
        {
        }
        #endregion


        /// <summary>
        /// Fired when the double click action occurs.
        /// </summary>
        /// <param name="e">Mouse events arguments.</param>
        public bool DoubleClick(MouseEventArgs e)
        {
            // Returns true without doing anything else.
            return true;
        }

        /// <summary>
        /// Fired when the trippleClick action occurs.
        /// </summary>
        /// <param name="e">Mouse events arguments.</param>
        public bool TripleClick(MouseEventArgs e)
        {
            // Returns true without doing anything else.
            return true;
        }

        public bool IsClicked
        {
            // Always false for this handle.
            get { return false; }
        }
    }
}
