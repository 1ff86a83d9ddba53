/*
 * Provides the options panel for JT files: resolution presets, custom angle and deviation values,
 * a JTK config file choice, import choices and the export version. Every preset or custom entry
 * goes through SetAngle and SetDeviation, which keep the angle and deviation fields, the text
 * boxes and the sliders in step. Each slider's ignore flag stops code-driven slider moves from
 * being treated as user edits. SaveChanges copies the controls and fields into
 * UserSettings.Default.FileSettings.JT and then defers to the base panel.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using OblaLio.Numeric;
using OblaLio.Controls;
using System.ComponentModel;

namespace OblaLio
{
    #region JTFileOptionsControl Class
    [ToolboxItem(false)]
    internal class JTFileOptionsControl : BaseFileOptionsPanel
    {
        public JTFileOptionsControl()
        {
            InitializeComponent();
        }

        #region TransferOptions Members
        /// <summary>
        /// The angle fields are in degrees; the slider maps 0 to maximumAngle across its full
        /// range.
        /// </summary>
        double minimumAngle = 2;
        double maximumAngle = 90d; // degrees
        /// <summary>
        /// The slider maps deviation linearly between minimumDeviation and maximumDeviation.
        /// </summary>
        double minimumDeviation = 0.0001; // units are meters so this is 0.1 mm
        double maximumDeviation = 0.25d; // this is in meters, so 250 mm
        /// <summary>
        /// Each ignore flag is tested by its slider's ValueChanged handler, which returns at once
        /// while the flag is set.
        /// </summary>
        readonly Flag ignoreAngleSlider = new Flag();
        readonly Flag ignoreDeviationSlider = new Flag();
        /// <summary>
        /// Holds the last custom values, captured when the custom radio button is unchecked and
        /// restored when it is checked again.
        /// </summary>
        double customAngle;
        double customDeviation;
        /// <summary>
        /// Holds the values currently shown; -1 means no value, which blanks the text box.
        /// </summary>
        double angle;
        double deviation;
        /// <summary>
        /// Changes only through SetJtkConfigFile, which is reached only after File.Exists accepts
        /// the path.
        /// </summary>
        string jtkConfigFile;

        readonly JTVersionNameConverter nameConverter = new JTVersionNameConverter();
        readonly JtkConfigFileUnitsConverter fileUnitsConverter = new JtkConfigFileUnitsConverter();

        /// <summary>
        /// Runs DisableControlsIfNecessary only when the panel becomes active; the result always
        /// comes from the base class.
        /// </summary>
        public override bool ActivePanelChanging(bool active)
        {
            if (active)
                DisableControlsIfNecessary();
            
            return base.ActivePanelChanging(active);
        }

        /// <summary>
        /// Lets callers outside the panel enable or disable the polyline import check box.
        /// </summary>
        public bool ImportPolylinesCheckBoxEnabled
        {
            get
            {
                return this.importPolylinesCheckBox.Enabled;
            }
            set
            {
                this.importPolylinesCheckBox.Enabled = value;
            }
        }

        public bool ImportPolylinesCheckBoxChecked
        {
            get
            {
                return this.importPolylinesCheckBox.Checked;
            }
            set
            {
                this.importPolylinesCheckBox.Checked = value;
            }
        }



        private void angleTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the Enter key, so the angle is committed only on Enter.
            if (e.KeyChar == 13)
            {
                double value;
                string txt = (sender as TextBox).Text;
                if (txt.Length > 0 && Angle.Parse(txt, out value))
                {

                    // Angle.Parse gives radians, and the field holds degrees.
                    value = Angle.ToDegrees(value);
                    if (angle != value)
                    {
                        // Checking custom first matters: its handler restores the old custom
                        // values. The SetAngle call that follows then overwrites them with the
                        // typed value.
                        customRadioButton.Checked = true;
                        SetAngle(value, true);
                    }

                }
                else
                {
                    // Invalid or empty text is replaced by the current angle, so the box never
                    // keeps an unparsed entry.
                    angleTextBox.Text = Angle.Format(Angle.ToRadians(angle), Units.Default);
                }
            }
        }

        /// <summary>
        /// Does the same as the Enter path in angleTextBox_KeyPress, but runs when focus leaves the
        /// box.
        /// </summary>
        private void angleTextBox_LostFocus(object sender, EventArgs e)
        {
            double value;
            string txt = (sender as TextBox).Text;
            if (txt.Length > 0 && Angle.Parse(txt, out value))
            {
                value = Angle.ToDegrees(value);
                if (angle != value)
                {
                    customRadioButton.Checked = true;
                    SetAngle(value, true);
                }

            }
            else
            {
                angleTextBox.Text = Angle.Format(Angle.ToRadians(angle), Units.Default);
            }
        }

        private void EnableJtkConfigFileControls(bool enabled)
        {
            this.jtkConfigFileTextBox.Enabled = enabled;
            this.jtkConfigFileBrowseButton.Enabled = enabled;
            this.configFileComboBox.Enabled = enabled;
            this.configFileLabel.Enabled = enabled;

        }

        /// <summary>
        /// The text boxes are switched together with the sliders, so presets can't be edited while
        /// disabled.
        /// </summary>
        void EnableAngleDeviationControls(bool enabled)
        {
            angleSlider.Enabled = enabled;
            deviationSlider.Enabled = enabled;
            deviationTextBox.Enabled = enabled;
            angleTextBox.Enabled = enabled;
        }
        /// <summary>
        /// With maximumAngle 90 and a slider Maximum of 100, an angle of 45 gives position 50. The
        /// int cast truncates, so 44.9 gives 49.
        /// </summary>
        void SetAngleSlider(double angle)
        {
            using (new SetFlag(ignoreAngleSlider, true, true))
            {
                angleSlider.Value = (int)(angle / maximumAngle * angleSlider.Maximum);
            }
        }
        /// <summary>
        /// With a Maximum of 100, a value of 0.125 gives (0.1249 / 0.2499) * 100 = 49.98, truncated
        /// to 49.
        /// </summary>
        void SetDeviationSlider(double value)
        {
            using (new SetFlag(ignoreDeviationSlider, true, true))
            {
                deviationSlider.Value = (int)((value - minimumDeviation) / (maximumDeviation -
                                                                            minimumDeviation) * deviationSlider.Maximum);
            }
        }
        /// <summary>
        /// Stores the angle in degrees and shows it through Angle.Format, which takes radians. A
        /// negative value blanks the text.
        /// </summary>
        void SetAngle(double value, bool setSlider)
        {
            // setSlider is false when the slider itself is the source, so its position is not
            // recomputed from the rounded value.
            angle = value;
            if (angle >= 0)
            {
                angleTextBox.Text = Angle.Format(Angle.ToRadians(angle), Units.Default);
            }
            else
            {
                angleTextBox.Text = string.Empty;
            }
            if (setSlider)
                SetAngleSlider(value);
        }
        /// <summary>
        /// Deviation is passed to Length.Format without conversion, so the field and the slider
        /// range share one unit.
        /// </summary>
        void SetDeviation(double value, bool setSlider)
        {
            deviation = value;
            if (value >= 0)
            {
                deviationTextBox.Text = Length.Format(value, Units.Default, false);
            }
            else
            {
                deviationTextBox.Text = string.Empty;
            }
            if (setSlider)
                SetDeviationSlider(value);
        }
        void SetJtkConfigFile(string jtkConfigFile)
        {
            this.jtkConfigFileTextBox.Text = jtkConfigFile;
            this.jtkConfigFile = jtkConfigFile;
        }
        #region Handlers
        /// <summary>
        /// Turns a user slider move into a custom angle. Position p maps back to p / Maximum * 90
        /// degrees.
        /// </summary>
        private void angleSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreAngleSlider)
                return;
            int position = angleSlider.Value;
            double value = (double)position / (double)angleSlider.Maximum * maximumAngle;
            // Checking custom can run customRadioButton_CheckedChanged, which moves the slider to
            // the old custom angle under the flag. The user's position is then put back below.
            customRadioButton.Checked = true;
            SetAngle(value, false);
            using (new SetFlag(ignoreAngleSlider, true, true))
            {
                angleSlider.Value = position;
            }
        }
        private void deviationSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreDeviationSlider)
                return;
            // Position 49 of 100 gives 0.0001 + 0.49 * 0.2499 = 0.122551 m. The round trip from
            // 0.125 is lossy because positions are integers.
            int position = deviationSlider.Value;
            double value = minimumDeviation + ((double)position / (double)deviationSlider.Maximum * (maximumDeviation - minimumDeviation));
            customRadioButton.Checked = true;
            SetDeviation(value, false);
            using (new SetFlag(ignoreDeviationSlider, true, true))
            {
                deviationSlider.Value = position;
            }
        }

        #endregion

        /// <summary>
        /// Each resolution check is an independent if. A later match overwrites an earlier one, so
        /// the export-current-graphics check box wins over the presets, and the JTK radio button
        /// wins over both.
        /// </summary>
        public override bool SaveChanges()
        {
            // save values to UserSettings
            if (coarseRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.Coarse;
            }
            if (mediumRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.Medium;
            }
            if (fineRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.Fine;
            }
            if (customRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.Custom;
            }
            if (exportCurrentGraphicsCheckBox.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.System;
            }
            if (jtkConfigFileRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.JT.ResolutionType = JTResolutionType.Jtk;
            }
            // The angle and deviation are saved as shown, which is -1 after
            // systemRadioButton_CheckedChanged has cleared them.
            UserSettings.Default.FileSettings.JT.Angle = angle;
            UserSettings.Default.FileSettings.JT.Deviation = deviation;
            UserSettings.Default.FileSettings.JT.JtkConfigFile = jtkConfigFile;
            // Both combo boxes need a selected item here, or ToString on a null SelectedItem
            // throws NullReferenceException.
            nameConverter.SetJTExportVersionFromString(this.versionComboBox.SelectedItem.ToString());
            fileUnitsConverter.SetJtkConfigFileUnitsFromString(this.configFileComboBox.SelectedItem.ToString());

            // If neither radio button in a pair is checked, the stored option keeps its earlier
            // value.
            if (importBrepRadioButton.Checked)
                UserSettings.Default.FileSettings.JT.DataInputOption = JTDataInputOptions.Brep;
            else if (importFacetsRadioButton.Checked)
                UserSettings.Default.FileSettings.JT.DataInputOption = JTDataInputOptions.Facets;

            if (importAsConnectedRadioButton.Checked)
                UserSettings.Default.FileSettings.JT.FacetsInputOption = JTFacetsInputOptions.Connected;
            else if (importAsGraphicsRadioButton.Checked)
                UserSettings.Default.FileSettings.JT.FacetsInputOption = JTFacetsInputOptions.Graphics;
            else if (importAsSolidRadioButton.Checked)
                UserSettings.Default.FileSettings.JT.FacetsInputOption = JTFacetsInputOptions.Solid;

            UserSettings.Default.FileSettings.JT.MergeFaces = mergeFacesCheckBox.Checked;

            return base.SaveChanges();
        }

        /// <summary>
        /// The preset handlers act only on the button being checked, so the unchecking event of the
        /// previous button does nothing here.
        /// </summary>
        private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (coarseRadioButton.Checked)
            {
                // Re-enabling is needed because the JTK and system paths disable these controls.
                EnableAngleDeviationControls(true);
                SetAngle(JTFileSettings.Coarse.Angle, true);
                SetDeviation(JTFileSettings.Coarse.Deviation, true);
            }

        }
        private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (mediumRadioButton.Checked)
            {
                EnableAngleDeviationControls(true);
                SetAngle(JTFileSettings.Medium.Angle, true);
                SetDeviation(JTFileSettings.Medium.Deviation, true);
            }
        }
        private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (fineRadioButton.Checked)
            {
                EnableAngleDeviationControls(true);
                SetAngle(JTFileSettings.Fine.Angle, true);
                SetDeviation(JTFileSettings.Fine.Deviation, true);
            }
        }
        /// <summary>
        /// On check, restores the saved custom pair. On uncheck, captures the shown values before
        /// another preset replaces them.
        /// </summary>
        private void customRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (customRadioButton.Checked)
            {
                EnableAngleDeviationControls(true);
                SetAngle(customAngle, true);
                SetDeviation(customDeviation, true);
            }
            else
            {
                // keep the old custom values
                customAngle = angle;
                customDeviation = deviation;
            }
        }

        /// <summary>
        /// Clears both values to -1, which blanks the text boxes, before locking the controls.
        /// </summary>
        private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (exportCurrentGraphicsCheckBox.Checked)
            {
                SetAngle(-1, true);
                SetDeviation(-1, true);
                EnableAngleDeviationControls(false);
            }
        }

        /// <summary>
        /// Parses with Units.Default and commits only on Enter. A changed value switches to custom
        /// first, as in the angle handler.
        /// </summary>
        private void deviationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                double value;
                string txt = (sender as TextBox).Text;
                if (txt.Length > 0 && Length.Parse(txt, Units.Default, out value))
                {
                    if (deviation != value)
                    {
                        customRadioButton.Checked = true;
                        SetDeviation(value, true);
                    }


                }
                else
                {
                    // Unparsable text is replaced by the last accepted deviation.
                    deviationTextBox.Text = Length.Format(deviation, Units.Default, false);
                }
            }
        }

        /// <summary>
        /// Mirrors the Enter path of deviationTextBox_KeyPress when the box loses focus.
        /// </summary>
        private void deviationTextBox_LostFocus(object sender, EventArgs e)
        {
            double value;
            string txt = (sender as TextBox).Text;
            if (txt.Length > 0 && Length.Parse(txt, Units.Default, out value))
            {
                if (deviation != value)
                {
                    customRadioButton.Checked = true;
                    SetDeviation(value, true);
                }
            }
            else
            {
                deviationTextBox.Text = Length.Format(deviation, Units.Default, false);
            }
        }


        /// <summary>
        /// Unchecking does not re-enable the angle and deviation controls; the preset handlers do
        /// that when one of them is checked.
        /// </summary>
        private void jtkConfigFileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (jtkConfigFileRadioButton.Checked)
            {
                EnableJtkConfigFileControls(true);
                EnableAngleDeviationControls(false);
            }
            else
            {
                EnableJtkConfigFileControls(false);
            }
        }

        /// <summary>
        /// An invalid path stays in the text box with an error icon, but the jtkConfigFile field
        /// keeps its previous value.
        /// </summary>
        private void jtkConfigFileTextBox_LostFocus(object sender, EventArgs e)
        {
            if (!ValidateJtkConfigFile(jtkConfigFileTextBox.Text))
            {
                errorProvider1.SetError(jtkConfigFileTextBox, OblaLio.Properties.Resources.FileNotFound);
            }
            else
            {
                // An empty message removes the ErrorProvider icon.
                errorProvider1.SetError(jtkConfigFileTextBox, string.Empty);
                SetJtkConfigFile(jtkConfigFileTextBox.Text);
            }
        }

        private bool ValidateJtkConfigFile(string jtkConfigFile)
        {
            return System.IO.File.Exists(jtkConfigFile);
        }

        /// <summary>
        /// The chosen name is always shown, but it is stored only if the file exists.
        /// </summary>
        private void jtkConfigFileBrowseButton_Click(object sender, EventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = OblaLio.Properties.Resources.FileFilterJtkConfigFile;
            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                jtkConfigFileTextBox.Text = dialog.FileName;
                if (!ValidateJtkConfigFile(dialog.FileName))
                {
                    errorProvider1.SetError(jtkConfigFileTextBox, OblaLio.Properties.Resources.FileNotFound);
                }
                else
                {
                    errorProvider1.SetError(jtkConfigFileTextBox, string.Empty);
                    SetJtkConfigFile(dialog.FileName);
                }
            }
        }

        #endregion
        /// <summary>
        /// Merging faces is offered only for solid import. Each handler acts only when its own
        /// button becomes checked, so the newly selected mode decides.
        /// </summary>
        private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsConnectedRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = false;
            }
        }

        private void importAsGraphicsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsGraphicsRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = false;
            }
        }

        private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (importAsSolidRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = true;
            }
        }

        /// <summary>
        /// Checking export current graphics disables the whole resolution group. SaveChanges then
        /// records the System resolution type.
        /// </summary>
        private void exportCurrentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            resolutionGroupBox.Enabled = !this.exportCurrentGraphicsCheckBox.Checked;
        }

        #region Private members

        /// <summary>
        /// components holds the ErrorProvider, so disposing it also releases that provider.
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
        /// Layout and text come from the resource file through ApplyResources. Event handlers for
        /// the radio buttons, the check box and the browse button are attached here. The
        /// SetChildIndex calls set the child order of the panel's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JTFileOptionsControl));
            this.resolutionGroupBox = new System.Windows.Forms.GroupBox();
            this.configFileComboBox = new System.Windows.Forms.ComboBox();
            this.configFileLabel = new System.Windows.Forms.Label();
            this.jtkConfigFileBrowseButton = new System.Windows.Forms.Button();
            this.jtkConfigFileTextBox = new System.Windows.Forms.TextBox();
            this.jtkConfigFileRadioButton = new OblaLio.Controls.SCRadioButton();
            this.angleTextBox = new System.Windows.Forms.TextBox();
            this.deviationTextBox = new System.Windows.Forms.TextBox();
            this.angleSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.deviationSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.customRadioButton = new OblaLio.Controls.SCRadioButton();
            this.fineRadioButton = new OblaLio.Controls.SCRadioButton();
            this.mediumRadioButton = new OblaLio.Controls.SCRadioButton();
            this.coarseRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.importPanel = new DevComponents.DotNetBar.PanelEx();
            this.importPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
            this.exportPartManufacturingInformationCheckbox = new OblaLio.Controls.SCCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.importPolylinesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importGroupBox = new System.Windows.Forms.GroupBox();
            this.importAsConnectedRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importAsSolidRadioButton = new OblaLio.Controls.SCRadioButton();
            this.mergeFacesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importAsGraphicsRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importBrepRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importFacetsRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importDataGroupBox = new System.Windows.Forms.GroupBox();
            this.exportCurrentGraphicsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.resolutionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.importGroupBox.SuspendLayout();
            this.importDataGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // resolutionGroupBox
            // 
            this.resolutionGroupBox.Controls.Add(this.configFileComboBox);
            this.resolutionGroupBox.Controls.Add(this.configFileLabel);
            this.resolutionGroupBox.Controls.Add(this.jtkConfigFileBrowseButton);
            this.resolutionGroupBox.Controls.Add(this.jtkConfigFileTextBox);
            this.resolutionGroupBox.Controls.Add(this.jtkConfigFileRadioButton);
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
            // configFileComboBox
            // 
            this.configFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.configFileComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.configFileComboBox, "configFileComboBox");
            this.configFileComboBox.Name = "configFileComboBox";
            // 
            // configFileLabel
            // 
            resources.ApplyResources(this.configFileLabel, "configFileLabel");
            this.configFileLabel.Name = "configFileLabel";
            // 
            // jtkConfigFileBrowseButton
            // 
            resources.ApplyResources(this.jtkConfigFileBrowseButton, "jtkConfigFileBrowseButton");
            this.jtkConfigFileBrowseButton.Name = "jtkConfigFileBrowseButton";
            this.jtkConfigFileBrowseButton.UseVisualStyleBackColor = true;
            this.jtkConfigFileBrowseButton.Click += new System.EventHandler(this.jtkConfigFileBrowseButton_Click);
            // 
            // jtkConfigFileTextBox
            // 
            this.errorProvider1.SetIconPadding(this.jtkConfigFileTextBox, ((int)(resources.GetObject("jtkConfigFileTextBox.IconPadding"))));
            resources.ApplyResources(this.jtkConfigFileTextBox, "jtkConfigFileTextBox");
            this.jtkConfigFileTextBox.Name = "jtkConfigFileTextBox";
            // 
            // jtkConfigFileRadioButton
            // 
            resources.ApplyResources(this.jtkConfigFileRadioButton, "jtkConfigFileRadioButton");
            this.jtkConfigFileRadioButton.Name = "jtkConfigFileRadioButton";
            this.jtkConfigFileRadioButton.TabStop = true;
            this.jtkConfigFileRadioButton.UseVisualStyleBackColor = true;
            this.jtkConfigFileRadioButton.CheckedChanged += new System.EventHandler(this.jtkConfigFileRadioButton_CheckedChanged);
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
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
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
            this.importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importPanel.Style.GradientAngle = 90;
            // 
            // importPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // exportPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.exportPartManufacturingInformationCheckbox, "exportPartManufacturingInformationCheckbox");
            this.exportPartManufacturingInformationCheckbox.Name = "exportPartManufacturingInformationCheckbox";
            this.exportPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.versionComboBox, "versionComboBox");
            this.versionComboBox.Name = "versionComboBox";
            // 
            // importPolylinesCheckBox
            // 
            resources.ApplyResources(this.importPolylinesCheckBox, "importPolylinesCheckBox");
            this.importPolylinesCheckBox.Name = "importPolylinesCheckBox";
            this.importPolylinesCheckBox.UseVisualStyleBackColor = true;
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
            // importAsConnectedRadioButton
            // 
            resources.ApplyResources(this.importAsConnectedRadioButton, "importAsConnectedRadioButton");
            this.importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
            this.importAsConnectedRadioButton.TabStop = true;
            this.importAsConnectedRadioButton.UseVisualStyleBackColor = true;
            this.importAsConnectedRadioButton.CheckedChanged += new System.EventHandler(this.importAsConnectedRadioButton_CheckedChanged);
            // 
            // importAsSolidRadioButton
            // 
            resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
            this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
            this.importAsSolidRadioButton.TabStop = true;
            this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
            this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(this.importAsSolidRadioButton_CheckedChanged);
            // 
            // mergeFacesCheckBox
            // 
            resources.ApplyResources(this.mergeFacesCheckBox, "mergeFacesCheckBox");
            this.mergeFacesCheckBox.Name = "mergeFacesCheckBox";
            this.mergeFacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // importAsGraphicsRadioButton
            // 
            resources.ApplyResources(this.importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
            this.importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
            this.importAsGraphicsRadioButton.TabStop = true;
            this.importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
            this.importAsGraphicsRadioButton.CheckedChanged += new System.EventHandler(this.importAsGraphicsRadioButton_CheckedChanged);
            // 
            // importBrepRadioButton
            // 
            resources.ApplyResources(this.importBrepRadioButton, "importBrepRadioButton");
            this.importBrepRadioButton.Name = "importBrepRadioButton";
            this.importBrepRadioButton.TabStop = true;
            this.importBrepRadioButton.UseVisualStyleBackColor = true;
            // 
            // importFacetsRadioButton
            // 
            resources.ApplyResources(this.importFacetsRadioButton, "importFacetsRadioButton");
            this.importFacetsRadioButton.Name = "importFacetsRadioButton";
            this.importFacetsRadioButton.TabStop = true;
            this.importFacetsRadioButton.UseVisualStyleBackColor = true;
            // 
            // importDataGroupBox
            // 
            this.importDataGroupBox.Controls.Add(this.importBrepRadioButton);
            this.importDataGroupBox.Controls.Add(this.importFacetsRadioButton);
            resources.ApplyResources(this.importDataGroupBox, "importDataGroupBox");
            this.importDataGroupBox.Name = "importDataGroupBox";
            this.importDataGroupBox.TabStop = false;
            // 
            // exportCurrentGraphicsCheckBox
            // 
            resources.ApplyResources(this.exportCurrentGraphicsCheckBox, "exportCurrentGraphicsCheckBox");
            this.exportCurrentGraphicsCheckBox.Name = "exportCurrentGraphicsCheckBox";
            this.exportCurrentGraphicsCheckBox.UseVisualStyleBackColor = true;
            this.exportCurrentGraphicsCheckBox.CheckedChanged += new System.EventHandler(this.exportCurrentCheckBox_CheckedChanged);
            // 
            // JTFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportCurrentGraphicsCheckBox);
            this.Controls.Add(this.importDataGroupBox);
            this.Controls.Add(this.importGroupBox);
            this.Controls.Add(this.importPolylinesCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.exportPartManufacturingInformationCheckbox);
            this.Controls.Add(this.importPartManufacturingInformationCheckbox);
            this.Controls.Add(this.importPanel);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.resolutionGroupBox);
            this.Name = "JTFileOptionsControl";
            this.Controls.SetChildIndex(this.resolutionGroupBox, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.importPanel, 0);
            this.Controls.SetChildIndex(this.importPartManufacturingInformationCheckbox, 0);
            this.Controls.SetChildIndex(this.exportPartManufacturingInformationCheckbox, 0);
            this.Controls.SetChildIndex(this.versionComboBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.importPolylinesCheckBox, 0);
            this.Controls.SetChildIndex(this.importGroupBox, 0);
            this.Controls.SetChildIndex(this.importDataGroupBox, 0);
            this.Controls.SetChildIndex(this.exportCurrentGraphicsCheckBox, 0);
            this.resolutionGroupBox.ResumeLayout(false);
            this.resolutionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.importGroupBox.ResumeLayout(false);
            this.importGroupBox.PerformLayout();
            this.importDataGroupBox.ResumeLayout(false);
            this.importDataGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// The designer-created controls assigned in InitializeComponent; the handlers above read
        /// and change them.
        /// </summary>
        GroupBox resolutionGroupBox;
        Slider angleSlider;
        Slider deviationSlider;
        SCRadioButton customRadioButton;
        SCRadioButton fineRadioButton;
        SCRadioButton mediumRadioButton;
        SCRadioButton coarseRadioButton;
        System.Windows.Forms.TextBox angleTextBox;
        System.Windows.Forms.TextBox deviationTextBox;
        DevComponents.DotNetBar.PanelEx exportPanel;
        SCRadioButton jtkConfigFileRadioButton;
        System.Windows.Forms.TextBox jtkConfigFileTextBox;
        System.Windows.Forms.Button jtkConfigFileBrowseButton;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.ErrorProvider errorProvider1;
        DevComponents.DotNetBar.PanelEx importPanel;
        SCCheckBox importPartManufacturingInformationCheckbox;
        SCCheckBox exportPartManufacturingInformationCheckbox;
        Label label1;
        System.Windows.Forms.ComboBox versionComboBox;
        SCCheckBox importPolylinesCheckBox;
        ComboBox configFileComboBox;
        Label configFileLabel;
        GroupBox importGroupBox;
        SCRadioButton importAsConnectedRadioButton;
        SCRadioButton importAsSolidRadioButton;
        SCCheckBox mergeFacesCheckBox;
        SCRadioButton importAsGraphicsRadioButton;
        GroupBox importDataGroupBox;
        SCRadioButton importBrepRadioButton;
        SCRadioButton importFacetsRadioButton;
        SCCheckBox exportCurrentGraphicsCheckBox;

        #endregion
    }

    #endregion
}
