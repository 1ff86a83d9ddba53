using System;
using System.Timers;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A driving dimension button.
    /// </summary>
    public class UITextBoxDrivingDimButton : MoveableUIObject
    {
        /// <summary>
        /// The width in pixels of the driving dimension button
        /// </summary>
        public static int Width = 23;

        /// <summary>
        /// The number of seconds for the certain time of mouse staying on the same item
        /// when you hover the cursor away and come back you wont see the tooltip
        /// </summary>
        public static int toolTipReshowDelay = 10;

        /// <summary>
        /// The resource name of the dinensionlable image.
        /// </summary>
        public static String Image = ApplicationHelper.Instance.IsDisco ? "OblaLio.Resources.ParameterIcon_defaultState.png" : "OblaLio.Resources.Parameterize.png";
        /// <summary>
        /// The resource name of the MouseOverimage.
        /// </summary>
        public static String ImageMouseOver = ApplicationHelper.Instance.IsDisco ? "OblaLio.Resources.ParameterIcon_mouseoverState.png" : "OblaLio.Resources.ParameterizeMouseOver.png";
        /// <summary>
        /// The resource name of the disabled image.
        /// </summary>
        public static String ImageDisabled = ApplicationHelper.Instance.IsDisco ? "OblaLio.Resources.ParameterIcon_disabledState.png" : "OblaLio.Resources.ParameterizeDisabled.png";

        private UICommand command;
        private Timer toolTipShowDelayTimer;
        private Timer toolTipShowDurationTimer;

        private double tooltipShownTime;
        private System.Windows.Controls.ToolTip toolTip;
        private string toolTipText;

        private bool isMouseOverDrivingDimBtn;

        /// <summary>
        /// Constructs a new UITextBoxDrivingDimButton
        /// </summary>
        /// <param name="parent">The parent of this button</param>
        /// <param name="command">Command which will be triggered while mouse is hovering over the object</param>
        public UITextBoxDrivingDimButton(UITextBoxObject parent, UICommand command=null) : base(parent)
        {
            this.command = command;
            // The tooltip and its timers exist only when the command has a non-empty hint; all
            // later tooltip code checks for this.
            this.toolTipText = command?.Hint;
            SetupTooltip();
        }

        /// <summary>
        /// Gets the MouseOverDrivingDimBtn till the point the mouse is on the driving
        /// dimension button. When it is true UITextBoxObject will highlight the button 
        /// </summary>
        public bool MouseOverDrivingDimBtn
        {
            get { return isMouseOverDrivingDimBtn; }
            set
            {
                // Repeated sets with the same value return early and do not restart the show
                // delay.
                if (isMouseOverDrivingDimBtn == value)
                {
                    return;
                }
                isMouseOverDrivingDimBtn = value;
                OnMouseOverChanged();
            }
        }

        private void OnMouseOverChanged()
        {
            if (isMouseOverDrivingDimBtn)
            {
                // Hovering starts a 500 ms one-shot delay before showing the tooltip. The timer is
                // null when there is no hint.
                toolTipShowDelayTimer?.Start();
            }
            else
            {
                toolTipShowDelayTimer?.Stop();
                HideToolTip();
            }
        }

        private void SetupTooltip()
        {
            if (!string.IsNullOrEmpty(toolTipText))
            {
                toolTip = new System.Windows.Controls.ToolTip()
                {
                    Content = new System.Windows.Controls.TextBlock() { Text = toolTipText }
                };

                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why showing
                // and hiding go through InvokeHelper.ExecuteOnMainThread.
                toolTipShowDelayTimer = new Timer();
                toolTipShowDelayTimer.Interval = 500;
                toolTipShowDelayTimer.AutoReset = false;
                toolTipShowDelayTimer.Elapsed += ToolTipShowDelayTimer_Elapsed;

                toolTipShowDurationTimer = new Timer();
                // Once shown, the tooltip is hidden after 5000 ms unless the mouse leaves first.
                toolTipShowDurationTimer.Interval = 5000;
                toolTipShowDurationTimer.AutoReset = false;
                toolTipShowDurationTimer.Elapsed += ToolTipShowDurationTimer_Elapsed;
            }
        }

        private void ToolTipShowDelayTimer_Elapsed(object sender, EventArgs e)
        {
            // Display the tooltip
            ShowToolTip();
        }

        private void ToolTipShowDurationTimer_Elapsed(object sender, EventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// Gets or sets whether the button is enabled.
        /// </summary>
        public bool Enabled
        { 
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the location at which the button should be drawn.
        /// </summary>
        public System.Drawing.Point Location
        {
            get;
            set;
        }

        /// <summary>
        /// Hides the tooltip
        /// </summary>
        public void HideToolTip()
        {
            if (toolTip == null)
                return;
            
            // IsOpen is set on the main thread, since WPF controls belong to the thread that
            // created them. The null check is repeated because Dispose may clear the field before
            // the queued call runs.
            InvokeHelper.ExecuteOnMainThread(() => {
                if (toolTip != null)
                    toolTip.IsOpen = false;
            });
            toolTipShowDurationTimer.Stop();
        }

        /// <summary>
        /// Shows the tool tip.
        /// </summary>
        public void ShowToolTip()
        {
            // Suppresses re-showing within toolTipReshowDelay seconds of the last show. Example:
            // shown at tick 100, hover again at 105, nothing shows; at 110 it shows again.
            if (toolTip == null || SwissClock.SecondsTick - tooltipShownTime < toolTipReshowDelay)
                return;
            
            InvokeHelper.ExecuteOnMainThread(() => {
                if (toolTip != null)
                    toolTip.IsOpen = true;
            });
            // The reshow window is measured from when showing was requested, not from when the
            // main thread opened the tooltip.
            tooltipShownTime = SwissClock.SecondsTick;
            toolTipShowDurationTimer.Start();
        }

        /// <summary>
        /// Performs gross hit detection.  For this kind of <c>UIObject</c>, it is usually better
        /// to just return the results of <see cref="UIObject.GetFirstHit"/>.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns>The SelectionHit, or SelectionHit.Empty.</returns>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHit.Empty; // Assume that the UITextBox has already been hit.
        }

        /// <summary>
        /// Renders the UITextBoxDrivingDimButton.  The rendering is done by the
        /// UITextBoxObject parent.
        /// </summary>
        /// <param name="render">A renderer to call with rendering operations.</param>
        /// <param name="pixelSize">The size of one screen pixel at the location of the object.</param>
        /// <param name="highLight">Whether the object should be drawn in the highlight color.</param>
        /// <returns>Always false, because the rendering is done by the parent object</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        /// <summary>
        /// Starts a mouse-tool click operation.
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // Clicks on a disabled button do nothing, including hiding the tooltip.
            if (Enabled)
            {
                base.StartClick(cursorRay);
                HideToolTip();
                command?.OnExecute();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="UITextBoxDrivingDimButton"/> and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True for releasing whole resources, False for releasing only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (toolTip != null)
                {
                    // Hides before clearing, because HideToolTip returns early once toolTip is
                    // null and would leave the popup open.
                    HideToolTip();
                    toolTip = null;
                }

                if (toolTipShowDelayTimer != null)
                {
                    toolTipShowDelayTimer.Elapsed -= ToolTipShowDelayTimer_Elapsed;
                    toolTipShowDelayTimer.Dispose();
                    toolTipShowDelayTimer = null;
                }

                if (toolTipShowDurationTimer != null)
                {
                    toolTipShowDurationTimer.Elapsed -= ToolTipShowDurationTimer_Elapsed;
                    toolTipShowDurationTimer.Dispose();
                    toolTipShowDurationTimer = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
