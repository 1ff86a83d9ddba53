/*
 * A save-dialog panel for choosing an override length unit for VRML export. It works like the STL
 * panel but stores its values in UserSettings.Default.FileSettings.Vrml. The override checkbox
 * writes the stored flag, and the setter then rebuilds the unit list from the active document's
 * length scale. The list is enabled only while the override holds. Unit selections are translated
 * between localized display strings and LengthType values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class VrmlExportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// Receives RefreshControls after each rebuild of the unit list.
        /// </summary>
        private SaveFileDialogEx ParentDialog;
        private IContainer components;
        private CheckBox unitsCheckBox;
        private ComboBox unitsComboBox;
        private Button optionsButton;

        public VrmlExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning the property stores the flag and rebuilds and enables or disables the unit
        /// list.
        /// </summary>
        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            OverrideUnits = unitsCheckBox.Checked;
        }

        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            // Clearing the items leaves the selection null. This check keeps that state from
            // overwriting the stored unit.
            if (unitsComboBox.SelectedItem is string)
            {
                NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        private bool OverrideUnits
        {
            // Backed by the shared settings, so it keeps its value between dialog openings.
            get { return UserSettings.Default.FileSettings.Vrml.OverrideUnits; }
            set
            {
                UserSettings.Default.FileSettings.Vrml.OverrideUnits = value;
                PopulateUnitsCombo(value);
            }
        }

        private string NewUnits
        {
            get
            {
                // Any unlisted enum value falls back to the meters string.
                switch (UserSettings.Default.FileSettings.Vrml.NewUnits)
                {
                    case LengthType.Nanometers:
                        return OblaLio.Properties.Resources.UnitsNanometers;
                    case LengthType.Micrometers:
                        return OblaLio.Properties.Resources.UnitsMicrometers;
                    case LengthType.Millimeters:
                        return OblaLio.Properties.Resources.UnitsMillimeters;
                    case LengthType.Centimeters:
                        return OblaLio.Properties.Resources.UnitsCentimeters;
                    case LengthType.Meters:
                        return OblaLio.Properties.Resources.UnitsMeters;
                    case LengthType.Feet:
                        return OblaLio.Properties.Resources.UnitsFeet;
                    case LengthType.Inches:
                        return OblaLio.Properties.Resources.UnitsInches;
                    case LengthType.Mils:
                        return OblaLio.Properties.Resources.UnitsMils;
                    default:
                        return OblaLio.Properties.Resources.UnitsMeters;
                }
            }
            set
            {
                // A string that matches no resource string leaves the stored unit as it was.
                if (value == OblaLio.Properties.Resources.UnitsNanometers)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Nanometers;
                else if (value == OblaLio.Properties.Resources.UnitsMicrometers)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Micrometers;
                else if (value == OblaLio.Properties.Resources.UnitsMillimeters)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Millimeters;
                else if (value == OblaLio.Properties.Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Centimeters;
                else if (value == OblaLio.Properties.Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Meters;
                else if (value == OblaLio.Properties.Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Feet;
                else if (value == OblaLio.Properties.Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Inches;
                else if (value == OblaLio.Properties.Resources.UnitsMils)
                    UserSettings.Default.FileSettings.Vrml.NewUnits = LengthType.Mils;
            }
        }

        /// <summary>
        /// A small-scale document offers mils, nanometers and micrometers; any other offers
        /// millimeters, centimeters, meters, inches and feet. A stored unit missing from the
        /// offered list falls back to micrometers or meters. Example: stored Feet in a small-scale
        /// document selects Micrometers.
        /// </summary>
        private void PopulateUnitsCombo(bool enable)
        {
            unitsComboBox.Items.Clear();
            // The document comes from the currently active window, which this cast requires to be
            // an IHostWindow.
            var document = ((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).Document;
            if (DocumentUnitHelper.IsLengthScaleSmall(DocManager.Instance.GetContext(document)))
            {
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMils);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsNanometers);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMicrometers);
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : OblaLio.Properties.Resources.UnitsMicrometers;
            }
            else
            {
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsInches);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsFeet);
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : OblaLio.Properties.Resources.UnitsMeters;
            }
            // The items stay visible while the override is off, but they cannot be changed.
            unitsComboBox.Enabled = enable;
            // Lets the dialog update after this panel's contents change.
            ParentDialog.RefreshControls(this);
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
        /// DropDownList restricts choices to the items added in PopulateUnitsCombo, which are the
        /// strings the NewUnits setter recognizes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VrmlExportOptionsControl));
            unitsCheckBox = new CheckBox();
            unitsComboBox = new ComboBox();
            optionsButton = new Button();
            SuspendLayout();
            resources.ApplyResources(unitsCheckBox, "unitsCheckBox");
            unitsCheckBox.Name = "unitsCheckBox";
            unitsCheckBox.UseVisualStyleBackColor = true;
            unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(unitsComboBox, "unitsComboBox");
            unitsComboBox.Name = "unitsComboBox";
            resources.ApplyResources(optionsButton, "optionsButton");
            optionsButton.Name = "optionsButton";
            optionsButton.Tag = "shorttext";
            optionsButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(unitsCheckBox);
            Controls.Add(unitsComboBox);
            Controls.Add(optionsButton);
            Name = "VrmlExportOptionsControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
