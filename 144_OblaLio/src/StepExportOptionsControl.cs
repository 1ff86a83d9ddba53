/*
 * Provides the STEP export panel of a save dialog, with its controls tied directly to the STEP
 * section of the user settings. The units check box switches the override through OverrideUnits,
 * which rebuilds the units list before it stores the flag. The units list writes back through
 * NewUnits, which maps localized unit names to LengthType values and back. The version list stores
 * the export version, and SettingsChanged pushes the stored version back into that list.
 * PopulateUnitsCombo and SettingsChanged both call ParentDialog, so it needs a value before either
 * runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Api.V19;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio {
    /// <summary>
    /// User Control to export STEP documents.
    ///</summary>
    [ToolboxItem(false)]
    class StepExportOptionsControl : BaseFileDialogPanelControl {
        /// <summary>
        /// This is the hosting dialog. It is asked through RefreshControls to update this panel
        /// after the units or the version state changes.
        /// </summary>
        private SaveFileDialogEx ParentDialog;
        private System.ComponentModel.IContainer components;

        public StepExportOptionsControl() {
            InitializeComponent();
        }

        /// <summary>
        /// The check box's new Checked state is copied into OverrideUnits, which also rebuilds and
        /// enables or disables the units list.
        /// </summary>
        private void unitsCheckBox_Click(object sender, EventArgs e) {
            if (unitsCheckBox.Checked)
                this.OverrideUnits = true;
            else
                this.OverrideUnits = false;
        }

        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e) {
            // The type test skips a null or non-string selection, for example after the list is
            // cleared, so NewUnits is never set from one.
            if (unitsComboBox.SelectedItem is string) {
                this.NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The settings object parses the display string. A missing selection passes null here.
            UserSettings.Default.FileSettings.Step.SetExportVersionFromString(versionComboBox.SelectedItem as string);
            return;
        }

        private void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // This converts the stored ExportVersion to its display string and selects it, so the
            // list follows settings changed elsewhere.
            versionComboBox.SelectedItem = StepFileSettings.VersionToString(UserSettings.Default.FileSettings.Step.ExportVersion);
            ParentDialog.RefreshControls(this);
        }

        /// <summary>
        /// The setter rebuilds the list first and stores the flag second. The list's selection is
        /// chosen from the stored NewUnits, not from this flag.
        /// </summary>
        private bool OverrideUnits {
            get {
                return UserSettings.Default.FileSettings.Step.OverrideUnits;
            }
            set {
                PopulateUnitsCombo(value);
                UserSettings.Default.FileSettings.Step.OverrideUnits = value;
            }
        }

        /// <summary>
        /// This maps the stored LengthType to its localized name. Any value not listed falls back
        /// to the meters name.
        /// </summary>
        private string NewUnits {
            get {
                switch (UserSettings.Default.FileSettings.Step.NewUnits) {
                    case LengthType.Nanometers:
                        return Resources.UnitsNanometers;
             
                    case LengthType.Micrometers:
                        return Resources.UnitsMicrometers;
             
                    case LengthType.Millimeters:
                        return Resources.UnitsMillimeters;
                 
                    case LengthType.Centimeters:
                        return Resources.UnitsCentimeters;
                  
                    case LengthType.Meters:
                        return Resources.UnitsMeters;
                  
                    case LengthType.Feet:
                        return Resources.UnitsFeet;
                        
                    case LengthType.Inches:
                        return Resources.UnitsInches;
                   
                    case LengthType.Mils:
                        return Resources.UnitsMils;
                       
                    default:
                        return Resources.UnitsMeters; 
                   
                }
            }
            // A string that matches no unit name leaves the stored units unchanged.
            set {
                if (value == (Resources.UnitsNanometers))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Nanometers;
                else if (value == (Resources.UnitsMicrometers))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Micrometers;
                else if (value == (Resources.UnitsMillimeters))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Millimeters;
                else if (value == (Resources.UnitsCentimeters))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Centimeters;
                else if (value == (Resources.UnitsMeters))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Meters;
                else if (value == (Resources.UnitsFeet))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Feet;
                else if (value == (Resources.UnitsInches))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Inches;
                else if (value == (Resources.UnitsMils))
                    UserSettings.Default.FileSettings.Step.NewUnits =
                        LengthType.Mils;
            }
        }

        /// <summary>
        /// The list contents depend on the active document's length scale. For example, with a
        /// small-scale document and Millimeters stored, the millimeters name is not among mils,
        /// nanometers and micrometers, so micrometers is selected.
        /// </summary>
        private void PopulateUnitsCombo(bool enable) {
            if (enable) {
                unitsComboBox.Enabled = true;
            } else {
                unitsComboBox.Enabled = false;
            }

            ParentDialog.RefreshControls(this);

            unitsComboBox.Items.Clear();
            // The direct cast throws InvalidCastException if the active window is not an
            // IHostWindow.
            if (DocumentUnitHelper.IsLengthScaleSmall(DocManager.Instance.GetContext(((IHostWindow)InteractionWindow.ActiveWindow).Document))) {
                unitsComboBox.Items.Add(Resources.UnitsMils);
                unitsComboBox.Items.Add(Resources.UnitsNanometers);
                unitsComboBox.Items.Add(Resources.UnitsMicrometers);
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(this.NewUnits)
                    ? this.NewUnits
                    : Resources.UnitsMicrometers;
            } else {
                unitsComboBox.Items.Add(Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(Resources.UnitsMeters);
                unitsComboBox.Items.Add(Resources.UnitsInches);
                unitsComboBox.Items.Add(Resources.UnitsFeet);
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(this.NewUnits)
                    ? this.NewUnits
                    : Resources.UnitsMeters;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepExportOptionsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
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
            // StepExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(295, 32);
            this.Name = "StepExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Label label1;
        private ComboBox versionComboBox;
        private Button optionsButton;
        private CheckBox unitsCheckBox;
        private ComboBox unitsComboBox;

        #endregion
        
    }
}
