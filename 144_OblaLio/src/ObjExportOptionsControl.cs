/*
 * Presents OBJ export options in a file save dialog: a checkbox that turns on a unit override, and
 * a list of length units. The OverrideUnits and NewUnits properties read and write the OBJ section
 * of UserSettings, translating between LengthType values and localized unit strings. Toggling the
 * checkbox stores the flag and fills the list if needed. It then selects the stored unit, enables
 * or disables the list to match, and asks the parent dialog to refresh this panel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using OblaLio.Numeric;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class ObjExportOptionsControl : BaseFileDialogPanelControl
    {
        private SaveFileDialogEx ParentDialog;

        public ObjExportOptionsControl()
        {
            InitializeComponent();
        }

        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            // Checked already reflects the click when this handler runs, so the new state goes
            // straight to OverrideUnits.
            if (this.unitsCheckBox.Checked)
                this.OverrideUnits = true;
            else
                this.OverrideUnits = false;

        }


        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            if (unitsComboBox.SelectedItem is string)
            {
                // Only string items are accepted; a null selection leaves the stored unit
                // unchanged.
                this.NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        #region ExportUnits properties

        bool OverrideUnits
        {
            get { return UserSettings.Default.FileSettings.Obj.OverrideUnits; }
            set
            {
                // The setting is stored first, so PopulateUnitsCombo and the parent refresh see
                // the new value.
                UserSettings.Default.FileSettings.Obj.OverrideUnits = value;
                this.PopulateUnitsCombo(value);
            }
        }

        string NewUnits
        {
            get
            {
                switch (UserSettings.Default.FileSettings.Obj.NewUnits)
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
                    // Any other LengthType is displayed as meters.
                    default:
                        return Properties.Resources.UnitsMeters;
                }
            }
            set
            {
                // Unrecognized strings leave the stored unit as it was.
                if (value == Properties.Resources.UnitsMillimeters) UserSettings.Default.FileSettings.Obj.NewUnits = Numeric.LengthType.Millimeter;
                else if (value == Properties.Resources.UnitsCentimeters) UserSettings.Default.FileSettings.Obj.NewUnits = Numeric.LengthType.Centimeter;
                else if (value == Properties.Resources.UnitsMeters) UserSettings.Default.FileSettings.Obj.NewUnits = Numeric.LengthType.Meter;
                else if (value == Properties.Resources.UnitsFeet) UserSettings.Default.FileSettings.Obj.NewUnits = Numeric.LengthType.Foot;
                else if (value == Properties.Resources.UnitsInches) UserSettings.Default.FileSettings.Obj.NewUnits = Numeric.LengthType.Inch;
            }
        }

        private void PopulateUnitsCombo(bool enable)
        {
            // The five entries are added only while the list is empty, so repeated toggles keep
            // one copy of each.
            if (unitsComboBox.Items.Count == 0)
            {
                unitsComboBox.Items.Add(Properties.Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsInches);
                unitsComboBox.Items.Add(Properties.Resources.UnitsFeet);
            }

            // NewUnits is read from the settings each time, so the selection follows the stored
            // unit even if it changed elsewhere.
            if (unitsComboBox.Items.Contains(this.NewUnits))
                unitsComboBox.SelectedItem = this.NewUnits;

            // Enabled is set after the selection, and the parent refresh comes last so it sees the
            // final state.
            unitsComboBox.Enabled = enable;
            ParentDialog.RefreshControls(this);
        }

        #endregion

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjExportOptionsControl));
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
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
            // ObjExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.optionsButton);
            this.Name = "ObjExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox unitsCheckBox;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private System.Windows.Forms.Button optionsButton;
    }
}
