/*
 * Shows a modal dialog that reports a context menu validation error found while replaying a
 * journal, and lets the user stop, continue, or rewrite the current journal line. The static Show
 * method builds the form, blocks in ShowDialog, and returns the Result that the closing button
 * set. The fixup line given to the constructor is kept for both the clipboard copy and the journal
 * update. Update and Continue works only while the session's journal reader is auto-updating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UserInterface;


namespace OblaLio.Forms
{
    /// <summary>
    /// A form to display context menu validation errors.
    /// </summary>
    public partial class ContextMenuValidationForm : Form
    {
        /// <summary>
        /// The results for this dialog.
        /// </summary>
        public enum FormResult
        {
            /// <summary>
            /// Stop the journal.
            /// </summary>
            Stop,
            /// <summary>
            /// Continue the journal.
            /// </summary>
            Continue,
        }

        /// <summary>
        /// Show an instance of this form.
        /// </summary>
        /// <param name="errorSummary"></param>
        /// <param name="menuErrorString"></param>
        /// <param name="journalFixupString"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static FormResult Show(string errorSummary,
                                      string menuErrorString,
                                      string journalFixupString,
                                      long step)
        {
            using (ContextMenuValidationForm form = new ContextMenuValidationForm(errorSummary, menuErrorString, journalFixupString, step))
            {
                form.ShowDialog();
                // Result is read after ShowDialog returns but before the using block disposes the
                // form, so the button's choice is still available.
                return form.Result;
            }
        }
        /// <summary>
        /// the result
        /// </summary>
        public FormResult Result { get { return result; } }
        /// <summary>
        /// Starts as Continue, so a close that goes through neither Stop nor Continue (there is no
        /// CancelButton) still lets the journal carry on.
        /// </summary>
        private FormResult result = FormResult.Continue;


        private readonly string journalFixupString;    // our tail journal line

        /// <summary>
        /// Shows the error summary under the instruction, the menu comparison in the text box, and
        /// the journal step the validation ran at.
        /// </summary>
        private ContextMenuValidationForm(string errorSummary, string menuErrorString, string journalFixupString, long step)
        {
            InitializeComponent();
            this.journalFixupString = journalFixupString;
            mainImage.Image = SystemIcons.Error.ToBitmap();
            mainInstructionLabel.Text = string.Format("A validation error occurred at step {0}", step);
            detailsLabel.Text = errorSummary;
            textBox1.Text = menuErrorString;
            // This setup step is shared with the mass properties validation form, so both dialogs
            // prepare their update button the same way.
            ValidationFormHelper.InitializeUpdateButton(updateJournalButton, toolTip1);
        }

        private IContainer components;
        private Button continueButton;
        private Button copyJournalLineButton;
        private TextBox textBox1;
        private Button stopButton;
        private Button updateJournalButton;
        private Label mainInstructionLabel;
        private PictureBox mainImage;
        private Label detailsLabel;
        private ToolTip toolTip1;


        private void updateJournalButton_Click(object sender, EventArgs e)
        {
            // When the reader is not auto-updating, the helper shows its error and the dialog
            // stays open, so the user must still choose Stop or Continue.
            if (!Session.JournalReader.AutoUpdating)
            {
                ValidationFormHelper.ShowUpdateButtonError(this);
                return;
            }

            // Queues a KILL update that spans one line at the reader's current line number,
            // pairing the current line's text with the fixup line.
            Session.JournalReader.AddOneUpdateInformation(Session.JournalReader.LineNumber, 1,
                                                  JournalUpdater.UpdatingType.KILL,
                                                  Session.JournalReader.CurrentLine, journalFixupString);

            // The result is set explicitly before closing, so the caller's journal carries on
            // after the update has been queued.
            result = FormResult.Continue;
            Close();
        }

        private void copyJournalLineButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard.SetText throws on a null or empty string and when the clipboard is
                // busy; any failure is swallowed, so the copy then does nothing.
                Clipboard.SetText(journalFixupString);
            }
            catch (Exception)
            {
            }
        }


        private void stopButton_Click(object sender, EventArgs e)
        {
            // Stop is set only here; every other way of closing leaves Continue.
            result = FormResult.Stop;
            Close();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            result = FormResult.Continue;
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
            continueButton = new Button();
            copyJournalLineButton = new Button();
            textBox1 = new TextBox();
            stopButton = new Button();
            updateJournalButton = new Button();
            mainInstructionLabel = new Label();
            mainImage = new PictureBox();
            detailsLabel = new Label();
            toolTip1 = new ToolTip(components);
            ((ISupportInitialize)mainImage).BeginInit();
            SuspendLayout();

            // continueButton
            continueButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            continueButton.Location = new Point(527, 424);
            continueButton.Name = "continueButton";
            continueButton.Size = new Size(75, 23);
            continueButton.TabIndex = 4;
            continueButton.Text = "Continue";
            continueButton.UseVisualStyleBackColor = true;
            continueButton.Click += continueButton_Click;

            // copyJournalLineButton
            copyJournalLineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            copyJournalLineButton.Location = new Point(446, 383);
            copyJournalLineButton.Name = "copyJournalLineButton";
            copyJournalLineButton.Size = new Size(150, 23);
            copyJournalLineButton.TabIndex = 3;
            copyJournalLineButton.Text = "Copy Updated Journal Step";
            copyJournalLineButton.UseVisualStyleBackColor = true;
            copyJournalLineButton.Click += copyJournalLineButton_Click;

            // textBox1
            textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBox1.Font = new Font("Consolas", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox1.Location = new Point(15, 104);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Size = new Size(586, 273);
            textBox1.TabIndex = 6;

            // stopButton
            stopButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            stopButton.Location = new Point(446, 424);
            stopButton.Name = "stopButton";
            stopButton.Size = new Size(75, 23);
            stopButton.TabIndex = 4;
            stopButton.Text = "Stop";
            stopButton.UseVisualStyleBackColor = true;
            stopButton.Click += stopButton_Click;

            // updateJournalButton
            updateJournalButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            updateJournalButton.Location = new Point(309, 383);
            updateJournalButton.Name = "updateJournalButton";
            updateJournalButton.Size = new Size(131, 23);
            updateJournalButton.TabIndex = 11;
            updateJournalButton.Text = "Update and Continue";
            updateJournalButton.UseVisualStyleBackColor = true;
            updateJournalButton.Click += updateJournalButton_Click;

            // mainInstructionLabel
            mainInstructionLabel.Font = new Font("Microsoft Sans Serif", 11.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mainInstructionLabel.ForeColor = Color.DarkBlue;
            mainInstructionLabel.Location = new Point(66, 15);
            mainInstructionLabel.Name = "mainInstructionLabel";
            mainInstructionLabel.Size = new Size(536, 29);
            mainInstructionLabel.TabIndex = 13;
            mainInstructionLabel.Text = "A validation error occurred";

            // mainImage
            mainImage.Location = new Point(12, 12);
            mainImage.Name = "mainImage";
            mainImage.Size = new Size(48, 50);
            mainImage.TabIndex = 12;
            mainImage.TabStop = false;

            // detailsLabel
            detailsLabel.Location = new Point(67, 44);
            detailsLabel.Name = "detailsLabel";
            detailsLabel.Size = new Size(529, 57);
            detailsLabel.TabIndex = 14;
            detailsLabel.Text = "label1";

            // ContextMenuValidationForm
            AcceptButton = continueButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(618, 459);
            ControlBox = false;
            Controls.Add(detailsLabel);
            Controls.Add(mainInstructionLabel);
            Controls.Add(mainImage);
            Controls.Add(updateJournalButton);
            Controls.Add(textBox1);
            Controls.Add(stopButton);
            Controls.Add(continueButton);
            Controls.Add(copyJournalLineButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContextMenuValidationForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Validation Error - Context Menu";
            ((ISupportInitialize)mainImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }

}
