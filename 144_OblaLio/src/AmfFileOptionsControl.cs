/*
 * Edits the AMF import and export options and writes them into
 * UserSettings.Default.FileSettings.Amf when SaveChanges runs. The resolution angle and deviation
 * each live in three linked places: a field holding the value, a text box showing it formatted,
 * and a slider mapped linearly over a fixed range. SetAngle and SetDeviation update all three, and
 * the slider handlers and text-box readers feed user edits back through them. A manual edit of
 * angle or deviation selects the custom preset, and picking a named preset loads its stored pair.
 * Aspect ratio and maximum edge length carry their checkbox state in their sign.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Numeric;
using DevComponents.DotNetBar.Controls;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class AmfFileOptionsControl : BaseFileOptionsPanel
    {
        public AmfFileOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Angle range for the slider mapping, in radians: 0.088 at slider zero up to π/2 − 0.088 ≈
        /// 1.483 at the slider maximum.
        /// </summary>
        double minimumAngle = 0.088; // about 5 degrees
        double maximumAngle = (Math.PI / 2.0) - 0.088; // about 85 degrees
        /// <summary>
        /// Deviation range for the slider mapping; the ends correspond to slider zero and the
        /// slider maximum.
        /// </summary>
        double minimumDeviation = 1E-08;
        double maximumDeviation = 0.100;

        /// <summary>
        /// Raised while a slider is moved from code, so its ValueChanged handler returns early
        /// instead of feeding the value back and selecting the custom preset.
        /// </summary>
        readonly Flag ignoreAngleSlider = new Flag();
        readonly Flag ignoreDeviationSlider = new Flag();

        /// <summary>
        /// angle and deviation hold the working values. screenAngle and screenDeviation hold what
        /// the text boxes show after a format-and-parse round trip, so the readers can tell a user
        /// edit from unchanged display text.
        /// </summary>
        double angle;
        double screenAngle;
        double deviation;
        double screenDeviation;
        /// <summary>
        /// Positive when the aspect-ratio checkbox is checked, negative otherwise; the magnitude is
        /// the spinner value.
        /// </summary>
        int aspectRatio;
        /// <summary>
        /// Zero means no limit; SaveChanges negates it when the edge-length checkbox is unchecked.
        /// </summary>
        double maxEdgeLength;

        private System.ComponentModel.IContainer components;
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
        private OblaLio.Controls.SCRadioButton systemRadioButton;
        private System.Windows.Forms.NumericUpDown aspectRatioNumericUpDown;
        private OblaLio.Controls.SCCheckBox aspectRatioCheckBox;
        private OblaLio.Controls.SCCheckBox edgeLenghtCheckBox;
        private System.Windows.Forms.TextBox maxEdgeLengthTextBox;
        private DevComponents.DotNetBar.PanelEx importPanel;
        private OblaLio.Controls.SCCheckBox mergeFacesCheckBox;
        private OblaLio.Controls.SCRadioButton importAsConnectedRadioButton;
        private OblaLio.Controls.SCRadioButton importAsGraphicsRadioButton;
        private OblaLio.Controls.SCRadioButton importAsSolidRadioButton;
        private System.Windows.Forms.GroupBox importGroupBox;
        private OblaLio.Controls.SCCheckBox compressCheckBox;
        private OblaLio.Controls.SCCheckBox exportCurrentCheckBox;

        /// <summary>
        /// Applies a typed angle only when it parses and differs from the displayed value, then
        /// moves the slider to match.
        /// </summary>
        private void angleTextBox_LostFocus(object sender, EventArgs e)
        {
            string str = (sender as TextBox).Text;
            double value;
            if (ReadAngleText(str, out value))
                SetAngle(value, true);
        }

        private void maxEdgeLengthTextBox_LostFocus(object sender, EventArgs e)
        {
            string str = (sender as TextBox).Text;
            ReadMaxEdgeLengthText(str);
            SetMaxEdgeLengthText();
        }
        /// <summary>
        /// Empty text clears the limit to zero; text that fails to parse leaves the current value
        /// untouched.
        /// </summary>
        private void ReadMaxEdgeLengthText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                maxEdgeLength = 0.0;
            }
            else
            {
                double length;
                if (text.Length > 0 && Length.Parse(text, Units.Default, out length) && maxEdgeLength != length)
                    maxEdgeLength = length;
            }
        }

        private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            aspectRatio = -aspectRatio;
        }

        /// <summary>
        /// Shows the magnitude of the signed aspect ratio, clamped to the spinner's range (1 to 10
        /// as set in InitializeComponent); for example -12 becomes 12 and then 10.
        /// </summary>
        private void SetAspectRatioText()
        {
            int aspectRatio = this.aspectRatio;
            if (aspectRatio < 0)
                aspectRatio = -aspectRatio;
            if (aspectRatio < (int)aspectRatioNumericUpDown.Minimum)
                aspectRatio = (int)aspectRatioNumericUpDown.Minimum;
            else if (aspectRatio > (int)aspectRatioNumericUpDown.Maximum)
                aspectRatio = (int)aspectRatioNumericUpDown.Maximum;
            aspectRatioNumericUpDown.Value = aspectRatio;
        }

        /// <summary>
        /// Inverse of SetAspectRatioText: a spinner value of 2 becomes 2 when the checkbox is
        /// checked and -2 when it is not.
        /// </summary>
        private void UpdateAspectRatio()
        {
            int aspectRatio = (int)aspectRatioNumericUpDown.Value;
            if (aspectRatioCheckBox.Checked)
                this.aspectRatio = aspectRatio;
            else
                this.aspectRatio = -aspectRatio;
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
        /// Maps the angle linearly onto 0..Maximum and truncates; with a maximum of 100, the
        /// midpoint 0.785 lands on 50.
        /// </summary>
        private void SetAngleSlider(double value)
        {
            // angleSlider_ValueChanged returns while this flag is up, so setting Value here does
            // not recompute the angle or select the custom preset.
            using (new SetFlag(ignoreAngleSlider, true, true))
            {
                angleSlider.Value = (int)(((value - minimumAngle) / (maximumAngle - minimumAngle)) * angleSlider.Maximum);
            }
        }

        private void SetDeviationSlider(double value)
        {
            using (new SetFlag(ignoreDeviationSlider, true, true))
            {
                // Truncation can drop a step: with a maximum of 100, a deviation of 0.05 gives
                // 49.99995, stored as 49.
                deviationSlider.Value = (int)(((value - minimumDeviation) / (maximumDeviation - minimumDeviation)) * deviationSlider.Maximum);
            }
        }

        /// <summary>
        /// The text box shows the formatted value, and screenDeviation keeps that text parsed back,
        /// so later comparisons are made against exactly what the user sees rather than the
        /// unrounded value.
        /// </summary>
        private void SetDeviation(double value, bool setSlider)
        {
            this.deviation = value;
            this.deviationTextBox.Text = Length.Format(value, Units.Default, false);
            Length.Parse(this.deviationTextBox.Text, Units.Default, out this.screenDeviation);
            if (setSlider)
                SetDeviationSlider(value);
        }

        private void SetAngle(double value, bool setSlider)
        {
            this.angle = value;
            this.angleTextBox.Text = Angle.Format(Angle.ToRadians(value), Units.Default);
            Angle.Parse(this.angleTextBox.Text, out this.screenAngle, false);
            if (setSlider)
                SetAngleSlider(value);
        }

        private void SetMaxEdgeLengthText()
        {
            if (this.maxEdgeLength == 0.0)
            {
                this.maxEdgeLengthTextBox.Text = string.Empty;
                this.edgeLenghtCheckBox.Checked = false;
            }
            else
            {
                this.maxEdgeLengthTextBox.Text = Length.Format(maxEdgeLength, Units.Default, false);
            }
        }

        private void angleSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreAngleSlider) return;
            // Inverse of SetAngleSlider: slider 50 of 100 gives 0.088 + 0.5 × 1.395 ≈ 0.785.
            // Passing false keeps the slider where the user put it, and any drag counts as a
            // custom setting.
            double value = minimumAngle + (((double)angleSlider.Value) / ((double)angleSlider.Maximum)) * (maximumAngle - minimumAngle);
            SetAngle(value, false);
            customRadioButton.Checked = true;
        }

        private void deviationSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreDeviationSlider) return;
            double value = minimumDeviation + (((double)deviationSlider.Value) / ((double)deviationSlider.Maximum)) * (maximumDeviation - minimumDeviation);
            SetDeviation(value, false);
            customRadioButton.Checked = true;
        }

        public override void OnCancel()
        {
            base.OnCancel();
        }

        /// <summary>
        /// Copies the controls into the AMF settings. The text boxes are read again here, so an
        /// edit still waiting for a LostFocus is not lost.
        /// </summary>
        public override bool SaveChanges()
        {
            if (importAsConnectedRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ImportType =  AmfInputOptions.ConnectedMesh;
            else if (importAsGraphicsRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ImportType =  AmfInputOptions.Graphics;
            else if (importAsSolidRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ImportType = AmfInputOptions.Solid;
            UserSettings.Default.FileSettings.Amf.MergeFaces = mergeFacesCheckBox.Checked;
            // These reads run before the preset buttons are examined below, so changed angle or
            // deviation text, which checks the custom button, is saved with the Custom resolution
            // type.
            ReadAngleText(angleTextBox.Text, out angle);
            ReadDeviationText(deviationTextBox.Text, out deviation);
            ReadMaxEdgeLengthText(maxEdgeLengthTextBox.Text);
            // A disabled limit is saved as its negation, so 5 becomes -5; zero stays zero.
            if (!edgeLenghtCheckBox.Checked)
                maxEdgeLength = -maxEdgeLength;

            UserSettings.Default.FileSettings.Amf.UseSystemGraphics = exportCurrentCheckBox.Checked;
            if (coarseRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ResolutionType = AmfResolutionType.Coarse;
            else if (mediumRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ResolutionType = AmfResolutionType.Medium;
            else if (fineRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ResolutionType = AmfResolutionType.Fine;
            else if (customRadioButton.Checked)
                UserSettings.Default.FileSettings.Amf.ResolutionType = AmfResolutionType.Custom;

            UserSettings.Default.FileSettings.Amf.Angle = angle;
            UserSettings.Default.FileSettings.Amf.Deviation = deviation;
            // Re-reads the spinner and checkbox so the saved signed aspect ratio matches what is
            // shown.
            UpdateAspectRatio();
            UserSettings.Default.FileSettings.Amf.AspectRatio = aspectRatio;
            UserSettings.Default.FileSettings.Amf.MaxEdgeLength = maxEdgeLength;

            return base.SaveChanges();
        }

        /// <summary>
        /// CheckedChanged fires both when the button becomes checked and when it becomes unchecked,
        /// so the preset is loaded only on the checked side.
        /// </summary>
        private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (coarseRadioButton.Checked)
            {
                // Loading a preset moves both sliders while their handlers are silenced, so the
                // custom button is not checked in response.
                SetAngle(AmfFileSettings.Coarse.Angle, true);
                SetDeviation(AmfFileSettings.Coarse.Deviation, true);
            }
        }

        private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (mediumRadioButton.Checked)
            {
                SetAngle(AmfFileSettings.Medium.Angle, true);
                SetDeviation(AmfFileSettings.Medium.Deviation, true);
            }
        }

        private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
            if (fineRadioButton.Checked)
            {
                SetAngle(AmfFileSettings.Fine.Angle, true);
                SetDeviation(AmfFileSettings.Fine.Deviation, true);
            }
        }

        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(true);
        }

        /// <summary>
        /// Disables the four angle and deviation inputs; choosing any other resolution option
        /// enables them again.
        /// </summary>
        private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAngleDeviationControls(false);
        }

        private void deviationTextBox_LostFocus(object sender, EventArgs e)
        {
            string str = (sender as TextBox).Text;
            double value;
            if (ReadDeviationText(str, out value))
                SetDeviation(value, true);
        }

        /// <summary>
        /// Returns true with the parsed angle only if the text is non-empty, parses, and differs
        /// from screenAngle; otherwise value keeps the current angle. A real change also selects
        /// the custom preset.
        /// </summary>
        private bool ReadAngleText(string text, out double value)
        {
            bool changed = false;
            value = this.angle;
            double parsedAngle;
            if (text.Length > 0 && Angle.Parse(text, out parsedAngle, false) && this.screenAngle != parsedAngle)
            {
                value = parsedAngle;
                this.customRadioButton.Checked = true;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Same rule as ReadAngleText, parsing as a length in the default units and comparing
        /// against screenDeviation.
        /// </summary>
        private bool ReadDeviationText(string text, out double value)
        {
            bool changed = false;
            value = this.deviation;
            double parsedDeviation;
            if (text.Length > 0 && Length.Parse(text, Units.Default, out parsedDeviation) && this.screenDeviation != parsedDeviation)
            {
                value = parsedDeviation;
                this.customRadioButton.Checked = true;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Merge faces is offered only for solid import; the other two import types disable it.
        /// </summary>
        private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsConnectedRadioButton.Checked)
                mergeFacesCheckBox.Enabled = false;
        }
        private void importAsGraphicsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsGraphicsRadioButton.Checked)
                mergeFacesCheckBox.Enabled = false;
        }
        private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsSolidRadioButton.Checked)
                mergeFacesCheckBox.Enabled = true;
        }

        /// <summary>
        /// Exporting the current graphics disables the whole resolution group, including the
        /// presets.
        /// </summary>
        private void exportCurrentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            resolutionGroupBox.Enabled = !exportCurrentCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the spinner range is 1 to 10 with a default of 2. Each
        /// SetChildIndex(…, 0) moves that control to the front, so the last one listed ends up
        /// first in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmfFileOptionsControl));
            this.resolutionGroupBox = new System.Windows.Forms.GroupBox();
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
            this.importPanel = new DevComponents.DotNetBar.PanelEx();
            this.mergeFacesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importAsConnectedRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importAsGraphicsRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importAsSolidRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importGroupBox = new System.Windows.Forms.GroupBox();
            this.compressCheckBox = new OblaLio.Controls.SCCheckBox();
            this.exportCurrentCheckBox = new OblaLio.Controls.SCCheckBox();
            this.resolutionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).BeginInit();
            this.importGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // resolutionGroupBox
            // 
            this.resolutionGroupBox.Controls.Add(this.angleTextBox);
            this.resolutionGroupBox.Controls.Add(this.deviationTextBox);
            this.resolutionGroupBox.Controls.Add(this.angleSlider);
            this.resolutionGroupBox.Controls.Add(this.deviationSlider);
            this.resolutionGroupBox.Controls.Add(this.systemRadioButton);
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
            this.angleTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.Name = "angleTextBox";
            // 
            // deviationTextBox
            // 
            this.deviationTextBox.AcceptsReturn = true;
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
            // systemRadioButton
            // 
            resources.ApplyResources(this.systemRadioButton, "systemRadioButton");
            this.systemRadioButton.Name = "systemRadioButton";
            this.systemRadioButton.TabStop = true;
            this.systemRadioButton.UseVisualStyleBackColor = true;
            this.systemRadioButton.CheckedChanged += new System.EventHandler(this.systemRadioButton_CheckedChanged);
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
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // aspectRatioNumericUpDown
            // 
            resources.ApplyResources(this.aspectRatioNumericUpDown, "aspectRatioNumericUpDown");
            this.aspectRatioNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.aspectRatioNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.aspectRatioNumericUpDown.Name = "aspectRatioNumericUpDown";
            this.aspectRatioNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // aspectRatioCheckBox
            // 
            resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
            this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
            this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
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
            // importPanel
            // 
            resources.ApplyResources(this.importPanel, "importPanel");
            this.importPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.importPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.importPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.importPanel.Name = "importPanel";
            this.importPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.importPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importPanel.Style.GradientAngle = 90;
            // 
            // mergeFacesCheckBox
            // 
            resources.ApplyResources(this.mergeFacesCheckBox, "mergeFacesCheckBox");
            this.mergeFacesCheckBox.Name = "mergeFacesCheckBox";
            this.mergeFacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // importAsConnectedRadioButton
            // 
            resources.ApplyResources(this.importAsConnectedRadioButton, "importAsConnectedRadioButton");
            this.importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
            this.importAsConnectedRadioButton.TabStop = true;
            this.importAsConnectedRadioButton.UseVisualStyleBackColor = true;
            this.importAsConnectedRadioButton.CheckedChanged += new System.EventHandler(this.importAsConnectedRadioButton_CheckedChanged);
            // 
            // importAsGraphicsRadioButton
            // 
            resources.ApplyResources(this.importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
            this.importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
            this.importAsGraphicsRadioButton.TabStop = true;
            this.importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
            this.importAsGraphicsRadioButton.CheckedChanged += new System.EventHandler(this.importAsGraphicsRadioButton_CheckedChanged);
            // 
            // importAsSolidRadioButton
            // 
            resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
            this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
            this.importAsSolidRadioButton.TabStop = true;
            this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
            this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(this.importAsSolidRadioButton_CheckedChanged);
            // 
            // importGroupBox
            // 
            this.importGroupBox.Controls.Add(this.importAsConnectedRadioButton);
            this.importGroupBox.Controls.Add(this.importAsSolidRadioButton);
            this.importGroupBox.Controls.Add(this.mergeFacesCheckBox);
            this.importGroupBox.Controls.Add(this.importAsGraphicsRadioButton);
            resources.ApplyResources(this.importGroupBox, "importGroupBox");
            this.importGroupBox.Name = "importGroupBox";
            this.importGroupBox.TabStop = false;
            // 
            // compressCheckBox
            // 
            resources.ApplyResources(this.compressCheckBox, "compressCheckBox");
            this.compressCheckBox.Name = "compressCheckBox";
            this.compressCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportCurrentCheckBox
            // 
            resources.ApplyResources(this.exportCurrentCheckBox, "exportCurrentCheckBox");
            this.exportCurrentCheckBox.Name = "exportCurrentCheckBox";
            this.exportCurrentCheckBox.UseVisualStyleBackColor = true;
            this.exportCurrentCheckBox.CheckedChanged += new System.EventHandler(this.exportCurrentCheckBox_CheckedChanged);
            // 
            // AmfFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportCurrentCheckBox);
            this.Controls.Add(this.compressCheckBox);
            this.Controls.Add(this.importGroupBox);
            this.Controls.Add(this.importPanel);
            this.Controls.Add(this.maxEdgeLengthTextBox);
            this.Controls.Add(this.aspectRatioNumericUpDown);
            this.Controls.Add(this.edgeLenghtCheckBox);
            this.Controls.Add(this.aspectRatioCheckBox);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.resolutionGroupBox);
            this.Name = "AmfFileOptionsControl";
            this.Controls.SetChildIndex(this.resolutionGroupBox, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
            this.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
            this.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
            this.Controls.SetChildIndex(this.maxEdgeLengthTextBox, 0);
            this.Controls.SetChildIndex(this.importPanel, 0);
            this.Controls.SetChildIndex(this.importGroupBox, 0);
            this.Controls.SetChildIndex(this.compressCheckBox, 0);
            this.Controls.SetChildIndex(this.exportCurrentCheckBox, 0);
            this.resolutionGroupBox.ResumeLayout(false);
            this.resolutionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspectRatioNumericUpDown)).EndInit();
            this.importGroupBox.ResumeLayout(false);
            this.importGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
