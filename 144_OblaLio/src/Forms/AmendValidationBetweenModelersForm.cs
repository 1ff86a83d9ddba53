using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Journal;

namespace OblaLio.Forms
{
    /// <summary>
    /// Journal replay across modelers: whether the auto-scale and rotation validations of a journal take the
    /// values recorded in the journal rather than those computed now. Replay takes the recorded values when
    /// the journal was recorded with the other modeler; these choices make it take them for the same modeler
    /// too (JournalHelper's flags, which replay reads). One form is open at a time.
    /// </summary>
    internal class AmendValidationBetweenModelersForm : UIBaseForm
    {
        private static AmendValidationBetweenModelersForm openForm;

        private readonly CheckBox autoScaleCheckBox;
        private readonly CheckBox rotationCheckBox;

        private AmendValidationBetweenModelersForm()
        {
            Text = "Validations between modelers";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);

            autoScaleCheckBox = new CheckBox
            {
                Text = "Use the journal's auto-scale values",
                AutoSize = true,
                Location = new Point(12, 12),
                Checked = JournalHelper.AutoScaleInfoUseJournalValues
            };
            rotationCheckBox = new CheckBox
            {
                Text = "Use the journal's rotation values",
                AutoSize = true,
                Location = new Point(12, 40),
                Checked = JournalHelper.RotationInfoUseJournalValues
            };
            var closeButton = new Button { Text = "Close", Location = new Point(232, 75), DialogResult = DialogResult.Cancel };
            closeButton.Click += (sender, e) => Close();

            autoScaleCheckBox.CheckedChanged += (sender, e) => JournalHelper.AutoScaleInfoUseJournalValues = autoScaleCheckBox.Checked;
            rotationCheckBox.CheckedChanged += (sender, e) => JournalHelper.RotationInfoUseJournalValues = rotationCheckBox.Checked;

            Controls.Add(autoScaleCheckBox);
            Controls.Add(rotationCheckBox);
            Controls.Add(closeButton);
            CancelButton = closeButton;
        }

        /// <summary>A new form, or null when one is open already (that one is brought to the front).</summary>
        public static AmendValidationBetweenModelersForm Create()
        {
            if (openForm != null && !openForm.IsDisposed)
            {
                openForm.Activate();
                return null;
            }
            openForm = new AmendValidationBetweenModelersForm();
            return openForm;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (openForm == this)
                openForm = null;
        }
    }
}
