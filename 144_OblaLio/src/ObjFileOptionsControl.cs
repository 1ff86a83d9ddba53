/*
 * Lets the user pick the length unit for imported OBJ files and the tessellation settings for
 * exported ones, and writes them to UserSettings.Default when SaveChanges runs. Angle and
 * deviation each live in a field, a text box and a slider, kept in step. SetAngle and SetDeviation
 * update the text and, when asked, the slider, while the slider handlers feed back only into the
 * fields and text. Flag objects stop slider events raised by code from looping back. Aspect ratio
 * and maximum edge length are stored negative when their check box is unchecked, and the preset
 * radio buttons load fixed angle and deviation values from ObjFileSettings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Controls;

namespace OblaLio
{
    [ToolboxItem(false)]
    partial class ObjFileOptionsControl : BaseFileOptionsPanel
    {
        public ObjFileOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null stands for the automatic choice at index 0 of importUnitsComboBox; any other value
        /// is a fixed length unit.
        /// </summary>
        private Numeric.LengthType? importObjUnits = null;
        /// <summary>
        /// The most segments the finest angle allows: asin(1/12) is about 4.8 degrees, the finest
        /// angle the other mesh export options (AMF, about 5 degrees) offer.
        /// </summary>
        private const int MaxSegments = 12;
        /// <summary>
        /// minimumAngle and maximumAngle bound the range that angleSlider positions 0..Maximum map
        /// onto linearly; the upper end is pi/3, or 60 degrees.
        /// </summary>
        private double minimumAngle = Math.Asin(1.0 / MaxSegments);
        private double maximumAngle = Math.PI / 3;
        /// <summary>
        /// The same linear slider mapping for deviation runs from 1e-7 to one third.
        /// </summary>
        private double minimumDeviation = 1e-7;
        private double maximumDeviation = 1.0 / 3.0;
        /// <summary>
        /// While raised, these make the matching slider's ValueChanged handler return at once, so a
        /// slider moved by code does not rewrite the value from its rounded position or switch to
        /// the custom radio button.
        /// </summary>
        readonly Flag ignoreAngleSlider = new Flag();
        readonly Flag ignoreDeviationSlider = new Flag();
        /// <summary>
        /// angle and deviation are the values that get saved. screenAngle and screenDeviation are
        /// what the text boxes show once formatted and parsed back, so an edit is detected by
        /// comparing parsed text with these rather than with the unrounded values.
        /// </summary>
        double angle;
        double screenAngle;
        double deviation;
        double screenDeviation;
        /// <summary>
        /// The sign carries the aspect ratio check box: positive when checked, negative when not,
        /// so 3 unchecked is held as -3.
        /// </summary>
        int aspectRatio;
        /// <summary>
        /// Zero means no limit; SaveChanges negates it when edgeLenghtCheckBox is unchecked.
        /// </summary>
        double maxEdgeLength;

        /// <summary>
        /// Fills the combo box in the fixed order Auto, Inches, Feet, Millimeters, Centimeters,
        /// Meters, which importUnitsComboBox_SelectedIndexChanged relies on, then selects the saved
        /// unit. Yards has no entry and shows as Feet, but because the handler is attached only
        /// after the selection, importObjUnits stays Yards until the user changes the choice.
        /// </summary>
        private void InitUnitsComboBox()
        {
            importObjUnits = UserSettings.Default.ImportObjUnits;
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsAuto);
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsInches);
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsFeet);
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMillimeters);
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsCentimeters);
            importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMeters);
            importUnitsComboBox.SelectedIndex = 0;
            int selectedIndex = 0;
            if (importObjUnits != null)
            {
                switch (importObjUnits.Value)
                {
                    case Numeric.LengthType.Inches:
                        selectedIndex = 1;
                        break;
                    case Numeric.LengthType.Feet:
                        selectedIndex = 2;
                        break;
                    case Numeric.LengthType.Yards:
                        selectedIndex = 2;
                        break;
                    case Numeric.LengthType.Millimeters:
                        selectedIndex = 3;
                        break;
                    case Numeric.LengthType.Centimeters:
                        selectedIndex = 4;
                        break;
                    case Numeric.LengthType.Meters:
                        selectedIndex = 5;
                        break;
                }
            }
            importUnitsComboBox.SelectedIndex = selectedIndex;
            importUnitsComboBox.SelectedIndexChanged += importUnitsComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Maps the index back to a unit in the same order as InitUnitsComboBox; index 0 and any
        /// index outside 0..5, such as -1 when nothing is selected, give null.
        /// </summary>
        private void importUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (importUnitsComboBox.SelectedIndex)
            {
                case 0:
                    importObjUnits = null;
                    break;
                case 1:
                    importObjUnits = Numeric.LengthType.Inches;
                    break;
                case 2:
                    importObjUnits = Numeric.LengthType.Feet;
                    break;
                case 3:
                    importObjUnits = Numeric.LengthType.Millimeters;
                    break;
                case 4:
                    importObjUnits = Numeric.LengthType.Centimeters;
                    break;
                case 5:
                    importObjUnits = Numeric.LengthType.Meters;
                    break;
                default:
                    importObjUnits = null;
                    break;
            }
        }

        /// <summary>
        /// Applies a typed angle only when ReadAngleText reports a real change, then reformats the
        /// text and moves the slider to match.
        /// </summary>
        void angleTextBox_LostFocus(object sender, EventArgs e)
        {
            string text = ((TextBox)sender).Text;
            double angle;
            if (ReadAngleText(text, out angle))
            {
                SetAngle(angle, true);
            }
        }

        /// <summary>
        /// Parses the text, then rewrites it in the standard format; an empty box resets the length
        /// to zero, which also unchecks edgeLenghtCheckBox.
        /// </summary>
        void maxEdgeLengthTextBox_LostFocus(object sender, EventArgs e)
        {
            string text = ((TextBox)sender).Text;
            ReadMaxEdgeLengthText(text);
            SetMaxEdgeLengthText();
        }

        /// <summary>
        /// Empty or null text sets the length to zero; text that does not parse leaves
        /// maxEdgeLength as it was.
        /// </summary>
        private void ReadMaxEdgeLengthText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                maxEdgeLength = 0;
            }
            else
            {
                double length;
                if (text.Length > 0 &&
                Numeric.Length.Parse(text, Numeric.Units.Default, out length))
                {
                    if (maxEdgeLength != length)
                        maxEdgeLength = length;
                }
            }
        }

        /// <summary>
        /// Flipping the sign toggles the check box state kept in aspectRatio without changing its
        /// magnitude; a zero value stays zero.
        /// </summary>
        private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            aspectRatio = -aspectRatio;
        }

        /// <summary>
        /// Shows the magnitude of aspectRatio clamped to the up-down range, which
        /// InitializeComponent sets to 1 through 10: -15 becomes 15 and then 10, and 0 becomes 1.
        /// </summary>
        private void SetAspectRatioText()
        {
            int aspectRatio = this.aspectRatio;
            if (aspectRatio < 0) aspectRatio = -aspectRatio;
            if (aspectRatio < aspectRatioNumericUpDown.Minimum)
                aspectRatio = (int)aspectRatioNumericUpDown.Minimum;
            else if (aspectRatio > aspectRatioNumericUpDown.Maximum)
                aspectRatio = (int)aspectRatioNumericUpDown.Maximum;
            aspectRatioNumericUpDown.Value = aspectRatio;
        }

        /// <summary>
        /// Takes the up-down value and applies the check box as its sign, so 4 unchecked gives -4.
        /// </summary>
        private void UpdateAspectRatio()
        {
            int value = (int)aspectRatioNumericUpDown.Value;
            if (aspectRatioCheckBox.Checked) aspectRatio = value;
            else aspectRatio = -value;
        }

        private void aspectRatioTextBox_LostFocus(object sender, EventArgs e)
        {
            UpdateAspectRatio();
        }

        /// <summary>
        /// Checking the box to use the current graphics settings disables the resolution, aspect
        /// ratio and edge length inputs.
        /// </summary>
        private void exportCurrentGraphicsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = !exportCurrentGraphicsCheckbox.Checked;
            resolutionGroupBox.Enabled = enabled;
            aspectRatioCheckBox.Enabled = enabled;
            aspectRatioNumericUpDown.Enabled = enabled;
            edgeLenghtCheckBox.Enabled = enabled;
            maxEdgeLengthTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Only systemRadioButton_CheckedChanged passes false; every other radio handler enables
        /// these inputs.
        /// </summary>
        void EnableAngleDeviationControls(bool enabled)
        {
            angleSlider.Enabled = enabled;
            deviationSlider.Enabled = enabled;
            deviationTextBox.Enabled = enabled;
            angleTextBox.Enabled = enabled;
        }

        /// <summary>
        /// Maps the angle linearly onto 0..Maximum and clamps the result. If Maximum is 100, an
        /// angle halfway between about 0.083 and about 1.047, roughly 0.565, lands on 50, and any
        /// angle below the range gives 0.
        /// </summary>
        void SetAngleSlider(double angle)
        {
            using (new SetFlag(ignoreAngleSlider, true, true))
            {
                angleSlider.Value = Math.Max(0, Math.Min(angleSlider.Maximum, (int)((angle - minimumAngle) /
                    (maximumAngle - minimumAngle) * angleSlider.Maximum)));
            }
        }

        /// <summary>
        /// Uses the same linear mapping for deviation, and the int cast truncates, so positions
        /// round down.
        /// </summary>
        void SetDeviationSlider(double value)
        {
            using (new SetFlag(ignoreDeviationSlider, true, true))
            {
                deviationSlider.Value = (int)((value - minimumDeviation) /
                    (maximumDeviation - minimumDeviation) * deviationSlider.Maximum);
            }
        }

        /// <summary>
        /// The formatted text is parsed back into screenDeviation so that ReadDeviationText ignores
        /// text that only matches what was shown. setSlider is false when the call comes from the
        /// slider itself.
        /// </summary>
        void SetDeviation(double value, bool setSlider)
        {
            deviation = value;
            deviationTextBox.Text = Numeric.Length.Format(value, Numeric.Units.Default, false);
            Numeric.Length.Parse(deviationTextBox.Text, Numeric.Units.Default, out screenDeviation);
            if (setSlider) SetDeviationSlider(value);
        }

        /// <summary>
        /// Works like SetDeviation: the text is formatted from Numeric.Angle.ToRadians of the
        /// value, and parsing that text gives screenAngle.
        /// </summary>
        void SetAngle(double value, bool setSlider)
        {
            angle = value;
            angleTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(value), Numeric.Units.Default);
            Numeric.Angle.Parse(angleTextBox.Text, out screenAngle, false);
            if (setSlider) SetAngleSlider(value);
        }

        /// <summary>
        /// Zero shows as an empty box and turns the check box off, matching how
        /// ReadMaxEdgeLengthText turns empty text into zero.
        /// </summary>
        private void SetMaxEdgeLengthText()
        {
            if (maxEdgeLength == 0)
            {
                maxEdgeLengthTextBox.Text = string.Empty;
                edgeLenghtCheckBox.Checked = false;
            }
            else
            {
                maxEdgeLengthTextBox.Text = Numeric.Length.Format(maxEdgeLength, Numeric.Units.Default, false);
            }
        }

        /// <summary>
        /// Converts the slider position back to an angle without moving the slider again, and marks
        /// the settings as custom. If Maximum is 100, position 50 gives about 0.0834 + 0.5 × 0.9638
        /// ≈ 0.565.
        /// </summary>
        void angleSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreAngleSlider) return;
            SetAngle(minimumAngle + (double)angleSlider.Value / angleSlider.Maximum *
                (maximumAngle - minimumAngle), false);
            customRadioButton.Checked = true;
        }

        /// <summary>
        /// Uses the same inverse mapping for deviation: position 50 of 100 gives about 1e-7 + 0.5 ×
        /// (1/3 − 1e-7) ≈ 0.1667.
        /// </summary>
        void deviationSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreDeviationSlider) return;
            SetDeviation(minimumDeviation + (double)deviationSlider.Value / deviationSlider.Maximum *
                (maximumDeviation - minimumDeviation), false);
            customRadioButton.Checked = true;
        }

        /// <summary>
        /// Re-reads the angle, deviation and edge length text so that edits not yet applied by a
        /// LostFocus handler are saved too, then returns the base class result.
        /// </summary>
        public override bool SaveChanges()
        {
            // Writes the unit only when it differs from the stored one.
            if (UserSettings.Default.ImportObjUnits != importObjUnits)
                UserSettings.Default.ImportObjUnits = importObjUnits;

            UserSettings.Default.FileSettings.Obj.OverrideQuality = !exportCurrentGraphicsCheckbox.Checked;

            // These reads run before the radio checks below: an edited angle or deviation checks
            // customRadioButton, so the saved ResolutionType becomes Custom.
            ReadAngleText(angleTextBox.Text, out angle);
            ReadDeviationText(deviationTextBox.Text, out deviation);
            ReadMaxEdgeLengthText(maxEdgeLengthTextBox.Text);
            // The sign stores the check box state, so 2.5 with the box unchecked is saved as -2.5.
            // ReadMaxEdgeLengthText runs first on each save, so text that parses restores the
            // positive value before it is negated.
            if (!edgeLenghtCheckBox.Checked)
                maxEdgeLength = -maxEdgeLength;
            // If none of these four buttons is checked, the stored ResolutionType is left
            // unchanged.
            if (coarseRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Obj.ResolutionType = ObjResolutionType.Coarse;
            }
            if (mediumRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Obj.ResolutionType = ObjResolutionType.Medium;
            }
            if (fineRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Obj.ResolutionType = ObjResolutionType.Fine;
            }
            if (customRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Obj.ResolutionType = ObjResolutionType.Custom;
            }
            UserSettings.Default.FileSettings.Obj.Angle = angle;
            UserSettings.Default.FileSettings.Obj.Deviation = deviation;
            // Refreshes aspectRatio from the up-down and its check box so that the saved value and
            // sign match what is shown.
            UpdateAspectRatio();
            UserSettings.Default.FileSettings.Obj.AspectRatio = aspectRatio;
            UserSettings.Default.FileSettings.Obj.MaxEdgeLength = maxEdgeLength;

            return base.SaveChanges();
        }

        /// <summary>
        /// Runs when the button gains the check and when it loses it, so the inputs are enabled
        /// either way; only the newly checked preset loads its angle and deviation and moves both
        /// sliders.
        /// </summary>
        void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (coarseRadioButton.Checked)
            {
                SetAngle(ObjFileSettings.Coarse.Angle, true);
                SetDeviation(ObjFileSettings.Coarse.Deviation, true);
            }
        }

        void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (mediumRadioButton.Checked)
            {
                SetAngle(ObjFileSettings.Medium.Angle, true);
                SetDeviation(ObjFileSettings.Medium.Deviation, true);
            }
        }

        void fineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (fineRadioButton.Checked)
            {
                SetAngle(ObjFileSettings.Fine.Angle, true);
                SetDeviation(ObjFileSettings.Fine.Deviation, true);
            }
        }

        /// <summary>
        /// Enables the inputs without changing angle or deviation, so the current values become the
        /// starting point for custom edits.
        /// </summary>
        void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
        }

        void systemRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(false);
        }

        /// <summary>
        /// Applies a typed deviation only when ReadDeviationText reports a change; the text is then
        /// reformatted and the slider moved.
        /// </summary>
        void deviationTextBox_LostFocus(object sender, EventArgs e)
        {
            string text = ((TextBox)sender).Text;
            double deviation;
            if (ReadDeviationText(text, out deviation))
            {
                SetDeviation(deviation, true);
            }
        }

        /// <summary>
        /// Returns true with the parsed angle only when the text is non-empty, parses, and differs
        /// from screenAngle, and in that case also checks customRadioButton. Otherwise value is the
        /// current angle field, so callers can assign it unconditionally, as SaveChanges does.
        /// </summary>
        bool ReadAngleText(string text, out double value)
        {
            bool updated = false;
            value = this.angle;
            double angle;
            if (text.Length > 0 &&
                Numeric.Angle.Parse(text, out angle, false) && screenAngle != angle)
            {
                value = angle;
                customRadioButton.Checked = true;
                updated = true;
            }
            return updated;
        }

        /// <summary>
        /// Follows the same rule for deviation, comparing against screenDeviation.
        /// </summary>
        bool ReadDeviationText(string text, out double value)
        {
            bool updated = false;
            value = this.deviation;
            double deviation;
            if (text.Length > 0 &&
                Numeric.Length.Parse(text, Numeric.Units.Default, out deviation) && screenDeviation != deviation)
            {
                value = deviation;
                this.customRadioButton.Checked = true;
                updated = true;
            }
            return updated;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container only when disposing is true, as the standard Dispose
        /// pattern requires.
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
        /// Builds the child controls and takes their layout and text from the resources, and sets
        /// the aspect ratio range to 1 through 10 with 2 as the start. Of this class's handlers,
        /// only the CheckedChanged handlers of the four preset radio buttons are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjFileOptionsControl));
            this.resolutionGroupBox = new System.Windows.Forms.GroupBox();
            this.angleTextBox = new System.Windows.Forms.TextBox();
            this.deviationTextBox = new System.Windows.Forms.TextBox();
            this.angleSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.deviationSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.customRadioButton = new OblaLio.Controls.SCRadioButton();
            this.fineRadioButton = new OblaLio.Controls.SCRadioButton();
            this.mediumRadioButton = new OblaLio.Controls.SCRadioButton();
            this.coarseRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.exportCurrentGraphicsCheckbox = new OblaLio.Controls.SCCheckBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.aspectRatioCheckBox = new OblaLio.Controls.SCCheckBox();
            this.aspectRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.edgeLenghtCheckBox = new OblaLio.Controls.SCCheckBox();
            this.maxEdgeLengthTextBox = new System.Windows.Forms.TextBox();
            this.importUnitsComboBox = new System.Windows.Forms.ComboBox();
            this.importUnitsLabel = new System.Windows.Forms.Label();
            this.importPanel = new DevComponents.DotNetBar.PanelEx();
            this.resolutionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // resolutionGroupBox
            // 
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
            // 
            // angleTextBox
            // 
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.Name = "angleTextBox";
            // 
            // deviationTextBox
            // 
            resources.ApplyResources(this.deviationTextBox, "deviationTextBox");
            this.deviationTextBox.Name = "deviationTextBox";
            // 
            // angleSlider
            // 
            this.angleSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.angleSlider.LabelWidth = 65;
            resources.ApplyResources(this.angleSlider, "angleSlider");
            this.angleSlider.Name = "angleSlider";
            this.angleSlider.Value = 0;
            // 
            // deviationSlider
            // 
            this.deviationSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.deviationSlider.LabelWidth = 65;
            resources.ApplyResources(this.deviationSlider, "deviationSlider");
            this.deviationSlider.Name = "deviationSlider";
            this.deviationSlider.Value = 0;
            // 
            // customRadioButton
            // 
            resources.ApplyResources(this.customRadioButton, "customRadioButton");
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.TabStop = true;
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new System.EventHandler(this.customRadioButton_CheckedChanged);
            // 
            // fineRadioButton
            // 
            resources.ApplyResources(this.fineRadioButton, "fineRadioButton");
            this.fineRadioButton.Name = "fineRadioButton";
            this.fineRadioButton.TabStop = true;
            this.fineRadioButton.UseVisualStyleBackColor = true;
            this.fineRadioButton.CheckedChanged += new System.EventHandler(this.fineRadioButton_CheckedChanged);
            // 
            // mediumRadioButton
            // 
            resources.ApplyResources(this.mediumRadioButton, "mediumRadioButton");
            this.mediumRadioButton.Name = "mediumRadioButton";
            this.mediumRadioButton.TabStop = true;
            this.mediumRadioButton.UseVisualStyleBackColor = true;
            this.mediumRadioButton.CheckedChanged += new System.EventHandler(this.mediumRadioButton_CheckedChanged);
            // 
            // coarseRadioButton
            // 
            resources.ApplyResources(this.coarseRadioButton, "coarseRadioButton");
            this.coarseRadioButton.Name = "coarseRadioButton";
            this.coarseRadioButton.TabStop = true;
            this.coarseRadioButton.UseVisualStyleBackColor = true;
            this.coarseRadioButton.CheckedChanged += new System.EventHandler(this.coarseRadioButton_CheckedChanged);
            // 
            // exportPanel
            // 
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // exportCurrentGraphicsCheckbox
            // 
            resources.ApplyResources(this.exportCurrentGraphicsCheckbox, "exportCurrentGraphicsCheckbox");
            this.exportCurrentGraphicsCheckbox.Name = "exportCurrentGraphicsCheckbox";
            this.exportCurrentGraphicsCheckbox.UseVisualStyleBackColor = true;
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.noteLabel.Name = "noteLabel";
            // 
            // aspectRatioCheckBox
            // 
            resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
            this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
            this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
            // 
            // aspectRatioNumericUpDown
            // 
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
            // 
            // edgeLenghtCheckBox
            // 
            resources.ApplyResources(this.edgeLenghtCheckBox, "edgeLenghtCheckBox");
            this.edgeLenghtCheckBox.Name = "edgeLenghtCheckBox";
            this.edgeLenghtCheckBox.UseVisualStyleBackColor = true;
            // 
            // maxEdgeLengthTextBox
            // 
            this.maxEdgeLengthTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.maxEdgeLengthTextBox, "maxEdgeLengthTextBox");
            this.maxEdgeLengthTextBox.Name = "maxEdgeLengthTextBox";
            // 
            // importUnitsComboBox
            // 
            this.importUnitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.importUnitsComboBox, "importUnitsComboBox");
            this.importUnitsComboBox.Name = "importUnitsComboBox";
            // 
            // importUnitsLabel
            // 
            resources.ApplyResources(this.importUnitsLabel, "importUnitsLabel");
            this.importUnitsLabel.Name = "importUnitsLabel";
            // 
            // importPanel
            // 
            resources.ApplyResources(this.importPanel, "importPanel");
            this.importPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.importPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.importPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.importPanel.Name = "importPanel";
            this.importPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.importPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importPanel.Style.GradientAngle = 90;
            // 
            // ObjFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.importUnitsComboBox);
            this.Controls.Add(this.importUnitsLabel);
            this.Controls.Add(this.importPanel);
            this.Controls.Add(this.maxEdgeLengthTextBox);
            this.Controls.Add(this.edgeLenghtCheckBox);
            this.Controls.Add(this.aspectRatioNumericUpDown);
            this.Controls.Add(this.aspectRatioCheckBox);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.exportCurrentGraphicsCheckbox);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.resolutionGroupBox);
            this.Name = "ObjFileOptionsControl";
            this.Controls.SetChildIndex(this.resolutionGroupBox, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.exportCurrentGraphicsCheckbox, 0);
            this.Controls.SetChildIndex(this.noteLabel, 0);
            this.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
            this.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
            this.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
            this.Controls.SetChildIndex(this.maxEdgeLengthTextBox, 0);
            this.Controls.SetChildIndex(this.importPanel, 0);
            this.Controls.SetChildIndex(this.importUnitsLabel, 0);
            this.Controls.SetChildIndex(this.importUnitsComboBox, 0);
            this.resolutionGroupBox.ResumeLayout(false);
            this.resolutionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Child controls created and laid out by InitializeComponent.
        /// </summary>
        private System.Windows.Forms.GroupBox resolutionGroupBox;
        private DevComponents.DotNetBar.Controls.Slider angleSlider;
        private DevComponents.DotNetBar.Controls.Slider deviationSlider;
        private OblaLio.Controls.SCRadioButton customRadioButton;
        private OblaLio.Controls.SCRadioButton fineRadioButton;
        private OblaLio.Controls.SCRadioButton mediumRadioButton;
        private OblaLio.Controls.SCRadioButton coarseRadioButton;
        private System.Windows.Forms.TextBox angleTextBox;
        private System.Windows.Forms.TextBox deviationTextBox;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private OblaLio.Controls.SCCheckBox exportCurrentGraphicsCheckbox;
        private System.Windows.Forms.Label noteLabel;
        private OblaLio.Controls.SCCheckBox aspectRatioCheckBox;
        private System.Windows.Forms.NumericUpDown aspectRatioNumericUpDown;
        private OblaLio.Controls.SCCheckBox edgeLenghtCheckBox;
        private System.Windows.Forms.TextBox maxEdgeLengthTextBox;
        private System.Windows.Forms.ComboBox importUnitsComboBox;
        private System.Windows.Forms.Label importUnitsLabel;
        private DevComponents.DotNetBar.PanelEx importPanel;

        #endregion
    }
}
