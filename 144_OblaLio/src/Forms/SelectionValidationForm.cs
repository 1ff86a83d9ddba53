using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Forms
{
    /// <summary>
    /// A form to display selection validation errors met while a journal replays.
    /// </summary>
    public partial class SelectionValidationForm : Form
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
        /// Shows the differences of the results and the journal step that would record the actual
        /// selection, and waits for the tester to stop or continue the replay.
        /// </summary>
        public static FormResult Show(ValidationResults results, string journalFixupString)
        {
            using (SelectionValidationForm form = new SelectionValidationForm(results, journalFixupString))
            {
                form.ShowDialog();
                return form.Result;
            }
        }

        /// <summary>
        /// the result
        /// </summary>
        public FormResult Result { get { return result; } }

        /// <summary>
        /// Close and the title-bar close stop the replay; only Continue and a registered update
        /// continue it.
        /// </summary>
        private FormResult result = FormResult.Stop;

        /// <summary>
        /// Written into the journal by Update and Continue, and put on the clipboard by Copy.
        /// </summary>
        private readonly string journalFixupString;

        private SelectionValidationForm(ValidationResults results, string journalFixupString)
        {
            InitializeComponent();
            this.journalFixupString = journalFixupString;
            mainImage.Image = SystemIcons.Error.ToBitmap();
            detailsLabel.Text = results.GenerateBriefErrorMessage();
            textBox1.Text = string.Format("Expected ({0}):\r\n{1}\r\n\r\nActual ({2}):\r\n{3}",
                results.ExpectedCount, results.ExpectedConsolidatedItemList,
                results.ActualCount, results.ActualConsolidatedItemList);
            ValidationFormHelper.InitializeUpdateButton(updateJournalButton, toolTip1);
        }

        private IContainer components;
        private Button continueButton;
        private Button closeButton;
        private Button moreDetailsButton;
        private Button copyJournalLineButton;
        private Button updateJournalButton;
        private TextBox textBox1;
        private Label mainInstructionLabel;
        private PictureBox mainImage;
        private Label detailsLabel;
        private ToolTip toolTip1;

        private void moreDetailsButton_Click(object sender, EventArgs e)
        {
            textBox1.Visible = !textBox1.Visible;
        }

        private void updateJournalButton_Click(object sender, EventArgs e)
        {
            // Without auto-updating the journal cannot be rewritten, so the dialog stays open.
            if (!Session.JournalReader.AutoUpdating)
            {
                ValidationFormHelper.ShowUpdateButtonError(this);
                return;
            }

            Session.JournalReader.AddOneUpdateInformation(Session.JournalReader.LineNumber, 1,
                                                  JournalUpdater.UpdatingType.KILL,
                                                  Session.JournalReader.CurrentLine, journalFixupString);

            result = FormResult.Continue;
            Close();
        }

        private void copyJournalLineButton_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(journalFixupString);
            }
            catch (Exception)
            {
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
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
            closeButton = new Button();
            moreDetailsButton = new Button();
            copyJournalLineButton = new Button();
            updateJournalButton = new Button();
            textBox1 = new TextBox();
            mainInstructionLabel = new Label();
            mainImage = new PictureBox();
            detailsLabel = new Label();
            toolTip1 = new ToolTip(components);
            ((ISupportInitialize)mainImage).BeginInit();
            SuspendLayout();

            // continueButton
            continueButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            continueButton.Location = new Point(446, 424);
            continueButton.Name = "continueButton";
            continueButton.Size = new Size(75, 23);
            continueButton.TabIndex = 4;
            continueButton.Text = "Continue";
            continueButton.UseVisualStyleBackColor = true;
            continueButton.Click += continueButton_Click;

            // closeButton
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.Location = new Point(527, 424);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(75, 23);
            closeButton.TabIndex = 5;
            closeButton.Text = OblaLio.Properties.Resources.SelectionValidationClose;
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += closeButton_Click;

            // moreDetailsButton
            moreDetailsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            moreDetailsButton.Location = new Point(15, 383);
            moreDetailsButton.Name = "moreDetailsButton";
            moreDetailsButton.Size = new Size(150, 23);
            moreDetailsButton.TabIndex = 1;
            moreDetailsButton.Text = OblaLio.Properties.Resources.SelectionValidationMoreDetails;
            moreDetailsButton.UseVisualStyleBackColor = true;
            moreDetailsButton.Click += moreDetailsButton_Click;

            // copyJournalLineButton
            copyJournalLineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            copyJournalLineButton.Location = new Point(446, 383);
            copyJournalLineButton.Name = "copyJournalLineButton";
            copyJournalLineButton.Size = new Size(150, 23);
            copyJournalLineButton.TabIndex = 3;
            copyJournalLineButton.Text = "Copy Updated Journal Step";
            copyJournalLineButton.UseVisualStyleBackColor = true;
            copyJournalLineButton.Click += copyJournalLineButton_Click;

            // updateJournalButton
            updateJournalButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            updateJournalButton.Location = new Point(309, 383);
            updateJournalButton.Name = "updateJournalButton";
            updateJournalButton.Size = new Size(131, 23);
            updateJournalButton.TabIndex = 2;
            updateJournalButton.Text = "Update and Continue";
            updateJournalButton.UseVisualStyleBackColor = true;
            updateJournalButton.Click += updateJournalButton_Click;

            // textBox1
            textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBox1.Font = new Font("Consolas", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox1.Location = new Point(15, 104);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Size = new Size(586, 273);
            textBox1.TabIndex = 6;
            textBox1.Visible = false;

            // mainInstructionLabel
            mainInstructionLabel.Font = new Font("Microsoft Sans Serif", 11.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mainInstructionLabel.ForeColor = Color.DarkBlue;
            mainInstructionLabel.Location = new Point(66, 15);
            mainInstructionLabel.Name = "mainInstructionLabel";
            mainInstructionLabel.Size = new Size(536, 29);
            mainInstructionLabel.TabIndex = 13;
            mainInstructionLabel.Text = OblaLio.Properties.Resources.SelectionValidationInstruction;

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

            // SelectionValidationForm
            AcceptButton = continueButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(618, 459);
            ControlBox = false;
            Controls.Add(detailsLabel);
            Controls.Add(mainInstructionLabel);
            Controls.Add(mainImage);
            Controls.Add(moreDetailsButton);
            Controls.Add(updateJournalButton);
            Controls.Add(textBox1);
            Controls.Add(closeButton);
            Controls.Add(continueButton);
            Controls.Add(copyJournalLineButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectionValidationForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = OblaLio.Properties.Resources.SelectionValidationTitle;
            ((ISupportInitialize)mainImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
