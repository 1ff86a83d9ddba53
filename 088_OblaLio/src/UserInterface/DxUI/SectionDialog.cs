/*
 * Shows the section-plane button strip for a graphics window, with buttons bound to commands
 * fetched by name from the command manager. CalcLocation caches the view's grid extent and the
 * window's section plane. It then either centres the strip along the bottom of the view or lets
 * the base class anchor it to the grid, and raises LocationChanged once the strip is placed.
 * DoRenderUpdate compares against the cached values so placement is recomputed only after a
 * change. The Visible getter hides the strip unless it belongs to the active view and the window
 * is showing its section.
 */
namespace OblaLio.UserInterface.DxUI
{
    using System;
    using System.Drawing;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UICommands;

    public class SectionDialog : PlaneStalkerDialog
    {
        BoxUV gridExtent;
        IPlane gridPlane;

        public SectionDialog(GraphicsWindow window, string name)
            : base(window, window.ActiveView)
        {
            this.Name = name;

            // Button size follows the user's grid guide size setting; ResetLocation reads the
            // setting again, so a later change can be applied to existing buttons.
            ToolOptionButtonSize toolOptionButtonSize = (UserSettings.Default.GridGuideSize == GridGuideSize.Small) ? ToolOptionButtonSize.Small : ToolOptionButtonSize.Large;

            // In this mode only the hide button is created, and it starts hidden; it still counts
            // toward the strip's width.
            if (ApplicationHelper.Instance.IsDisco)
            {
                Control control = AddButton(UICommandManager.Instance.GetUICommand("HideSection"), toolOptionButtonSize);

                control.ImageSize = new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(16), ApplicationHelper.Instance.ScaleDpiValue(16));

                control.Visible = false;
            }
            else
            {
                foreach (string commandname in Walk.Over(
                    "HideSection",
                    "SelectNewSketchPlane",
                    "MoveSketchPlane",
                    "ViewOntoSection"))
                {
                    Control control = AddButton(UICommandManager.Instance.GetUICommand(commandname), toolOptionButtonSize);

                    control.ImageSize = new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(16), ApplicationHelper.Instance.ScaleDpiValue(16));
                }
            }
        }

        // leaving this here in case we need to override dispose someday
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Visibility is computed on every read. The setter passes its value to the base, but the
        /// getter does not return that stored value.
        /// </summary>
        public override bool Visible
        {
            get
            {
                if (IncubatorOptions.ShowCockpit)
                    return false;
                if (License.Instance.IsViewer || License.Instance.IsReducedELMEVIK)
                {
                    return false;
                }

                // if we are not in the proper application, do not show
                bool windowMatchesParent = false;
                if (InteractionWindow.ActiveWindow != null)
                {
                    windowMatchesParent = (Parent == InteractionWindow.ActiveWindow.ActiveView);
                }
                return windowMatchesParent && Window.ShowSection;
            }
            set
            {
                base.Visible = value;
            }
        }

        public event EventHandler LocationChanged;
        public void InvokeLocationChanged()
        {
            EventHandler handler = LocationChanged;
            if (handler != null)
                handler(this, new EventArgs());
        }

        protected override void DoRenderUpdate()
        {
            if (View == null || Window == null)
                return;

            // CalcLocation refreshes both cached fields, so a grid or plane change triggers one
            // recalculation and later frames do nothing until the next change.
            if (this.gridExtent != View.GridExtent || this.gridPlane != Window.SectionPlane)
            {
                CalcLocation();
            }
        }

        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            // Compares host windows directly, on top of the base class's id check.
            if (e.NewValue != null && e.NewValue.HostWindow != Window)
                return;
            base.ActiveViewChanged(sender, e);

            if (View == null)
                return;

            // The dialog is removed and added again so the resource manager files it under the
            // Parent set by the base call.
            DialogResourceManager.Instance.RemoveDialog(this);
            DialogResourceManager.Instance.AddDialog(this.Parent, this);

            CalcLocation();
        }

        /// <summary>
        /// Re-lays out every button for the current size setting, then lets the base move and
        /// resize the strip. The minimal style overlaps neighbours by a DPI-scaled 3 pixels, while
        /// the other style leaves a DPI-scaled 4-pixel gap. For example, 24-pixel buttons with a
        /// scaled gap of 4 start at x 1, 29 and 57.
        /// </summary>
        public override void ResetLocation(bool calcLocation)
        {
            ToolOptionButtonSize toolOptionButtonSize = (UserSettings.Default.GridGuideSize == GridGuideSize.Small) ? ToolOptionButtonSize.Small : ToolOptionButtonSize.Large;
            int buttonIndex = 0;
            foreach (ToolOptionButton button in this.buttons)
            {
                button.ButtonSize = toolOptionButtonSize;

                if (MinimalHelper.Instance.IsMinimalSr)
                {
                    ((Control)button).Location = new System.Drawing.Point(1 + buttonIndex++ * (button.Width - ApplicationHelper.Instance.ScaleDpiValue(3)), 1);
                }
                else
                {
                    ((Control)button).Location = new System.Drawing.Point(1 + buttonIndex++ * (button.Width + ApplicationHelper.Instance.ScaleDpiValue(4)), 1);
                }
            }

            // The base call only moves the strip to the origin and resizes it; recalculation
            // happens here when calcLocation is true.
            base.ResetLocation(false);
            if (calcLocation)
                CalcLocation();
        }

        protected override void CalcLocation()
        {
            if (View == null)
                return;

            IInteractionWindow window = this.Window;
            if (window == null)
                return;

            IEvalSpace evalSpace = window.Object;
            if (evalSpace == null || evalSpace.IsDeleted)
                return;

            // update meta data
            this.gridExtent = View.GridExtent;
            this.gridPlane = window.SectionPlane;

            // do not display if non-positive extent
            if (this.gridExtent.IsEmpty)
                return;

            Size buttonSize = ((Control)buttons[0]).Size;

            if (UserSettings.Default.GridGuidePosition == GridGuidePosition.LowerCenter)
            {
                int buttonCount = buttons.Count;
                Size = new Size(buttonSize.Width * buttonCount + buttonSpacing * (buttonCount - 1) + 2, buttonSize.Height + 2);

                Size viewSize = View.Size;

                // Example: an 800×600 view and a 110×22 strip give a location of (345, 577), one
                // pixel above the bottom edge.
                Location = new System.Drawing.Point((viewSize.Width - Size.Width) / 2, viewSize.Height - Size.Height - 1);
            }
            else
            {
                CalcLocation(this.gridExtent, this.gridPlane, ButtonPlacement.EnsureVisible);
            }
            
            // Raised only when a placement was computed; the early returns above skip it.
            InvokeLocationChanged();
        }
    }
}
