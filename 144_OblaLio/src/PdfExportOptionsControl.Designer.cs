namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal class PdfExportOptionsControl : BaseFileDialogPanelControl
    {
        private SaveFileDialogEx ParentDialog;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox unitsCheckBox;
        private System.Windows.Forms.ComboBox unitsComboBox;

        public PdfExportOptionsControl()
        {
            InitializeComponent();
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
            get { return UserSettings.Default.FileSettings.Pdf.OverrideUnits; }
            set 
            {
                PopulateUnitsCombo(value);
                UserSettings.Default.FileSettings.Pdf.OverrideUnits = value; 
            }
        }

        private string NewUnits
        {
            get
            {
                switch (UserSettings.Default.FileSettings.Pdf.NewUnits)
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
                    UserSettings.Default.FileSettings.Pdf.NewUnits = Numeric.LengthType.Millimeter;
                else if (value == Properties.Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Pdf.NewUnits = Numeric.LengthType.Centimeter;
                else if (value == Properties.Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Pdf.NewUnits = Numeric.LengthType.Meter;
                else if (value == Properties.Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Pdf.NewUnits = Numeric.LengthType.Foot;
                else if (value == Properties.Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Pdf.NewUnits = Numeric.LengthType.Inch;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfExportOptionsControl));
            this.optionsButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(295, 33);
            this.Name = "PdfExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
