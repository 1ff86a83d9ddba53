/*
 * Places the revolve option buttons at the screen position of the revolve axis and draws a line
 * from that point to the first button. CalcLocation works out the point: it checks the view, tool,
 * window and context, gets the axis from the context's secondary selection, and takes either the
 * active rotate handle's axis origin or the axis midpoint. It then projects that point to the
 * screen and moves the buttons there. PreControlRender draws from the point stored by the latest
 * CalcLocation, and IsVisible hides the dialog while sweeping or when no revolve axis is found.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class AxisDialog : PullButtonDialog
    {
        #region Fields

        /// <summary>
        /// Screen-space point written by CalcLocation after projection and read by PreControlRender
        /// as the start of the line.
        /// </summary>
        private Point3D curveMidPoint;
        #endregion

        #region Public Methods

        public override void PreControlRender()
        {
            if (View == null)
                return;

            // Buttons[0] is the first button added by the constructor, so the line always ends at
            // the full-turn button.
            System.Drawing.Point buttonLocation = this.Buttons[0].Location;
            ColorValue lineDisabledColor = ColorValue.FromArgb(230, 26, 26, 26);
            DrawLine((float)curveMidPoint.X, (float)curveMidPoint.Y, (float)buttonLocation.X, (float)buttonLocation.Y, lineDisabledColor.Value);
        }

        #endregion

        #region Properties

        protected override bool IsVisible
        {
            get
            {
                if (!base.IsVisible)
                    return false;

                if (this.PullTool.Action == PullAction.Sweep)
                    return false;

                Point3D axisOrigin;
                return PullToolHelper.GetRevolveAxis(this.PullTool.CurrentContext, this.PullTool.SelectionCache, out axisOrigin) != null;
            }
        }
        #endregion
        protected override void CalcLocation()
        {
            bool success = true;

            if (View == null || PullTool == null || InteractionWindow.ActiveWindow == null)
                success = false;

            IInteractionContext context = null;
            // A CurrentContext getter that throws is treated the same as a missing context, and
            // the dialog is hidden.
            if (success)
                try
                {
                    context = this.PullTool.CurrentContext;
                    if (context == null)
                        success = false;
                }
                catch (Exception)
                {
                    success = false;
                }
            Geometry.ITrimmedCurve axis = null;
            if (success)
            {
                axis = ToolHelper.GetRevolveAxis(context, context.SecondarySelection);
                success = axis != null;
            }
            if (!success)
            {
                this.Visible = false;
                return;
            }
            // Even when an axis is found, IsVisible can still hide the dialog, for example during
            // a sweep, but the location below is updated anyway.
            this.Visible = IsVisible;
            PullRotateHandle pullRotateHandle = this.PullTool.ActiveHandle as PullRotateHandle;
            // While a rotate handle is active the point is the origin of that handle's axis.
            // Otherwise it is the midpoint of the axis curve.
            if (pullRotateHandle != null)
                curveMidPoint = pullRotateHandle.Axis.Origin;
            else
                curveMidPoint = axis.MidPoint;
            // The point goes to window coordinates before screen projection, and only its X and Y
            // are used, truncated to int.
            curveMidPoint = View.GetScreenPoint((context.TransformToWindow * curveMidPoint));

            SetButtonLocation(new System.Drawing.Point((int)curveMidPoint.X, (int)curveMidPoint.Y));
        }

        /// <summary>
        /// The buttons of the revolve options the pull tool serves: a full turn and a helix.
        /// </summary>
        public AxisDialog(GraphicsScene view, PullTool pullTool)
            : base(view, pullTool)
        {
            AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("Rotate360"));
            AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("RevolveHelix"));
        }
    }
}
