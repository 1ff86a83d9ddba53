/*
 * Lets the user pick VRML export quality, either as a Coarse, Medium or Fine preset or as a custom
 * angle and deviation, and writes the choice into UserSettings.Default.FileSettings.Vrml when
 * SaveChanges runs. Each angle and deviation value is shown both as text and as a slider position,
 * so code that moves a slider does so under an ignore flag that the slider's ValueChanged handler
 * checks first; this stops the handler from writing the value back. Editing a value by slider or
 * text switches the panel to Custom. The aspect ratio is kept as one signed integer whose sign
 * records the checkbox state.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.Controls;
using OblaLio.Numeric;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class VrmlFileOptionsControl : BaseFileOptionsPanel
    {
        /// <summary>
        /// The ignore flags and value ranges are set before InitializeComponent, so they already
        /// exist when any handler it attaches runs.
        /// </summary>
        public VrmlFileOptionsControl()
        {
            ignoreAngleSlider = new Flag();
            ignoreDeviationSlider = new Flag();
            minimumAngle = VrmlFileSettings.MinimumAngle;
            maximumAngle = VrmlFileSettings.MaximumAngle;
            minimumDeviation = VrmlFileSettings.MinimumDeviation;
            maximumDeviation = VrmlFileSettings.MaximumDeviation;
            InitializeComponent();
        }

        private double minimumAngle;

        private double maximumAngle;

        private double minimumDeviation;

        private double maximumDeviation;

        private readonly Flag ignoreAngleSlider;

        private readonly Flag ignoreDeviationSlider;

        /// <summary>
        /// Last accepted deviation. SaveChanges reads this field rather than the text box, so text
        /// that failed to parse never reaches the settings.
        /// </summary>
        private double deviation;

        /// <summary>
        /// The magnitude is the up-down value and the sign is the checkbox state: 3 checked is
        /// stored as 3, and 3 unchecked as -3. It stays 0 until UpdateAspectRatio first runs.
        /// </summary>
        private int aspectRatio;

        private IContainer components;

        private GroupBox resolutionGroupBox;

        private Slider angleSlider;

        private Slider deviationSlider;

        private SCRadioButton customRadioButton;

        private SCRadioButton fineRadioButton;

        private SCRadioButton mediumRadioButton;

        private SCRadioButton coarseRadioButton;

        private TextBox angleTextBox;

        private TextBox deviationTextBox;

        private PanelEx exportPanel;

        private SCCheckBox exportCurrentGraphicsCheckbox;

        private Label noteLabel;

        private NumericUpDown aspectRatioNumericUpDown;

        private SCCheckBox aspectRatioCheckBox;

        private SCCheckBox edgeLenghtCheckBox;

        private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Negating keeps the magnitude and flips only the checked state. A value of 0 has no
            // sign, so it is unaffected.
            aspectRatio = -aspectRatio;
        }

        private void SetAspectRatioText()
        {
            // The up-down only takes its own range (1 to 10 as set in InitializeComponent), so the
            // sign is dropped and the value is clamped. For example, -15 becomes 15 and then 10.
            int magnitude = aspectRatio;
            if (magnitude < 0)
            {
                magnitude = -magnitude;
            }
            if (magnitude < aspectRatioNumericUpDown.Minimum)
            {
                magnitude = (int)aspectRatioNumericUpDown.Minimum;
            }
            else
            {
                if (magnitude > aspectRatioNumericUpDown.Maximum)
                {
                    magnitude = (int)aspectRatioNumericUpDown.Maximum;
                }
            }
            aspectRatioNumericUpDown.Value = magnitude;
        }

        private void UpdateAspectRatio()
        {
            // Rebuilds the signed value from both controls. The up-down showing 4 with the box
            // unchecked gives -4.
            int ratio = (int)aspectRatioNumericUpDown.Value;
            bool isChecked = aspectRatioCheckBox.Checked;
            if (isChecked)
            {
                aspectRatio = ratio;
            }
            else
            {
                aspectRatio = -ratio;
            }
        }

        private void aspectRatioTextBox_LostFocus(object sender, EventArgs e)
        {
            UpdateAspectRatio();
        }

        private void exportCurrentGraphicsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = exportCurrentGraphicsCheckbox.Checked;
            // Exporting the current graphics disables the resolution choices and enables the
            // aspect ratio controls. Clearing the box reverses both.
            resolutionGroupBox.Enabled = !isChecked;
            aspectRatioCheckBox.Enabled = isChecked;
            aspectRatioNumericUpDown.Enabled = isChecked;
        }

        private void EnableAngleDeviationControls(bool enabled)
        {
            angleSlider.Enabled = enabled;
            deviationSlider.Enabled = enabled;
            deviationTextBox.Enabled = enabled;
            angleTextBox.Enabled = enabled;
        }

        private void SetAngleSlider(double angle)
        {
            using (new SetFlag(ignoreAngleSlider, true, true))
            {
                // The value is scaled by the angle span into the slider span, with
                // ignoreAngleSlider held, so angleSlider_ValueChanged returns early and does not
                // feed the value back.
                angleSlider.Value = (int)(angle / (maximumAngle - minimumAngle) * (angleSlider.Maximum - angleSlider.Minimum));
            }
        }

        private void SetDeviationSlider(double value)
        {
            using (new SetFlag(ignoreDeviationSlider, true, true))
            {
                // Maps the deviation range linearly onto 0..Maximum. With a range of 0.1 to 1.1
                // and a slider maximum of 100, a value of 0.6 gives (0.5 / 1.0) * 100 = 50.
                deviationSlider.Value = (int)((value - minimumDeviation) / (maximumDeviation - minimumDeviation) * deviationSlider.Maximum);
            }
        }

        private double Angle
        {
            get
            {
                try
                {
                    string angleText = angleTextBox.Text;
                    double angle;
                    // Empty text, a failed parse or any thrown exception all give 0.0, so the
                    // getter never throws.
                    if (angleText.Length > 0 && Numeric.Angle.Parse(angleText, out angle, false))
                    {
                        return angle;
                    }
                    return 0.0;
                }
                catch
                {
                    return 0.0;
                }
            }

            set
            {
                // The text is formatted from ToRadians(value), but the slider receives value
                // unconverted.
                angleTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(value), Units.Default);
                SetAngleSlider(value);
            }
        }

        private void SetDeviation(double value, bool setSlider)
        {
            deviation = value;
            deviationTextBox.Text = Length.Format(value, Units.Default, false);
            // The slider handler passes false because the slider is already the source of the
            // value.
            if (setSlider)
            {
                SetDeviationSlider(value);
            }
        }

        private void angleSlider_ValueChanged(object sender, EventArgs e)
        {
            if ((bool)ignoreAngleSlider)
            {
                return;
            }

            // Converts the slider position back to an angle as a fraction of maximumAngle. A
            // slider at 50 of 100 gives half of maximumAngle.
            Angle = angleSlider.Value / (double)angleSlider.Maximum * maximumAngle;
            customRadioButton.Checked = true;
        }

        private void deviationSlider_ValueChanged(object sender, EventArgs e)
        {
            if ((bool)ignoreDeviationSlider)
            {
                return;
            }

            // This is the inverse of SetDeviationSlider. In the example range, position 50 of 100
            // gives 0.1 + 0.5 * 1.0 = 0.6.
            SetDeviation(minimumDeviation + deviationSlider.Value / (double)deviationSlider.Maximum * (maximumDeviation - minimumDeviation), false);
            customRadioButton.Checked = true;
        }

        public override bool SaveChanges()
        {
            // The stored flag is the inverse of the checkbox: checking "export current graphics"
            // turns OverrideQuality off.
            UserSettings.Default.FileSettings.Vrml.OverrideQuality = !exportCurrentGraphicsCheckbox.Checked;
            // The four checks run independently, so the last checked button wins. If none is
            // checked, ResolutionType keeps its previous value.
            if (coarseRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Vrml.ResolutionType = VrmlResolutionType.Coarse;
            }
            if (mediumRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Vrml.ResolutionType = VrmlResolutionType.Medium;
            }
            if (fineRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Vrml.ResolutionType = VrmlResolutionType.Fine;
            }
            if (customRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Vrml.ResolutionType = VrmlResolutionType.Custom;
            }
            // The angle is re-parsed from its text box, while the deviation comes from the field.
            UserSettings.Default.FileSettings.Vrml.Angle = Angle;
            UserSettings.Default.FileSettings.Vrml.Deviation = deviation;
            // Reads the up-down again so a value typed without leaving the control is still saved.
            UpdateAspectRatio();
            UserSettings.Default.FileSettings.Vrml.AspectRatio = aspectRatio;
            return base.SaveChanges();
        }

        private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            // The preset angle is applied whether this button was checked or unchecked. The preset
            // deviation is applied only when it became checked.
            Angle = VrmlFileSettings.Coarse.Angle;
            if (coarseRadioButton.Checked)
            {
                SetDeviation(VrmlFileSettings.Coarse.Deviation, true);
            }
        }

        private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            Angle = VrmlFileSettings.Medium.Angle;
            if (mediumRadioButton.Checked)
            {
                SetDeviation(VrmlFileSettings.Medium.Deviation, true);
            }
        }

        private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            Angle = VrmlFileSettings.Fine.Angle;
            if (fineRadioButton.Checked)
            {
                SetDeviation(VrmlFileSettings.Fine.Deviation, true);
            }
        }

        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Custom keeps the current values and only re-enables the editors.
            EnableAngleDeviationControls(true);
        }

        private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Disables the angle and deviation editors without changing their values.
            EnableAngleDeviationControls(false);
        }

        private void deviationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            // Only the Enter key commits the text. Other keys pass through unchanged.
            if (keyChar == '\r')
            {
                TextBox textBox = sender as TextBox;
                string deviationText = textBox.Text;
                double newDeviation;
                if (deviationText.Length > 0 && Length.Parse(deviationText, Units.Default, out newDeviation))
                {
                    // An unchanged value does not switch the panel to Custom.
                    if (deviation != newDeviation)
                    {
                        customRadioButton.Checked = true;
                        SetDeviation(newDeviation, true);
                    }
                }
                else
                {
                    // Invalid or empty text is replaced with the last accepted deviation.
                    deviationTextBox.Text = Length.Format(deviation, Units.Default, false);
                }
            }
        }

        /// <summary>
        /// Applies the same commit rules as pressing Enter, so leaving the box either accepts or
        /// reverts the text.
        /// </summary>
        private void deviationTextBox_LostFocus(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string deviationText = textBox.Text;
            double newDeviation;
            if (deviationText.Length > 0 && Length.Parse(deviationText, Units.Default, out newDeviation))
            {
                if (deviation != newDeviation)
                {
                    customRadioButton.Checked = true;
                    SetDeviation(newDeviation, true);
                }
            }
            else
            {
                deviationTextBox.Text = Length.Format(deviation, Units.Default, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources, sets the aspect ratio up-down to the range 1 to 10
        /// with a default of 2, and attaches the CheckedChanged handlers of the four resolution
        /// radio buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VrmlFileOptionsControl));
            this.resolutionGroupBox = new GroupBox();
            this.angleTextBox = new TextBox();
            this.deviationTextBox = new TextBox();
            this.angleSlider = new Slider();
            this.deviationSlider = new Slider();
            this.customRadioButton = new SCRadioButton();
            this.fineRadioButton = new SCRadioButton();
            this.mediumRadioButton = new SCRadioButton();
            this.coarseRadioButton = new SCRadioButton();
            this.exportPanel = new PanelEx();
            this.exportCurrentGraphicsCheckbox = new SCCheckBox();
            this.noteLabel = new Label();
            this.aspectRatioNumericUpDown = new NumericUpDown();
            this.aspectRatioCheckBox = new SCCheckBox();
            this.edgeLenghtCheckBox = new SCCheckBox();
            this.resolutionGroupBox.SuspendLayout();
            ((ISupportInitialize)this.aspectRatioNumericUpDown).BeginInit();
            base.SuspendLayout();

            this.resolutionGroupBox.Controls.Add(this.angleTextBox);
            this.resolutionGroupBox.Controls.Add(this.deviationTextBox);
            this.resolutionGroupBox.Controls.Add(this.angleSlider);
            this.resolutionGroupBox.Controls.Add(this.deviationSlider);
            this.resolutionGroupBox.Controls.Add(this.customRadioButton);
            this.resolutionGroupBox.Controls.Add(this.fineRadioButton);
            this.resolutionGroupBox.Controls.Add(this.mediumRadioButton);
            this.resolutionGroupBox.Controls.Add(this.coarseRadioButton);
            resources.ApplyResources(this.resolutionGroupBox, "resolutionGroupBox");
            this.resolutionGroupBox.Name = "resolutionGroupBox";
            this.resolutionGroupBox.TabStop = false;
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.Name = "angleTextBox";
            resources.ApplyResources(this.deviationTextBox, "deviationTextBox");
            this.deviationTextBox.Name = "deviationTextBox";
            this.angleSlider.BackgroundStyle.CornerType = eCornerType.Square;
            this.angleSlider.LabelWidth = 65;
            resources.ApplyResources(this.angleSlider, "angleSlider");
            this.angleSlider.Name = "angleSlider";
            this.angleSlider.Value = 0;
            this.deviationSlider.BackgroundStyle.CornerType = eCornerType.Square;
            this.deviationSlider.LabelWidth = 65;
            resources.ApplyResources(this.deviationSlider, "deviationSlider");
            this.deviationSlider.Name = "deviationSlider";
            this.deviationSlider.Value = 0;
            resources.ApplyResources(this.customRadioButton, "customRadioButton");
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.TabStop = true;
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new EventHandler(this.customRadioButton_CheckedChanged);
            resources.ApplyResources(this.fineRadioButton, "fineRadioButton");
            this.fineRadioButton.Name = "fineRadioButton";
            this.fineRadioButton.TabStop = true;
            this.fineRadioButton.UseVisualStyleBackColor = true;
            this.fineRadioButton.CheckedChanged += new EventHandler(this.fineRadioButton_CheckedChanged);
            resources.ApplyResources(this.mediumRadioButton, "mediumRadioButton");
            this.mediumRadioButton.Name = "mediumRadioButton";
            this.mediumRadioButton.TabStop = true;
            this.mediumRadioButton.UseVisualStyleBackColor = true;
            this.mediumRadioButton.CheckedChanged += new EventHandler(this.mediumRadioButton_CheckedChanged);
            resources.ApplyResources(this.coarseRadioButton, "coarseRadioButton");
            this.coarseRadioButton.Name = "coarseRadioButton";
            this.coarseRadioButton.TabStop = true;
            this.coarseRadioButton.UseVisualStyleBackColor = true;
            this.coarseRadioButton.CheckedChanged += new EventHandler(this.coarseRadioButton_CheckedChanged);

            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.exportPanel.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.exportPanel.Style.Border = eBorderType.SingleLine;
            this.exportPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this.exportCurrentGraphicsCheckbox, "exportCurrentGraphicsCheckbox");
            this.exportCurrentGraphicsCheckbox.Name = "exportCurrentGraphicsCheckbox";
            this.exportCurrentGraphicsCheckbox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.noteLabel.Name = "noteLabel";
            resources.ApplyResources(this.aspectRatioNumericUpDown, "aspectRatioNumericUpDown");
            this.aspectRatioNumericUpDown.Maximum = new decimal(new int[]
            {
                10,
                0,
                0,
                0
            });
            this.aspectRatioNumericUpDown.Minimum = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            this.aspectRatioNumericUpDown.Name = "aspectRatioNumericUpDown";
            this.aspectRatioNumericUpDown.Value = new decimal(new int[]
            {
                2,
                0,
                0,
                0
            });
            resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
            this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
            this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.edgeLenghtCheckBox, "edgeLenghtCheckBox");
            this.edgeLenghtCheckBox.Name = "edgeLenghtCheckBox";
            this.edgeLenghtCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.aspectRatioNumericUpDown);
            base.Controls.Add(this.edgeLenghtCheckBox);
            base.Controls.Add(this.aspectRatioCheckBox);
            base.Controls.Add(this.noteLabel);
            base.Controls.Add(this.exportCurrentGraphicsCheckbox);
            base.Controls.Add(this.exportPanel);
            base.Controls.Add(this.resolutionGroupBox);
            base.Name = "VrmlFileOptionsControl";
            base.Controls.SetChildIndex(this.resolutionGroupBox, 0);
            base.Controls.SetChildIndex(this.exportPanel, 0);
            base.Controls.SetChildIndex(this.exportCurrentGraphicsCheckbox, 0);
            base.Controls.SetChildIndex(this.noteLabel, 0);
            base.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
            base.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
            base.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
            this.resolutionGroupBox.ResumeLayout(false);
            this.resolutionGroupBox.PerformLayout();
            ((ISupportInitialize)this.aspectRatioNumericUpDown).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
