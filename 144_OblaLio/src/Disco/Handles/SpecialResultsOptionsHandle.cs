/*
 * Provides a small clickable options icon for a special-results handle group. It draws a sprite
 * offset 35 pixels against each axis of its frame from the transformed location, and it builds a
 * point hit target at the same spot. Setting MouseInHandle to a new value starts a delayed tooltip
 * that can appear only once, or cancels it, and fires the enter or leave callback. Mouse down and
 * left-button release fire their callbacks only while the mouse is marked inside. Rendering and
 * selection are both switched off whenever the group is collapsed or hover handles are not being
 * rendered.
 */
using System;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.Disco.Handles
{
    /// <summary>
    /// Custom Options Handle
    /// </summary>
    internal class SpecialResultsOptionsHandle : MoveToolHandle, ISpecialResultsHandle, IHasHandleGroup
    {
        private OblaLio.Geometry.IFrame handleFrame;
        private double length;
        /// <summary>
        /// Created in the constructor and never reassigned here, so the null checks in ShowToolTip
        /// and ClearToolTip do not trigger for a constructed handle.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Set once the tooltip has appeared, and nothing here clears it, so the delayed tooltip
        /// appears at most once in the life of this handle.
        /// </summary>
        bool toolTipShownOnce;
        /// <summary>
        /// Acts as a one-shot delay. ShowToolTip starts it, its Tick stops it before showing the
        /// tooltip, and ClearToolTip stops it if the mouse leaves first.
        /// </summary>
        System.Windows.Forms.Timer ttDelayTimer;
        private SpecialResultsHandleGroup handleGroup;
        private bool mouseInHandle = false;
        /// <summary>
        /// Callbacks supplied by the owner; each one is invoked only when it is non-null.
        /// </summary>
        public Action MouseEnterAction;
        public Action MouseLeaveAction;
        public Action MouseDownAction;
        public Action MouseUpAction;

        /// <summary>
        /// The options handle at the origin of the group's frame (a move handle, not the pull tool's); its
        /// tooltip shows Hint after <see cref="SpecialResultsHandleHelper.ToolTipDelay"/> milliseconds of hovering.
        /// </summary>
        public SpecialResultsOptionsHandle(SpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length, OblaLio.Geometry.IFrame frame)
            : base(window, origin, length, false)
        {
            this.handleGroup = handleGroup;
            this.length = length;
            this.handleFrame = frame;
            toolTip = new System.Windows.Forms.ToolTip();
            // The interval is read from the shared helper value at construction, so a later change
            // to ToolTipDelay affects only handles created afterwards.
            ttDelayTimer = new System.Windows.Forms.Timer { Interval = SpecialResultsHandleHelper.ToolTipDelay };
            ttDelayTimer.Tick += ttDelayTimer_Tick;
        }

        public SpecialResultsHandleGroup HandleGroup => handleGroup;

        /// <summary>
        /// Returns the options menu handle frame.
        /// </summary>
        public OblaLio.Geometry.IFrame HandleFrame
        {
            get
            {
                return this.handleFrame;
            }
            set
            {
                if (handleFrame == value)
                    return;
                this.handleFrame = value;
            }
        }

        private void ttDelayTimer_Tick(object sender, EventArgs e)
        {
            ttDelayTimer.Stop();
            // Converts the screen cursor position to MainForm client coordinates and shows the
            // hint 10 pixels right of it and 10 above it. For example, a cursor at client (200,
            // 150) puts the tooltip at (210, 140).
            var pos = MainForm.Instance.PointToClient(System.Windows.Forms.Cursor.Position);
            toolTip.Show(Hint, MainForm.Instance, new System.Drawing.Point(pos.X + 10, pos.Y - 10), SpecialResultsHandleHelper.ToolTipDuration);
            // Marking the tooltip active keeps ShowToolTip from restarting the timer and tells
            // ClearToolTip that there is something to hide.
            toolTip.Active = true;
            toolTipShownOnce = true;
        }

        /// <summary>
        /// Property to decalre whether mouse is in handle
        /// </summary>
        public bool MouseInHandle
        {
            get { return mouseInHandle; }
            set
            {
                // Assigning the same value again is ignored, so the tooltip logic and the
                // callbacks run only on a real enter or leave transition.
                if (mouseInHandle == value)
                    return;

                if (value)
                {
                    ShowToolTip();

                    if (MouseEnterAction != null)
                    {
                        MouseEnterAction();
                    }
                }
                else
                {
                    ClearToolTip();

                    if (MouseLeaveAction != null)
                    {
                        MouseLeaveAction();
                    }
                }

                // The field is updated only after the callbacks have run, so an enter or leave
                // action that reads MouseInHandle still sees the previous value.
                mouseInHandle = value;
            }
        }

        /// <summary>
        /// Options handles should not be preselected
        /// </summary>
        public bool AllowPreselection => false;

        public string Hint { get; set; }

        private void ShowToolTip()
        {
            if (toolTip == null)
                return;

            if (!toolTipShownOnce)
            {
                // Starts the delay only when no countdown is running and no tooltip is showing, so
                // repeated enters do not restart it.
                if (!ttDelayTimer.Enabled && !toolTip.Active)
                {
                    ttDelayTimer.Start();
                }
            }
        }

        private void ClearToolTip()
        {
            if (toolTip == null)
                return;

            // Hides the tooltip only if the tick marked it active. The timer is stopped in every
            // case, so a pending delayed tooltip is cancelled.
            if (toolTip.Active)
            {
                toolTip.Hide(MainForm.Instance);
                toolTip.Active = false;
            }

            ttDelayTimer.Stop();
        }

        /// <summary>
        /// OnMouseDown calls passed in actions from OptionsHandle class
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void MouseDown(ILine cursorRay)
        {
            // Presses are ignored while the mouse is not marked as inside this handle.
            if (!mouseInHandle)
                return;

            if (MouseDownAction != null)
            {
                MouseDownAction();
            }
        }

        /// <summary>
        /// OnMouseUp calls passed in actions from OptionsHandle class
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="cursorRay"></param>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only a left-button release inside the handle triggers the action; releases of other
            // buttons and releases outside are ignored.
            if (!mouseInHandle || eventArgs.Button != MouseButtons.Left)
                return;

            if (MouseUpAction != null)
            {
                MouseUpAction();
            }
        }

        /// <summary>
        /// Returns false for every move, and EndDrag does nothing, so this handle moves nothing
        /// itself; its effect comes only from the down and up actions.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

        public override MouseOperation MouseOperation => MouseOperation.Select;

        /// <summary>
        /// Returns 1 for every other handle, whichever handle it is.
        /// </summary>
        protected override int? CompareHandlesInSelection(TransformHandle other)
        {
            return 1;
        }

        /// <summary>
        /// Custom rendering code
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="highLight"></param>
        /// <returns></returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Draws nothing and returns false under the same condition that
            // SuppressHandleSelection uses below.
            if (!HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles)
                return false;

            var transformation = this.Transformation;
            var worldPoint = transformation * Location;
            // The incoming pixel size is replaced by the one measured at the handle's world
            // position, so the 35-pixel offset stays constant on screen.
            pixelSize = render.GetPixelSize(worldPoint);
            var point = GetLocation(worldPoint, pixelSize);

            // Dark orange marks the highlighted state and white the normal one.
            var color = highLight ? System.Drawing.Color.DarkOrange : System.Drawing.Color.White;
            render.DrawSpecialResultsSprite(point, color, GraphicsSceneContext.SrHandleOptions16, 8, 8);
            return true;
        }

        /// <summary>
        /// Custom method to build the hit geometry of the handle
        /// </summary>
        /// <param name="render"></param>
        /// <param name="pixelSize"></param>
        /// <param name="scale"></param>
        /// <param name="hitRadius"></param>
        /// <returns></returns>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            var transformation = this.Transformation;
            var worldPoint = transformation * this.Location;
            pixelSize = render.GetPixelSize(worldPoint);
            var origin = GetLocation(worldPoint, pixelSize);
            // The hit radius of 8 pixels is centred on the same offset point where the sprite is
            // drawn, so clicks land where the icon appears.
            hitRadius = pixelSize * 8;
            return TrimmedCurve.Create(new PointGeometryCurve(origin));
        }

        private Point3D GetLocation(Point3D currentLocation, double pixelSize)
        {
            // Moves back 35 pixels along each of the frame's X, Y and Z directions. With a pixel
            // size of 0.1, each of the three terms shifts the point by 3.5 units.
            return currentLocation - 35 * pixelSize * handleFrame.DirX - 35 * pixelSize * handleFrame.DirY - 35 * pixelSize * handleFrame.DirZ;
        }

        /// <summary>
        /// Code to suppress handle selection for primary view
        /// </summary>
        /// <param name="primaryView"></param>
        /// <returns></returns>
        protected override bool SuppressHandleSelection(bool primaryView) => !HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles;
    }
}
