namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal class RhinoExportOptionsControl : BaseFileDialogPanelControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox unitsCheckBox;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.CheckBox convertCheckBox;

        public RhinoExportOptionsControl()
        {
            InitializeComponent();
        }

        private void versionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            nameConverter.SetRhinoExportVersionFromString(versionComboBox.SelectedItem.ToString());
        }

        private void unitsCheckBox_Click(object sender, System.EventArgs e)
        {
            if (unitsCheckBox.Checked)
            {
                OverrideUnits = true;
            }
            else
            {
                OverrideUnits = false;
            }
        }

        private void unitsComboBox_SelectedValueCanged(object sender, System.EventArgs e)
        {
            if (unitsComboBox.SelectedItem is string)
                NewUnits = unitsComboBox.SelectedItem as string;
        }

        private bool OverrideUnits
        {
            get { return UserSettings.Default.FileSettings.Rhino.OverrideUnits; }
            set 
            {
                PopulateUnitsCombo(value);
                UserSettings.Default.FileSettings.Rhino.OverrideUnits = value; 
            }
        }

        private string NewUnits
        {
            get
            {
                switch (UserSettings.Default.FileSettings.Rhino.NewUnits)
                {
                    case Numeric.LengthType.Millimeter:
                        return Properties.Resources.UnitsMillimeters;
                    case Numeric.LengthType.Centimeter:
                        return Properties.Resources.UnitsCentimeters;
                    case Numeric.LengthType.Meter:
                        return Properties.Resources.UnitsMeters;
                    case Numeric.LengthType.Foot:
                        return Properties.Resources.UnitsFeet;
                    case Numeric.LengthType.Inch:
                        return Properties.Resources.UnitsInches;
                    default:
                        return Properties.Resources.UnitsMeters;
                }
            }
            set 
            {
                if (value == Properties.Resources.UnitsMillimeters)
                    UserSettings.Default.FileSettings.Rhino.NewUnits = Numeric.LengthType.Millimeter;
                else if (value == Properties.Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Rhino.NewUnits = Numeric.LengthType.Centimeter;
                else if (value == Properties.Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Rhino.NewUnits = Numeric.LengthType.Meter;
                else if (value == Properties.Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Rhino.NewUnits = Numeric.LengthType.Foot;
                else if (value == Properties.Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Rhino.NewUnits = Numeric.LengthType.Inch;
            }
        }

        private void PopulateUnitsCombo(bool enable)
        {
            if (enable)
            {
                unitsComboBox.Enabled = true;
            }
            else
            {
                unitsComboBox.Enabled = false;
            }

            ParentDialog.RefreshControls(this);
            
            unitsComboBox.Items.Clear();
            unitsComboBox.Items.Add(Properties.Resources.UnitsMillimeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsCentimeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsMeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsInches);
            unitsComboBox.Items.Add(Properties.Resources.UnitsFeet);

            if (unitsComboBox.Items.Contains(NewUnits))
                unitsComboBox.SelectedItem = NewUnits;
            
        }

        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (inSettingsChanged) return;
            using (new SetFlag(inSettingsChanged, true, true))
            {
                string version = (nameConverter.ConvertToString(UserSettings.Default.FileSettings.Rhino.ExportVersion));
                if (version != (versionComboBox.SelectedItem as string))
                    versionComboBox.SelectedItem = version;

            }
            ParentDialog.RefreshControls(this);
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RhinoExportOptionsControl));
            this.optionsButton = new System.Windows.Forms.Button();
            this.convertCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // convertCheckBox
            // 
            resources.ApplyResources(this.convertCheckBox, "convertCheckBox");
            this.convertCheckBox.Name = "convertCheckBox";
            this.convertCheckBox.UseVisualStyleBackColor = true;
            // 
            // unitsCheckBox
            // 
            resources.ApplyResources(this.unitsCheckBox, "unitsCheckBox");
            this.unitsCheckBox.Name = "unitsCheckBox";
            this.unitsCheckBox.UseVisualStyleBackColor = true;
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.unitsComboBox, "unitsComboBox");
            this.unitsComboBox.Name = "unitsComboBox";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.versionComboBox, "versionComboBox");
            this.versionComboBox.Name = "versionComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.convertCheckBox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(295, 33);
            this.Name = "RhinoExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private readonly RhinoVersionNameConverter nameConverter;
        private SaveFileDialogEx ParentDialog;
        private Flag inSettingsChanged = new Flag();
    }
}
