/*
 * Shows a modal dialog that compares an actual image with its expected baseline and a difference
 * image, and lets the user stop, continue, or replace the baseline with the actual image. Show
 * builds the form, puts the message in the status bar, runs it modally and returns the result,
 * which stays Stop unless a continue path sets it. Mode, dim, highlight and zoom changes all end
 * in UpdateCompositeImage, which passes the current settings to ImageCompareHelper. Updating the
 * baseline checks out the expected file, copies the actual file over it, deletes the actual and
 * difference files, and may check the file in with a comment. The check-in choice and user name
 * live in static fields: OnClosed writes them and the next constructor reads them.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using OblaLio.Properties;
using OblaLio.UserInterface;

using Color = System.Drawing.Color;

#endregion

namespace OblaLio
{
    public partial class ImageCompareValidationForm : Form
    {
        /// <summary>
        /// Outcome returned by Show; Stop unless the Continue or Update &amp; Continue button
        /// closes the form.
        /// </summary>
        public enum FormResult
        {
            Stop,
            Continue
        }
    
        readonly Bitmap actual;
        readonly Bitmap expected;
        readonly Bitmap difference;
        readonly string actualFile;
        readonly string expectedFile;
        readonly string diffFile;
        const string comment = "Updated baseline image for '{0}'";
        /// <summary>
        /// Shared by every dialog in the process; saved in OnClosed and copied into the user box by
        /// the next constructor.
        /// </summary>
        static string user;
        /// <summary>
        /// While set through SetFlag in the constructor, the dim and highlight handlers skip
        /// redrawing, so setting the controls there does not trigger early redraws.
        /// </summary>
        readonly Flag ignoreCheckBoxCheckedChanged = new Flag();
        /// <summary>
        /// Static and false until a dialog closes, so the first dialog shows the check-in box
        /// unchecked even though InitializeComponent checks it.
        /// </summary>
        static bool checkinAutomatically;
        FormResult result = FormResult.Stop;
        /// <summary>
        /// Passed by reference on every redraw, so a value ImageCompareHelper stores here survives
        /// until the next redraw.
        /// </summary>
        Rectangle? cachedHighlightRect;
        /// <summary>
        /// Kept in the range 1 to maxZoomFactor by the zoom handlers; starts at 3.
        /// </summary>
        int zoomFactor = 3;
        const int maxZoomFactor = 6;
        /// <summary>
        /// Set once an update succeeds; commentTextBox_TextChanged then keeps the Update button
        /// disabled whatever the comment.
        /// </summary>
        bool baselineUpdated;

        IContainer components;
        Button stopButton;
        CheckBox dimCheckBox;
        PictureBox compositePictureBox;
        Button zoomInButton;
        Button zoomOutButton;
        CheckBox highlightCheckBox;
        Button continueButton;
        Button updateBaseLineButton;
        TextBox commentTextBox;
        GroupBox groupBox1;
        Label label1;
        Label tfExeWarningLabel;
        CheckBox checkInAutomaticallyCheckBox;
        CheckBox actualButton;
        CheckBox comparisonButton;
        CheckBox expectedButton;
        System.Windows.Forms.Panel compositePanel;
        TextBox userTextBox;
        Label userLabel;
        Button updateAndContinueButton;
        StatusStrip statusStrip;
        ToolStripStatusLabel toolStripStatusLabel;
        GroupBox compareGroupBox2;

        /// <summary>
        /// The dialog over the three images, in the comparison view, with the default comment for
        /// the expected image's file; the user name and the check-in choice are those of the last
        /// dialog.
        /// </summary>
        ImageCompareValidationForm(Bitmap actual, string actualFile, Bitmap expected, string expectedFile,
                                   Bitmap difference, string diffFile)
        {
            this.actual = actual;
            this.actualFile = actualFile;
            this.expected = expected;
            this.expectedFile = expectedFile;
            this.difference = difference;
            this.diffFile = diffFile;

            InitializeComponent();

            // Sets the controls without redrawing; the single redraw happens at the end of the
            // constructor.
            using (new SetFlag(ignoreCheckBoxCheckedChanged))
            {
                checkInAutomaticallyCheckBox.Checked = checkinAutomatically;
                userTextBox.Text = user;
                Mode = DisplayMode.Comparison;
            }

            // For an expected file "c:\img\shot.png" this gives "Updated baseline image for
            // 'shot.png'".
            commentTextBox.Text = string.Format(comment, Path.GetFileName(expectedFile));
            // The format string is never empty, so this leaves the Update button enabled.
            updateBaseLineButton.Enabled = !string.IsNullOrEmpty(commentTextBox.Text);
            EnableZoomControls();
            UpdateCompositeImage();
        }

        public static FormResult Show(Bitmap actual, string actualFile, Bitmap expected, string expectedFile,
                                      Bitmap difference,
                                      string diffFile, string message)
        {
            using (var form = new ImageCompareValidationForm(actual, actualFile, expected, expectedFile, difference, diffFile))
            {
                form.toolStripStatusLabel.Text = message;
                // ShowDialog blocks until a handler or the window closes the form; the result is
                // read before the using block disposes it.
                form.ShowDialog();
                return form.Result;
            }
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        public FormResult Result
        {
            get
            {
                return result;
            }
        }

        private void dimCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreCheckBoxCheckedChanged)
            {
                UpdateCompositeImage();
            }
        }

        private void highlightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreCheckBoxCheckedChanged)
            {
                UpdateCompositeImage();
            }
        }

        void UpdateCompositeImage()
        {
            var stamp = SwissClock.SecondsTick;
            // Dimming only applies in the comparison view; in the Actual and Expected views it is
            // ignored even when checked.
            var dim = Mode == DisplayMode.Comparison && dimCheckBox.Checked;
            var highlight = highlightCheckBox.Checked;
            ImageCompareHelper.UpdateCompositeImage(actual, expected, difference, Mode, dim, highlight, zoomFactor,
                compositePanel, compositePictureBox, ref cachedHighlightRect);
        }

        private void EnableControls()
        {
            var displayMode = Mode;
            dimCheckBox.Enabled = displayMode == DisplayMode.Comparison;
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            // Steps one level per click and clamps, so clicking at 6 leaves the zoom at 6.
            zoomFactor++;
            if (zoomFactor > maxZoomFactor)
                zoomFactor = maxZoomFactor;
            EnableZoomControls();
            UpdateCompositeImage();
        }

        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            zoomFactor--;
            if (zoomFactor < 1)
                zoomFactor = 1;
            EnableZoomControls();
            UpdateCompositeImage();
        }

        private void EnableZoomControls()
        {
            // At 6 only zoom-out is enabled, and at 1 only zoom-in.
            zoomInButton.Enabled = zoomFactor < maxZoomFactor;
            zoomOutButton.Enabled = zoomFactor > 1;
        }

        private void stopButton_Click(object sender, EventArgs e)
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
        /// Returns true only after the copy, and the check-in if chosen, both succeed. The
        /// confirmation box appears only when ask is true (the Update button) and auto check-in is
        /// checked.
        /// </summary>
        private bool UpdateBaseLine(bool ask)
        {
            using (new SetWaitCursor(false))
            {
                bool goAhead = true;
                if (checkInAutomaticallyCheckBox.Checked & ask)
                {
                    if (MessageBox.Show("Are you sure you want to update the Baseline?", "Update Baseline Confirmation",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return false;
                }
                if (goAhead)
                {
                    if (!CheckoutAndCopyActualToBaseline(actualFile, expectedFile))
                        return false;
                    // The difference file is removed only after the actual image has replaced the
                    // baseline.
                    File.Delete(diffFile);
                    if (checkInAutomaticallyCheckBox.Checked)
                    {
                        string finalComment;
                        // With user "build" and comment "Fix", the check-in comment becomes
                        // "build: Fix"; a blank user leaves just the comment.
                        string user = userTextBox.Text;
                        if (!string.IsNullOrWhiteSpace(user))
                            finalComment = string.Format("{0}: {1}", user, commentTextBox.Text);
                        else
                            finalComment = commentTextBox.Text;
                        if (!TfsHelper.Checkin(expectedFile, finalComment))
                            return false;
                    }
                }
                // Only the Update button is disabled; Update & Continue stays enabled.
                baselineUpdated = true;
                updateBaseLineButton.Enabled = false;
                return true;
            }
        }

        /// <summary>
        /// Returns false with no message when the source-control program is missing or the checkout
        /// fails, and with a message box when a file step throws.
        /// </summary>
        static bool CheckoutAndCopyActualToBaseline(string actualFile, string expectedFile)
        {
            if (!TfsHelper.ProgramExists())
                return false;
            if (!TfsHelper.IsCheckedOut(expectedFile))
            {
                if (!TfsHelper.Checkout(expectedFile))
                    return false;
            }
            // For "a-BL-1.png" this gives "a-OLD-1.png", which is deleted if it exists.
            string oldTempFile = expectedFile.Replace("-BL-", "-OLD-");
            try
            {
                if (File.Exists(oldTempFile))
                    File.Delete(oldTempFile);
                // Runs while the old baseline is still on disk, before it is overwritten.
                ImageCompareHelper.TransferTransparentPixels(expectedFile, actualFile);
                // The baseline is overwritten in place, so it stays if the copy fails.
                File.Copy(actualFile, expectedFile, true);
                File.Delete(actualFile);
            }
            catch (Exception ex)
            {
                // Any exception in the file steps is shown to the user and gives a false result.
                MessageBox.Show(ex.Message, "Update Baseline");
                return false;
            }
            return true;
        }

        private void updateBaseLineButton_Click(object sender, EventArgs e)
        {
            UpdateBaseLine(true);
        }

        private void updateAndContinueButton_Click(object sender, EventArgs e)
        {
            if (UpdateBaseLine(false))
            {
                result = FormResult.Continue;
                Close();
            }
        }

        private void commentTextBox_TextChanged(object sender, EventArgs e)
        {
            // Re-enables the Update button for a non-empty comment, but never after a successful
            // update.
            updateBaseLineButton.Enabled = !baselineUpdated && !string.IsNullOrEmpty(commentTextBox.Text);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Saves the choice and the user name for the next dialog's constructor.
            checkinAutomatically = checkInAutomaticallyCheckBox.Checked;
            user = userTextBox.Text;
            base.OnClosed(e);
        }

        DisplayMode Mode
        {
            get
            {
                // The mode is Comparison, Actual or Expected only when exactly that button is
                // checked; any other combination counts as Comparison.
                if (comparisonButton.Checked && !actualButton.Checked && !expectedButton.Checked)
                    return DisplayMode.Comparison;
                if (!comparisonButton.Checked && actualButton.Checked && !expectedButton.Checked)
                    return DisplayMode.Actual;
                if (!comparisonButton.Checked && !actualButton.Checked && expectedButton.Checked)
                    return DisplayMode.Expected;
                return DisplayMode.Comparison;
            }
            set
            {
                switch (value)
                {
                    case DisplayMode.Comparison:
                        comparisonButton.Checked = true;
                        actualButton.Checked = false;
                        expectedButton.Checked = false;
                        break;
                    case DisplayMode.Actual:
                        comparisonButton.Checked = false;
                        actualButton.Checked = true;
                        expectedButton.Checked = false;
                        break;
                    case DisplayMode.Expected:
                        comparisonButton.Checked = false;
                        actualButton.Checked = false;
                        expectedButton.Checked = true;
                        break;
                }
                // The setter always leaves exactly one button checked, then enables dimming only
                // for Comparison.
                EnableControls();
            }
        }

        private void comparisonButton_MouseClick(object sender, MouseEventArgs e)
        {
            // A click toggles the button first; the setter then checks it again, so clicking
            // Comparison while it is selected keeps Comparison.
            Mode = DisplayMode.Comparison;
            UpdateCompositeImage();
        }

        private void actualButton_MouseClick(object sender, MouseEventArgs e)
        {
            // The click has already toggled the button. Clicking Actual from Comparison selects
            // Actual, and clicking it again while Actual is shown unchecks it and switches to
            // Expected.
            Mode = actualButton.Checked ? DisplayMode.Actual : DisplayMode.Expected;
            UpdateCompositeImage();
        }

        private void expectedButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Mirrors the Actual handler: clicking Expected while it is shown switches to Actual.
            Mode = expectedButton.Checked ? DisplayMode.Expected : DisplayMode.Actual;
            UpdateCompositeImage();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components only when called from Dispose.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires their events; the handlers above run
        /// only through these registrations.
        /// </summary>
        private void InitializeComponent()
        {
            compositePictureBox = new PictureBox();
            stopButton = new Button();
            dimCheckBox = new CheckBox();
            zoomInButton = new Button();
            zoomOutButton = new Button();
            highlightCheckBox = new CheckBox();
            continueButton = new Button();
            updateBaseLineButton = new Button();
            commentTextBox = new TextBox();
            groupBox1 = new GroupBox();
            userTextBox = new TextBox();
            userLabel = new Label();
            label1 = new Label();
            updateAndContinueButton = new Button();
            tfExeWarningLabel = new Label();
            checkInAutomaticallyCheckBox = new CheckBox();
            actualButton = new CheckBox();
            comparisonButton = new CheckBox();
            expectedButton = new CheckBox();
            compositePanel = new System.Windows.Forms.Panel();
            statusStrip = new StatusStrip();
            toolStripStatusLabel = new ToolStripStatusLabel();
            compareGroupBox2 = new GroupBox();
            ((ISupportInitialize)compositePictureBox).BeginInit();
            groupBox1.SuspendLayout();
            compositePanel.SuspendLayout();
            statusStrip.SuspendLayout();
            compareGroupBox2.SuspendLayout();
            SuspendLayout();
            //
            // compositePictureBox
            //
            compositePictureBox.BorderStyle = BorderStyle.FixedSingle;
            compositePictureBox.Location = new Point(0, 0);
            compositePictureBox.Name = "compositePictureBox";
            compositePictureBox.Size = new Size(300, 150);
            compositePictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            compositePictureBox.TabIndex = 0;
            compositePictureBox.TabStop = false;
            //
            // stopButton
            //
            stopButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            stopButton.Location = new Point(998, 718);
            stopButton.Name = "stopButton";
            stopButton.Size = new Size(84, 23);
            stopButton.TabIndex = 1;
            stopButton.Text = "Stop";
            stopButton.UseVisualStyleBackColor = true;
            stopButton.Click += stopButton_Click;
            //
            // dimCheckBox
            //
            dimCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dimCheckBox.AutoSize = true;
            dimCheckBox.Location = new Point(6, 53);
            dimCheckBox.Name = "dimCheckBox";
            dimCheckBox.Size = new Size(44, 17);
            dimCheckBox.TabIndex = 3;
            dimCheckBox.Text = "Dim";
            dimCheckBox.UseVisualStyleBackColor = true;
            dimCheckBox.CheckedChanged += dimCheckBox_CheckedChanged;
            //
            // zoomInButton
            //
            zoomInButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            zoomInButton.Image = ImageResources.ZoomAreaIn;
            zoomInButton.ImageAlign = ContentAlignment.MiddleLeft;
            zoomInButton.Location = new Point(262, 24);
            zoomInButton.Name = "zoomInButton";
            zoomInButton.Size = new Size(25, 24);
            zoomInButton.TabIndex = 9;
            zoomInButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            zoomInButton.UseVisualStyleBackColor = true;
            zoomInButton.Click += zoomInButton_Click;
            //
            // zoomOutButton
            //
            zoomOutButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            zoomOutButton.Image = ImageResources.ZoomAreaOut;
            zoomOutButton.ImageAlign = ContentAlignment.MiddleLeft;
            zoomOutButton.Location = new Point(293, 24);
            zoomOutButton.Name = "zoomOutButton";
            zoomOutButton.Size = new Size(25, 24);
            zoomOutButton.TabIndex = 10;
            zoomOutButton.TextAlign = ContentAlignment.MiddleLeft;
            zoomOutButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            zoomOutButton.UseVisualStyleBackColor = true;
            zoomOutButton.Click += zoomOutButton_Click;
            //
            // highlightCheckBox
            //
            highlightCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            highlightCheckBox.AutoSize = true;
            highlightCheckBox.Location = new Point(6, 76);
            highlightCheckBox.Name = "highlightCheckBox";
            highlightCheckBox.Size = new Size(122, 17);
            highlightCheckBox.TabIndex = 11;
            highlightCheckBox.Text = "Highlight differences";
            highlightCheckBox.UseVisualStyleBackColor = true;
            highlightCheckBox.CheckedChanged += highlightCheckBox_CheckedChanged;
            //
            // continueButton
            //
            continueButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            continueButton.DialogResult = DialogResult.OK;
            continueButton.Location = new Point(998, 686);
            continueButton.Name = "continueButton";
            continueButton.Size = new Size(84, 23);
            continueButton.TabIndex = 1;
            continueButton.Text = "Continue";
            continueButton.UseVisualStyleBackColor = true;
            continueButton.Click += continueButton_Click;
            //
            // updateBaseLineButton
            //
            updateBaseLineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            updateBaseLineButton.Location = new Point(370, 43);
            updateBaseLineButton.Name = "updateBaseLineButton";
            updateBaseLineButton.Size = new Size(119, 23);
            updateBaseLineButton.TabIndex = 12;
            updateBaseLineButton.Text = "Update";
            updateBaseLineButton.UseVisualStyleBackColor = true;
            updateBaseLineButton.Click += updateBaseLineButton_Click;
            //
            // commentTextBox
            //
            commentTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            commentTextBox.Location = new Point(73, 19);
            commentTextBox.Name = "commentTextBox";
            commentTextBox.Size = new Size(416, 20);
            commentTextBox.TabIndex = 13;
            commentTextBox.TextChanged += commentTextBox_TextChanged;
            //
            // groupBox1
            //
            groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBox1.Controls.Add(userTextBox);
            groupBox1.Controls.Add(userLabel);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(updateAndContinueButton);
            groupBox1.Controls.Add(updateBaseLineButton);
            groupBox1.Controls.Add(commentTextBox);
            groupBox1.Controls.Add(tfExeWarningLabel);
            groupBox1.Controls.Add(checkInAutomaticallyCheckBox);
            groupBox1.Location = new Point(481, 658);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(495, 106);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Update Baseline";
            //
            // userTextBox
            //
            userTextBox.Location = new Point(73, 45);
            userTextBox.Name = "userTextBox";
            userTextBox.Size = new Size(75, 20);
            userTextBox.TabIndex = 15;
            //
            // userLabel
            //
            userLabel.AutoSize = true;
            userLabel.Location = new Point(13, 48);
            userLabel.Name = "userLabel";
            userLabel.Size = new Size(32, 13);
            userLabel.TabIndex = 14;
            userLabel.Text = "User:";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(13, 22);
            label1.Name = "label1";
            label1.Size = new Size(54, 13);
            label1.TabIndex = 14;
            label1.Text = "Comment:";
            //
            // updateAndContinueButton
            //
            updateAndContinueButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            updateAndContinueButton.ForeColor = Color.Red;
            updateAndContinueButton.Location = new Point(370, 72);
            updateAndContinueButton.Name = "updateAndContinueButton";
            updateAndContinueButton.Size = new Size(119, 23);
            updateAndContinueButton.TabIndex = 12;
            updateAndContinueButton.Text = "Update && Continue";
            updateAndContinueButton.UseVisualStyleBackColor = true;
            updateAndContinueButton.Click += updateAndContinueButton_Click;
            //
            // tfExeWarningLabel
            //
            tfExeWarningLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tfExeWarningLabel.ForeColor = Color.DarkRed;
            tfExeWarningLabel.Location = new Point(9, 81);
            tfExeWarningLabel.Name = "tfExeWarningLabel";
            tfExeWarningLabel.Size = new Size(309, 18);
            tfExeWarningLabel.TabIndex = 7;
            tfExeWarningLabel.Text = "Could not find tf.exe. Update the PATH environment variable";
            tfExeWarningLabel.Visible = false;
            //
            // checkInAutomaticallyCheckBox
            //
            checkInAutomaticallyCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkInAutomaticallyCheckBox.AutoSize = true;
            checkInAutomaticallyCheckBox.Checked = true;
            checkInAutomaticallyCheckBox.CheckState = CheckState.Checked;
            checkInAutomaticallyCheckBox.Location = new Point(154, 47);
            checkInAutomaticallyCheckBox.Name = "checkInAutomaticallyCheckBox";
            checkInAutomaticallyCheckBox.Size = new Size(176, 17);
            checkInAutomaticallyCheckBox.TabIndex = 3;
            checkInAutomaticallyCheckBox.Text = "Check in changes automatically";
            checkInAutomaticallyCheckBox.UseVisualStyleBackColor = true;
            //
            // actualButton
            //
            actualButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            actualButton.Appearance = Appearance.Button;
            actualButton.Location = new Point(104, 24);
            actualButton.Name = "actualButton";
            actualButton.Size = new Size(67, 23);
            actualButton.TabIndex = 13;
            actualButton.Text = "Actual";
            actualButton.TextAlign = ContentAlignment.MiddleCenter;
            actualButton.UseVisualStyleBackColor = true;
            actualButton.MouseClick += actualButton_MouseClick;
            //
            // comparisonButton
            //
            comparisonButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            comparisonButton.Appearance = Appearance.Button;
            comparisonButton.Location = new Point(6, 24);
            comparisonButton.Name = "comparisonButton";
            comparisonButton.Size = new Size(85, 23);
            comparisonButton.TabIndex = 13;
            comparisonButton.Text = "Comparison";
            comparisonButton.TextAlign = ContentAlignment.MiddleCenter;
            comparisonButton.UseVisualStyleBackColor = true;
            comparisonButton.MouseClick += comparisonButton_MouseClick;
            //
            // expectedButton
            //
            expectedButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            expectedButton.Appearance = Appearance.Button;
            expectedButton.Location = new Point(177, 24);
            expectedButton.Name = "expectedButton";
            expectedButton.Size = new Size(67, 23);
            expectedButton.TabIndex = 13;
            expectedButton.Text = "Expected";
            expectedButton.TextAlign = ContentAlignment.MiddleCenter;
            expectedButton.UseVisualStyleBackColor = true;
            expectedButton.MouseClick += expectedButton_MouseClick;
            //
            // compositePanel
            //
            compositePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            compositePanel.AutoScroll = true;
            compositePanel.Controls.Add(compositePictureBox);
            compositePanel.Location = new Point(6, 6);
            compositePanel.Name = "compositePanel";
            compositePanel.Size = new Size(1082, 643);
            compositePanel.TabIndex = 14;
            //
            // statusStrip
            //
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel });
            statusStrip.Location = new Point(0, 768);
            statusStrip.Name = "statusStrip";
            statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            statusStrip.Size = new Size(1094, 22);
            statusStrip.TabIndex = 15;
            statusStrip.Text = "statusStrip1";
            //
            // toolStripStatusLabel
            //
            toolStripStatusLabel.ForeColor = Color.Red;
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new Size(16, 17);
            toolStripStatusLabel.Text = "...";
            //
            // compareGroupBox2
            //
            compareGroupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            compareGroupBox2.Controls.Add(comparisonButton);
            compareGroupBox2.Controls.Add(actualButton);
            compareGroupBox2.Controls.Add(expectedButton);
            compareGroupBox2.Controls.Add(zoomOutButton);
            compareGroupBox2.Controls.Add(highlightCheckBox);
            compareGroupBox2.Controls.Add(zoomInButton);
            compareGroupBox2.Controls.Add(dimCheckBox);
            compareGroupBox2.Location = new Point(7, 658);
            compareGroupBox2.Name = "compareGroupBox2";
            compareGroupBox2.Size = new Size(457, 106);
            compareGroupBox2.TabIndex = 16;
            compareGroupBox2.TabStop = false;
            compareGroupBox2.Text = "Compare";
            //
            // ImageCompareValidationForm
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1094, 790);
            Controls.Add(compareGroupBox2);
            Controls.Add(statusStrip);
            Controls.Add(compositePanel);
            Controls.Add(groupBox1);
            Controls.Add(continueButton);
            Controls.Add(stopButton);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = true;
            Name = "ImageCompareValidationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Image Validation Error";
            ((ISupportInitialize)compositePictureBox).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            compositePanel.ResumeLayout(false);
            compositePanel.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            compareGroupBox2.ResumeLayout(false);
            compareGroupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
