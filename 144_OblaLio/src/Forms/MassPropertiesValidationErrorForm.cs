using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Forms
{
    /// <summary>
    /// A form which lets the user know there were mass properties differences.
    /// </summary>
    public partial class MassPropertiesValidationErrorForm : UIBaseForm
    {
        /// <summary>
        /// The result of the form.
        /// </summary>
        public enum FormResult
        {
            /// <summary>
            /// Stop the validation.
            /// </summary>
            Stop,
            /// <summary>
            /// Continue the validation.
            /// </summary>
            Continue,
        }
        /// <summary>
        /// The result.
        /// </summary>
        public FormResult Result { get { return result; } }

        /// <summary>
        /// Defaults to Stop: the Close button and the title-bar close both leave it unchanged, and
        /// only a successful update sets Continue.
        /// </summary>
        FormResult result = FormResult.Stop;

        /// <summary> Expected mass properties. </summary>
        private readonly List<JournalMassPropertiesInfo> originalList;
        /// <summary> Actual mass properties, purely for window display purposes. Not used for fixup. </summary>
        private readonly List<JournalMassPropertiesInfo> actualList;

        private string journalFixupString;

        /// <summary>
        /// The copy button copies the actual mass properties as journal steps, numbered from the
        /// validation step as Update and Continue numbers them.
        /// </summary>
        public MassPropertiesValidationErrorForm(List<JournalMassPropertiesInfo> originalList, List<JournalMassPropertiesInfo> actualList)
        {
            InitializeComponent();
            this.originalList = originalList;
            this.actualList = actualList;
            journalFixupString = MakeJournalStrings(JournalManager.Instance.JournalReplayingStepNumber - originalList.Count, actualList);
            ValidationFormHelper.InitializeUpdateButton(updateJournalButton, toolTip1);
        }

        private IContainer components;
        private Label label1;
        private Button button1;
        private Button button2;
        private Button copyJournalLinesButton;
        private Button updateJournalButton;
        private ToolTip toolTip1;

        /// <summary>
        /// Also used by our caller, to dynamically construct what used to be a static journal fixup string.
        /// </summary>
        /// <param name="startStep"></param>
        /// <param name="massPropertyList"></param>
        /// <returns></returns>
        public static string MakeJournalStrings(long startStep, List<JournalMassPropertiesInfo> massPropertyList)
        {
            string journalFixup = string.Empty;
            // Emits one line per entry, numbering steps consecutively from startStep; startStep
            // 100 with two entries gives S=100 and S=101, each ending in a newline. An empty list
            // gives an empty string.
            foreach (JournalMassPropertiesInfo massProperties in massPropertyList)
            {
                journalFixup += string.Format("S={0};VC=RegenerateMassPropertiesValidationCommand;ValidateMassProperties={1}\n",
                    startStep++, massProperties);
            }
            return journalFixup;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using (MassPropertiesValidationDetailsForm detailsForm = new MassPropertiesValidationDetailsForm())
            {
                detailsForm.SetData(originalList, actualList);
                detailsForm.ShowDialog(this);
            }
        }

        private void copyJournalLinesButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures such as a null or empty string or a busy clipboard are ignored so the
                // dialog stays open.
                Clipboard.SetText(journalFixupString);
            }
            catch (Exception)
            {
            }
        }

        private void updateJournalButton_Click(object sender, EventArgs e)
        {
            if (!Session.JournalReader.AutoUpdating)
            {
                ValidationFormHelper.ShowUpdateButtonError(this);
                return;
            }
            // The assert only fires in debug builds; the if repeats the check so release builds
            // skip the update and close with Stop.
            Debug.Assert(originalList != null && originalList.Count > 0, "this should have been caught earlier");
            if (originalList != null && originalList.Count > 0)
            {
                /// We want to be sure to edit the validation step's journal step (S=[NNNN]), because that
                /// is how the form was initiated. The orginal journal debug code allowed both the object's edit step
                /// number as well as the validation step's number, so it was a bit fragile in that the edit step number
                /// didn't allow updating right after an edit; you first had to do any other step, then run validation,
                /// then update-and-continue.
                long validationStep = JournalManager.Instance.JournalReplayingStepNumber - originalList.Count;

                // validationStep is the replay step minus the entry count, e.g. step 110 with
                // three entries gives S=107, 108, 109.
                string original = MakeJournalStrings(validationStep, originalList);
                // Numbering the actual lines from the same step keeps the rewritten lines on the
                // original step numbers.
                string actual = MakeJournalStrings(validationStep, actualList);

                /// Careful!  Don't assume J.RI.SN = first J.ME.VSN, consider VSN[1] = kill, VSN[2] = create:
                /// After updating it, the journal reader will will be automagically be set to that line position,
                /// (J.RI.SN - remains), and if we don't sync it up to the new kill line,
                /// then during ExplicitValidationCommand._Validate(), we'll re-run the kill again, which the VM NRE on.
                long start = originalList[0].lineNumberInJournalFile;
                long end = CollectionHelper.GetLastMember(originalList).lineNumberInJournalFile;
                Session.JournalReader.AddOneUpdateInformation(start, (int)(end - start + 1), JournalUpdater.UpdatingType.KILL,
                    original, actual, false, originalList[0].journalLineState);

                result = FormResult.Continue;
            }
            // Closes whether or not an update was registered; Result tells the caller which.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label1 = new Label();
            button1 = new Button();
            button2 = new Button();
            copyJournalLinesButton = new Button();
            updateJournalButton = new Button();
            toolTip1 = new ToolTip(components);
            SuspendLayout();

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(28, 22);
            label1.Name = "label1";
            label1.Size = new Size(389, 13);
            label1.TabIndex = 0;
            label1.Text = "Validation Error: Measurements are different. Click details to see more information.";

            // button1
            button1.Location = new Point(324, 62);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 1;
            button1.Text = "Details...";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;

            // button2
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(405, 62);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 2;
            button2.Text = "Close";
            button2.UseVisualStyleBackColor = true;

            // copyJournalLinesButton
            copyJournalLinesButton.Location = new Point(139, 62);
            copyJournalLinesButton.Name = "copyJournalLinesButton";
            copyJournalLinesButton.Size = new Size(150, 23);
            copyJournalLinesButton.TabIndex = 1;
            copyJournalLinesButton.Text = "Copy Updated Journal Steps";
            copyJournalLinesButton.UseVisualStyleBackColor = true;
            copyJournalLinesButton.Click += copyJournalLinesButton_Click;

            // updateJournalButton
            updateJournalButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            updateJournalButton.Location = new Point(2, 62);
            updateJournalButton.Name = "updateJournalButton";
            updateJournalButton.Size = new Size(131, 23);
            updateJournalButton.TabIndex = 11;
            updateJournalButton.Text = "Update and Continue";
            updateJournalButton.UseVisualStyleBackColor = true;
            updateJournalButton.Click += updateJournalButton_Click;

            // MassPropertiesValidationErrorForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(492, 97);
            Controls.Add(updateJournalButton);
            Controls.Add(button2);
            Controls.Add(copyJournalLinesButton);
            Controls.Add(button1);
            Controls.Add(label1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "MassPropertiesValidationErrorForm";
            Text = "Validation Error - Mass Properties";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
