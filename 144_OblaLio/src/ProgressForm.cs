using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The progress popup the main window shows over the view while a tracked operation runs: its
    /// title, the step bar, the current step's message, one bar and message a parallel task, and a
    /// button that stops the operation. It lives on the interrupt thread; the main window drives it
    /// through Invoke and shows it without taking the focus.
    /// </summary>
    public class ProgressForm : Form
    {
        private const int FormWidth = 320;
        private const int RowHeight = 20;
        private const int Spacing = 6;

        private readonly Label titleLabel;
        private readonly ProgressBar stepBar;
        private readonly Label detailLabel;
        private readonly Button button;
        private readonly List<ProgressBar> parallelBars = new List<ProgressBar>();
        private readonly List<Label> parallelLabels = new List<Label>();
        private ProgressPopupButton buttonStyle = ProgressPopupButton.Stop;
        private int numParallelTasks;

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = string.Empty;

            titleLabel = new Label { AutoEllipsis = true, Font = new Font(Font, FontStyle.Bold) };
            stepBar = new ProgressBar { Minimum = 0, Maximum = 1 };
            detailLabel = new Label { AutoEllipsis = true };
            button = new Button { Text = "Stop" };
            button.Click += Button_Click;
            Controls.Add(titleLabel);
            Controls.Add(stepBar);
            Controls.Add(detailLabel);
            Controls.Add(button);
            LayoutRows();
        }

        /// <summary>Shown without taking the focus from the main window.</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>Whether the popup may show at all (the user setting and the operation's option).</summary>
        public bool IsEnabled { get; set; }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value ?? string.Empty; }
        }

        public string DetailMessage
        {
            get { return detailLabel.Text; }
            set { detailLabel.Text = value ?? string.Empty; }
        }

        /// <summary>The button under the bars: none, or one that stops the operation.</summary>
        public ProgressPopupButton ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                button.Visible = value != ProgressPopupButton.None;
                button.Text = value == ProgressPopupButton.PauseMesh ? "Pause" : "Stop";
                LayoutRows();
            }
        }

        /// <summary>A transparent popup lets the view show through it.</summary>
        public bool ShowTransparent
        {
            get { return Opacity < 1.0; }
            set { Opacity = value ? 0.85 : 1.0; }
        }

        /// <summary>One bar and message row for each task that runs in parallel.</summary>
        public int NumParallelTasks
        {
            get { return numParallelTasks; }
            set
            {
                numParallelTasks = Math.Max(0, value);
                while (parallelBars.Count < numParallelTasks)
                {
                    var bar = new ProgressBar { Minimum = 0, Maximum = Math.Max(1, stepBar.Maximum) };
                    var label = new Label { AutoEllipsis = true };
                    parallelBars.Add(bar);
                    parallelLabels.Add(label);
                    Controls.Add(bar);
                    Controls.Add(label);
                }
                for (int i = 0; i < parallelBars.Count; i++)
                {
                    parallelBars[i].Visible = i < numParallelTasks;
                    parallelLabels[i].Visible = i < numParallelTasks;
                }
                LayoutRows();
            }
        }

        /// <summary>The height of the title, step bar, message and button alone (without the parallel rows).</summary>
        public int ShortHeight
        {
            get { return Height - numParallelTasks * 2 * (RowHeight + Spacing); }
        }

        /// <summary>Starts a new run of the given number of steps.</summary>
        public void SetStepCount(int stepCount)
        {
            stepBar.Maximum = Math.Max(1, stepCount);
            stepBar.Value = 0;
            foreach (ProgressBar bar in parallelBars)
            {
                bar.Maximum = stepBar.Maximum;
                bar.Value = 0;
            }
            DetailMessage = string.Empty;
        }

        public void UpdateStepCount(int stepCount)
        {
            stepBar.Maximum = Math.Max(1, stepCount);
            if (stepBar.Value > stepBar.Maximum)
                stepBar.Value = stepBar.Maximum;
        }

        public void UpdateStep(int stepNumber)
        {
            stepBar.Value = Math.Max(stepBar.Minimum, Math.Min(stepBar.Maximum, stepNumber));
        }

        public void UpdateParallelStep(int slotIndex, int stepNumber)
        {
            if (slotIndex < 0 || slotIndex >= parallelBars.Count)
                return;
            ProgressBar bar = parallelBars[slotIndex];
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, stepNumber));
        }

        public void UpdateParallelMessage(int slotIndex, string message)
        {
            if (slotIndex < 0 || slotIndex >= parallelLabels.Count)
                return;
            parallelLabels[slotIndex].Text = message ?? string.Empty;
        }

        /// <summary>
        /// Shows the popup at the location (screen coordinates), owned by the given window when the
        /// handle is not zero. Nothing shows while the popup is not enabled.
        /// </summary>
        public void Show(Point location, IntPtr ownerHandle)
        {
            if (!IsEnabled)
                return;
            Location = location;
            if (Visible)
                return;
            if (ownerHandle != IntPtr.Zero)
                Show(new OwnerWindow(ownerHandle));
            else
                Show();
        }

        private void LayoutRows()
        {
            int width = FormWidth - 2 * Spacing;
            int y = Spacing;
            titleLabel.SetBounds(Spacing, y, width, RowHeight);
            y += RowHeight + Spacing;
            stepBar.SetBounds(Spacing, y, width, RowHeight);
            y += RowHeight + Spacing;
            detailLabel.SetBounds(Spacing, y, width, RowHeight);
            y += RowHeight + Spacing;
            for (int i = 0; i < numParallelTasks; i++)
            {
                parallelBars[i].SetBounds(Spacing, y, width, RowHeight);
                y += RowHeight + Spacing;
                parallelLabels[i].SetBounds(Spacing, y, width, RowHeight);
                y += RowHeight + Spacing;
            }
            if (buttonStyle != ProgressPopupButton.None)
            {
                button.SetBounds(FormWidth - Spacing - 80, y, 80, RowHeight + 4);
                y += RowHeight + 4 + Spacing;
            }
            ClientSize = new Size(FormWidth, y);
        }

        /// <summary>
        /// The button asks the running operation to stop, as the interrupt button does: the
        /// modelers are signalled, then the session.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            DefaultModeler.Modeler.SignalAbort();
            DefaultModeler.MeshModeler.SignalAbort();
            Session.Current.Interrupt();
        }

        private sealed class OwnerWindow : IWin32Window
        {
            public OwnerWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
