/*
 * Edits FMD export resolution: the coarse, medium and fine radio buttons load fixed angle and
 * deviation values, while sliders and text boxes let the user set them freely, which selects
 * Custom. Angle and deviation are kept in fields, mirrored into their text boxes, and mapped
 * linearly onto the sliders across bounds copied from FMDFileSettings. Flags make the slider
 * handlers return early while code moves a slider, so programmatic updates do not loop back.
 * SaveChanges rereads every input, folds the aspect-ratio and edge-length check boxes into the
 * sign of their numbers, and writes the result to UserSettings.Default.FileSettings.Fmd.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Color = System.Drawing.Color;
using Object = System.Object;

using System.Security.Cryptography;
using ScreenGuid = System.String;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class FMDFileOptionsControl : BaseFileOptionsPanel
    {
        /// <summary>
        /// Copies the slider bounds before the controls are built; every later conversion between a
        /// value and a slider position uses these copies.
        /// </summary>
        public FMDFileOptionsControl()
        {
            minimumAngle = FMDFileSettings.MinimumAngle;
            maximumAngle = FMDFileSettings.MaximumAngle;
            minimumDeviation = FMDFileSettings.MinimumDeviation;
            maximumDeviation = FMDFileSettings.MaximumDeviation;
            InitializeComponent();
        }

        private double minimumAngle;
        private double maximumAngle;
        private double minimumDeviation;
        private double maximumDeviation;
        /// <summary>
        /// The matching slider's ValueChanged handler returns at once while its flag is set, so a
        /// slider moved by code neither rewrites the value nor selects Custom.
        /// </summary>
        private readonly Flag ignoreAngleSlider = new Flag();
        private readonly Flag ignoreDeviationSlider = new Flag();
        private double angle;
        /// <summary>
        /// screenAngle and screenDeviation hold what the displayed text parses back to, so
        /// ReadAngleText and ReadDeviationText can tell a user edit from text left as it was
        /// formatted.
        /// </summary>
        private double screenAngle;
        private double deviation;
        private double screenDeviation;
        /// <summary>
        /// The sign carries the aspect-ratio check box, positive when checked and negative when
        /// not, as UpdateAspectRatio sets it; the magnitude is the number shown.
        /// </summary>
        private int aspectRatio = 0;
        /// <summary>
        /// Zero means no limit was entered; SaveChanges negates the value when edgeLenghtCheckBox
        /// is cleared, so the length is kept but marked off.
        /// </summary>
        private double maxEdgeLength = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox resolutonGroupBox;
        private DevComponents.DotNetBar.Controls.Slider angleSlider;
        private System.Windows.Forms.TextBox angleTextBox;
        private DevComponents.DotNetBar.Controls.Slider deviationSlider;
        private System.Windows.Forms.TextBox deviationTextBox;
        private Controls.SCRadioButton customRadioButton;
        private Controls.SCRadioButton fineRadioButton;
        private Controls.SCRadioButton mediumRadioButton;
        private Controls.SCRadioButton coarseRadioButton;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private Controls.SCRadioButton systemRadioButton;
        private System.Windows.Forms.NumericUpDown aspectRatioNumericUpDown;
        private Controls.SCCheckBox aspectRatioCheckBox;
        private Controls.SCCheckBox edgeLenghtCheckBox;
        private System.Windows.Forms.TextBox maxEdgeLengthTextBox;

        /// <summary>
        /// Commits the typed angle only when it parses and differs from the text as last formatted;
        /// SetAngle then reformats the box and moves the slider.
        /// </summary>
        private void angleTextBox_LostFocus(object sender, EventArgs e)
        {
            var text = (sender as TextBox).Text;
            double value;
            if (ReadAngleText(text, out value))
                SetAngle(value, true);
        }
        private void maxEdgeLengthTextBox_LostFocus(object sender, EventArgs e)
        {
            var text = (sender as TextBox).Text;
            ReadMaxEdgeLengthText(text);
            SetMaxEdgeLengthText();
        }

        /// <summary>
        /// Empty text sets the limit to zero; text that fails to parse leaves maxEdgeLength as it
        /// was, so the following SetMaxEdgeLengthText puts the previous value back in the box.
        /// </summary>
        private void ReadMaxEdgeLengthText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                this.maxEdgeLength = 0;
                return;
            }
            double value;
            if (text.Length > 0 && Numeric.Length.Parse(text, Numeric.Units.Default, out value))
            {
                this.maxEdgeLength = value;
            }
        }

        /// <summary>
        /// Flips the sign of aspectRatio, which toggles its checked state in the encoding
        /// UpdateAspectRatio uses while keeping the magnitude.
        /// </summary>
        private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.aspectRatio = -this.aspectRatio;
        }

        /// <summary>
        /// Shows the magnitude clamped to the up-down range of 1 to 10 set in InitializeComponent:
        /// -15 becomes 15 and then 10, and 0 becomes 1.
        /// </summary>
        private void SetAspectRatioText()
        {
            var value = this.aspectRatio;
            if (value < 0) { value = -value; }
            if (value < this.aspectRatioNumericUpDown.Minimum)
            {
                value = (int)this.aspectRatioNumericUpDown.Minimum;
            }
            else if (value > this.aspectRatioNumericUpDown.Maximum)
            {
                value = (int)this.aspectRatioNumericUpDown.Maximum;
            }

            this.aspectRatioNumericUpDown.Value = value;

        }

        /// <summary>
        /// Rebuilds aspectRatio from the controls: a shown 3 gives 3 with the box checked and -3
        /// with it cleared.
        /// </summary>
        private void UpdateAspectRatio()
        {
            var aspectRatio = (int)this.aspectRatioNumericUpDown.Value;
            if (this.aspectRatioCheckBox.Checked)
            {
                this.aspectRatio = aspectRatio;
            }
            else
            {
                this.aspectRatio = -aspectRatio;
            }
        }

        private void aspectRatioTextBox_LostFocus(object sender, EventArgs e)
        {
            UpdateAspectRatio();
        }


        private void EnableAngleDeviationControls(bool enabled)
        {
            angleSlider.Enabled = enabled;
            deviationSlider.Enabled = enabled;
            deviationTextBox.Enabled = enabled;
            angleTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Maps the value linearly onto 0 to angleSlider.Maximum and truncates: with bounds 0 and
        /// 10 and a Maximum of 100, an angle of 2.57 gives position 25. The SetFlag scope keeps
        /// angleSlider_ValueChanged from feeding that truncated position back into the angle.
        /// </summary>
        private void SetAngleSlider(double value)
        {
            using (new SetFlag(ignoreAngleSlider, true, true))
                angleSlider.Value = (int)((value - minimumAngle) / (maximumAngle - minimumAngle) * angleSlider.Maximum);
        }

        private void SetDeviationSlider(double value)
        {
            using (new SetFlag(ignoreDeviationSlider, true, true))
                deviationSlider.Value = (int)((value - minimumDeviation) / (maximumDeviation - minimumDeviation) * deviationSlider.Maximum);
        }

        /// <summary>
        /// Stores the exact value, shows it formatted, then parses that text back into
        /// screenDeviation so an untouched box is not later taken for an edit; the slider is moved
        /// only when the change did not come from it.
        /// </summary>
        private void SetDeviation(double value, bool setSlider)
        {
            this.deviation = value;
            deviationTextBox.Text = Numeric.Length.Format(value, Numeric.Units.Default, false);
            Numeric.Length.Parse(deviationTextBox.Text, Numeric.Units.Default, out screenDeviation);
            if (setSlider)
                SetDeviationSlider(value);
        }

        /// <summary>
        /// Same steps as SetDeviation for the angle, except that the stored value goes through
        /// Numeric.Angle.ToRadians before it is formatted.
        /// </summary>
        private void SetAngle(double value, bool setSlider)
        {
            this.angle = value;
            angleTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(value), Numeric.Units.Default);
            Numeric.Angle.Parse(angleTextBox.Text, out screenAngle, false);
            if (setSlider)
                SetAngleSlider(value);
        }

        /// <summary>
        /// Zero clears the box and unchecks edgeLenghtCheckBox; any other value is shown formatted
        /// and the check box is left alone.
        /// </summary>
        private void SetMaxEdgeLengthText()
        {
            if (this.maxEdgeLength == 0)
            {
                this.maxEdgeLengthTextBox.Text = string.Empty;
                this.edgeLenghtCheckBox.Checked = false;
                return;
            }
            this.maxEdgeLengthTextBox.Text = Numeric.Length.Format(this.maxEdgeLength, Numeric.Units.Default, false);
        }


        /// <summary>
        /// Inverse of SetAngleSlider: position 25 of 100 over bounds 0 and 10 gives 2.5, which
        /// replaces the stored angle without moving the slider again; any user move selects Custom.
        /// </summary>
        private void angleSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreAngleSlider)
                return;
            SetAngle(minimumAngle + (double)angleSlider.Value / (double)angleSlider.Maximum * (maximumAngle - minimumAngle), false);
            customRadioButton.Checked = true;
        }

        private void deviationSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreDeviationSlider)
                return;
            SetDeviation(minimumDeviation + (double)deviationSlider.Value / (double)deviationSlider.Maximum * (maximumDeviation - minimumDeviation), false);
            customRadioButton.Checked = true;
        }

        /// <summary>
        /// Rereads every box first, because an edit whose box has not lost focus has not reached
        /// the fields yet; unchanged angle and deviation text keeps the exact stored values instead
        /// of their formatted form.
        /// </summary>
        public override bool SaveChanges()
        {
            ReadAngleText(angleTextBox.Text, out angle);
            ReadDeviationText(deviationTextBox.Text, out deviation);
            ReadMaxEdgeLengthText(maxEdgeLengthTextBox.Text);
            UpdateAspectRatio();

            // A cleared check box stores the length negated, so the entered value survives while
            // marked inactive; zero stays zero.
            if (!edgeLenghtCheckBox.Checked)
            {
                maxEdgeLength = -maxEdgeLength;
            }

            if (coarseRadioButton.Checked) UserSettings.Default.FileSettings.Fmd.ResolutionType = FMDResolutionType.Coarse;
            else if (mediumRadioButton.Checked) UserSettings.Default.FileSettings.Fmd.ResolutionType = FMDResolutionType.Medium;
            else if (fineRadioButton.Checked) UserSettings.Default.FileSettings.Fmd.ResolutionType = FMDResolutionType.Fine;
            else if (customRadioButton.Checked) UserSettings.Default.FileSettings.Fmd.ResolutionType = FMDResolutionType.Custom;
            UserSettings.Default.FileSettings.Fmd.Angle = angle;
            UserSettings.Default.FileSettings.Fmd.Deviation = deviation;
            UserSettings.Default.FileSettings.Fmd.AspectRatio = aspectRatio;
            UserSettings.Default.FileSettings.Fmd.MaxEdgeLength = maxEdgeLength;
            return base.SaveChanges();
        }

        /// <summary>
        /// CheckedChanged also fires for a button being cleared, so presets load only for the one
        /// now checked; both states re-enable the angle and deviation controls.
        /// </summary>
        private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (coarseRadioButton.Checked)
            {
                SetAngle(FMDFileSettings.Coarse.Angle, true);
                SetDeviation(FMDFileSettings.Coarse.Deviation, true);
            }
        }

        private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (mediumRadioButton.Checked)
            {
                SetAngle(FMDFileSettings.Medium.Angle, true);
                SetDeviation(FMDFileSettings.Medium.Deviation, true);
            }
        }

        private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (fineRadioButton.Checked)
            {
                SetAngle(FMDFileSettings.Fine.Angle, true);
                SetDeviation(FMDFileSettings.Fine.Deviation, true);
            }
        }

        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
        }

        /// <summary>
        /// System resolution disables manual angle and deviation entry; the preset and Custom
        /// handlers enable it again.
        /// </summary>
        private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(false);
        }
        private void deviationTextBox_LostFocus(object sender, EventArgs e)
        {
            var text = (sender as TextBox).Text;
            double value;
            if (ReadDeviationText(text, out value))
                SetDeviation(value, true);
        }

        /// <summary>
        /// Falls back to the current angle; a parsed value counts only when it differs from
        /// screenAngle, and then Custom is selected, whose handler enables the angle and deviation
        /// controls.
        /// </summary>
        private bool ReadAngleText(string text, out double value)
        {
            bool result = false;
            value = this.angle;
            double parsedAngle;
            if (text.Length > 0 && Numeric.Angle.Parse(text, out parsedAngle, false) && this.screenAngle != parsedAngle)
            {
                value = parsedAngle;
                this.customRadioButton.Checked = true;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Deviation counterpart of ReadAngleText, parsed in the default length units and compared
        /// against screenDeviation.
        /// </summary>
        private bool ReadDeviationText(string text, out double value)
        {
            bool result = false;
            value = this.deviation;
            double parsedDeviation;
            if (text.Length > 0 && Numeric.Length.Parse(text, Numeric.Units.Default, out parsedDeviation) && this.screenDeviation != parsedDeviation)
            {
                value = parsedDeviation;
                this.customRadioButton.Checked = true;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Releases the component container together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies layout and text from the resource file, wires the
        /// five radio buttons' CheckedChanged handlers, and limits aspectRatioNumericUpDown to 1
        /// through 10 with a start value of 2, the range SetAspectRatioText clamps to.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMDFileOptionsControl));
            this.resolutonGroupBox = new System.Windows.Forms.GroupBox();
            this.angleTextBox = new System.Windows.Forms.TextBox();
            this.deviationTextBox = new System.Windows.Forms.TextBox();
            this.angleSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.deviationSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.systemRadioButton = new OblaLio.Controls.SCRadioButton();
            this.customRadioButton = new OblaLio.Controls.SCRadioButton();
            this.fineRadioButton = new OblaLio.Controls.SCRadioButton();
            this.mediumRadioButton = new OblaLio.Controls.SCRadioButton();
            this.coarseRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.aspectRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.aspectRatioCheckBox = new OblaLio.Controls.SCCheckBox();
            this.edgeLenghtCheckBox = new OblaLio.Controls.SCCheckBox();
            this.maxEdgeLengthTextBox = new System.Windows.Forms.TextBox();
            this.resolutonGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // resolutonGroupBox
            this.resolutonGroupBox.Controls.Add(this.angleTextBox);
            this.resolutonGroupBox.Controls.Add(this.deviationTextBox);
            this.resolutonGroupBox.Controls.Add(this.angleSlider);
            this.resolutonGroupBox.Controls.Add(this.deviationSlider);
            this.resolutonGroupBox.Controls.Add(this.systemRadioButton);
            this.resolutonGroupBox.Controls.Add(this.customRadioButton);
            this.resolutonGroupBox.Controls.Add(this.fineRadioButton);
            this.resolutonGroupBox.Controls.Add(this.mediumRadioButton);
            this.resolutonGroupBox.Controls.Add(this.coarseRadioButton);
            resources.ApplyResources(this.resolutonGroupBox, "resolutonGroupBox");
            this.resolutonGroupBox.Name = "resolutonGroupBox";
            this.resolutonGroupBox.TabStop = false;
            // angleTextBox
            this.angleTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.Name = "angleTextBox";
            // deviationTextBox
            this.deviationTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.deviationTextBox, "deviationTextBox");
            this.deviationTextBox.Name = "deviationTextBox";
            // angleSlider
            this.angleSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.angleSlider.LabelWidth = 65;
            resources.ApplyResources(this.angleSlider, "angleSlider");
            this.angleSlider.Name = "angleSlider";
            this.angleSlider.Value = 0;
            // deviationSlider
            this.deviationSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.deviationSlider.LabelWidth = 65;
            resources.ApplyResources(this.deviationSlider, "deviationSlider");
            this.deviationSlider.Name = "deviationSlider";
            this.deviationSlider.Value = 0;
            // systemRadioButton
            resources.ApplyResources(this.systemRadioButton, "systemRadioButton");
            this.systemRadioButton.Name = "systemRadioButton";
            this.systemRadioButton.TabStop = true;
            this.systemRadioButton.UseVisualStyleBackColor = true;
            this.systemRadioButton.CheckedChanged += new System.EventHandler(this.systemRadioButton_CheckedChanged);
            // customRadioButton
            resources.ApplyResources(this.customRadioButton, "customRadioButton");
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.TabStop = true;
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new System.EventHandler(this.customRadioButton_CheckedChanged);
            // fineRadioButton
            resources.ApplyResources(this.fineRadioButton, "fineRadioButton");
            this.fineRadioButton.Name = "fineRadioButton";
            this.fineRadioButton.TabStop = true;
            this.fineRadioButton.UseVisualStyleBackColor = true;
            this.fineRadioButton.CheckedChanged += new System.EventHandler(this.fineRadioButton_CheckedChanged);
            // mediumRadioButton
            resources.ApplyResources(this.mediumRadioButton, "mediumRadioButton");
            this.mediumRadioButton.Name = "mediumRadioButton";
            this.mediumRadioButton.TabStop = true;
            this.mediumRadioButton.UseVisualStyleBackColor = true;
            this.mediumRadioButton.CheckedChanged += new System.EventHandler(this.mediumRadioButton_CheckedChanged);
            // coarseRadioButton
            resources.ApplyResources(this.coarseRadioButton, "coarseRadioButton");
            this.coarseRadioButton.Name = "coarseRadioButton";
            this.coarseRadioButton.TabStop = true;
            this.coarseRadioButton.UseVisualStyleBackColor = true;
            this.coarseRadioButton.CheckedChanged += new System.EventHandler(this.coarseRadioButton_CheckedChanged);
            // exportPanel
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.GalleryItemHoverText;
            this.exportPanel.Style.GradientAngle = 90;
            // aspectRatioNumericUpDown
            resources.ApplyResources(this.aspectRatioNumericUpDown, "aspectRatioNumericUpDown");
            this.aspectRatioNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.aspectRatioNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.aspectRatioNumericUpDown.Name = "aspectRatioNumericUpDown";
            this.aspectRatioNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // aspectRatioCheckBox
            resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
            this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
            this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
            // edgeLenghtCheckBox
            resources.ApplyResources(this.edgeLenghtCheckBox, "edgeLenghtCheckBox");
            this.edgeLenghtCheckBox.Name = "edgeLenghtCheckBox";
            this.edgeLenghtCheckBox.UseVisualStyleBackColor = true;
            // maxEdgeLengthTextBox
            this.maxEdgeLengthTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.maxEdgeLengthTextBox, "maxEdgeLengthTextBox");
            this.maxEdgeLengthTextBox.Name = "maxEdgeLengthTextBox";
            // FMDFileOptionsControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.maxEdgeLengthTextBox);
            this.Controls.Add(this.aspectRatioNumericUpDown);
            this.Controls.Add(this.edgeLenghtCheckBox);
            this.Controls.Add(this.aspectRatioCheckBox);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.resolutonGroupBox);
            this.Name = "FMDFileOptionsControl";
            this.Controls.SetChildIndex(this.resolutonGroupBox, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
            this.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
            this.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
            this.Controls.SetChildIndex(this.maxEdgeLengthTextBox, 0);
            this.resolutonGroupBox.ResumeLayout(false);
            this.resolutonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
