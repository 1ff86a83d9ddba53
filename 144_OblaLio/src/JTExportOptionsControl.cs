/*
 * Presents JT export options in a file save dialog: the export version, and an optional override
 * of length units. Choices go to the JT section of UserSettings. The units pass through the
 * OverrideUnits and NewUnits properties, which translate between LengthType values and localized
 * display strings. Toggling the units checkbox refills the units list, enables or disables it, and
 * asks the parent dialog to refresh the panel. SettingsChanged works in the other direction,
 * selecting the version item that matches the stored export version.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace OblaLio
{
    #region Files of type filter
    
    [ToolboxItem(false)]
    internal class JTExportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// Converts export versions to and from the strings shown in versionComboBox, so the
        /// selection and the stored setting use the same text.
        /// </summary>
        readonly JTVersionNameConverter nameConverter = new JTVersionNameConverter();
        private SaveFileDialogEx ParentDialog;
        /// <summary>
        /// Tested at the start of SettingsChanged, which returns early while it is set; that method
        /// scopes it with SetFlag around the combo update.
        /// </summary>
        private Flag inSettingsChanged = false;

        public JTExportOptionsControl()
        {
            InitializeComponent();
        }

        private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem must be non-null when this runs; its text is what the converter reads.
            this.nameConverter.SetJTExportVersionFromString(versionComboBox.SelectedItem.ToString());
        }

        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            if (this.unitsCheckBox.Checked)
                this.OverrideUnits = true;
            else
                this.OverrideUnits = false;
        }

        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            if (unitsComboBox.SelectedItem is string)
            {
                this.NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        #region ExportUnits properties

        bool OverrideUnits
        {
            get { return UserSettings.Default.FileSettings.JT.OverrideUnits; }
            set
            {
                // The units list is refilled and enabled before the new setting is stored.
                this.PopulateUnitsCombo(value);
                UserSettings.Default.FileSettings.JT.OverrideUnits = value;
            }
        }

        string NewUnits
        {
            get 
            {
                // Any LengthType outside these five is shown as meters.
                switch (UserSettings.Default.FileSettings.JT.NewUnits)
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
                // A string that matches none of the five resource strings leaves the stored unit
                // unchanged.
                if (value == Properties.Resources.UnitsMillimeters) UserSettings.Default.FileSettings.JT.NewUnits = Numeric.LengthType.Millimeter;
                else if (value == Properties.Resources.UnitsCentimeters) UserSettings.Default.FileSettings.JT.NewUnits = Numeric.LengthType.Centimeter;
                else if (value == Properties.Resources.UnitsMeters) UserSettings.Default.FileSettings.JT.NewUnits = Numeric.LengthType.Meter;
                else if (value == Properties.Resources.UnitsFeet) UserSettings.Default.FileSettings.JT.NewUnits = Numeric.LengthType.Foot;
                else if (value == Properties.Resources.UnitsInches) UserSettings.Default.FileSettings.JT.NewUnits = Numeric.LengthType.Inch;
            }
        }

        /// <summary>
        /// Called from the OverrideUnits setter, so the parent dialog refreshes on every toggle,
        /// before the list is rebuilt.
        /// </summary>
        private void PopulateUnitsCombo(bool enable)
        {
            if (enable)
                this.unitsComboBox.Enabled = true;
            else
                unitsComboBox.Enabled = false;

            ParentDialog.RefreshControls(this);

            // The list is cleared and refilled on every call; the entry for the stored unit is
            // then selected again so the selection survives the refill.
            unitsComboBox.Items.Clear();
            unitsComboBox.Items.Add(Properties.Resources.UnitsMillimeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsCentimeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsMeters);
            unitsComboBox.Items.Add(Properties.Resources.UnitsInches);
            unitsComboBox.Items.Add(Properties.Resources.UnitsFeet);

            if (unitsComboBox.Items.Contains(this.NewUnits))
                unitsComboBox.SelectedItem = this.NewUnits;
        }

        #endregion

        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.inSettingsChanged)
                return;

            using (new SetFlag(this.inSettingsChanged, true, true))
            {
                // refresh the version combo
                string versionAsString = nameConverter.ConvertToString(UserSettings.Default.FileSettings.JT.ExportVersion);

                // Selecting only on a real difference avoids raising SelectedIndexChanged, which
                // would write the version back to the settings.
                if (versionAsString != versionComboBox.SelectedItem as string)
                    versionComboBox.SelectedItem = versionAsString;
            }

            // The parent refresh happens after the using block ends, outside the guarded section.
            this.ParentDialog.RefreshControls(this);
        }


        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(JTExportOptionsControl));
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.exportPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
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
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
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
            // exportPartManufacturingInformationCheckbox
            // 
            resources.ApplyResources(this.exportPartManufacturingInformationCheckbox, "exportPartManufacturingInformationCheckbox");
            this.exportPartManufacturingInformationCheckbox.Name = "exportPartManufacturingInformationCheckbox";
            this.exportPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            // 
            // JTExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.exportPartManufacturingInformationCheckbox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(240, 33);
            this.Name = "JTExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.CheckBox unitsCheckBox;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.CheckBox exportPartManufacturingInformationCheckbox;


        #endregion

        #endregion
    }

    #endregion
}
