using System;
using System.Globalization;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// Debug window that sets the relative tolerance new calculator validations take
    /// (SpecialResultsCalculationValidationWrapper.CurrentTolerance). Applying it writes the same
    /// journal step the journal replays (DebugSrCalculatorValidationToleranceCommand). One instance,
    /// made again once disposed.
    /// </summary>
    public class SrCalculatorValidationToleranceForm : Form
    {
        private static SrCalculatorValidationToleranceForm instance;

        private readonly TextBox toleranceTextBox = new TextBox();
        private readonly Button applyButton = new Button();
        private readonly Button closeButton = new Button();

        public static SrCalculatorValidationToleranceForm Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new SrCalculatorValidationToleranceForm();
                return instance;
            }
        }

        private SrCalculatorValidationToleranceForm()
        {
            Text = "Special Results Calculator Validation Tolerance";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(300, 70);

            var label = new Label { Text = "Relative tolerance:", Left = 8, Top = 11, Width = 110 };
            toleranceTextBox.SetBounds(120, 8, 170, 20);
            applyButton.Text = "Apply";
            applyButton.SetBounds(134, 40, 75, 23);
            applyButton.Click += applyButton_Click;
            closeButton.Text = "Close";
            closeButton.SetBounds(215, 40, 75, 23);
            closeButton.Click += (sender, e) => Hide();
            Controls.AddRange(new Control[] { label, toleranceTextBox, applyButton, closeButton });
            AcceptButton = applyButton;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                toleranceTextBox.Text = SpecialResultsCalculationValidationWrapper.CurrentTolerance.ToString(CultureInfo.CurrentCulture);
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            float tolerance;
            if (!float.TryParse(toleranceTextBox.Text, out tolerance))
            {
                toleranceTextBox.Text = SpecialResultsCalculationValidationWrapper.CurrentTolerance.ToString(CultureInfo.CurrentCulture);
                return;
            }
            SpecialResultsCalculationValidationWrapper.CurrentTolerance = tolerance;
            JournalManager.Instance.WriteJournalStepLine("Special Results Calculator Validation Tolerance",
                JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" + "DebugSrCalculatorValidationToleranceCommand", tolerance);
        }
    }
}
