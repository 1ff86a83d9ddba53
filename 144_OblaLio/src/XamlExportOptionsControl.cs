/*
 * A save-dialog panel for choosing an override length unit for XAML export, stored in
 * UserSettings.Default.FileSettings.Xaml. Unlike the STL and VRML panels, it offers a fixed list
 * of five units that does not depend on the document. The list is filled only once, and later
 * calls just reselect the stored unit and update the enabled state. Toggling the override writes
 * the stored flag and then runs that refresh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class XamlExportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// Notified after each refresh of the unit list.
        /// </summary>
        private SaveFileDialogEx ParentDialog;
        private IContainer components;
        private CheckBox unitsCheckBox;
        private ComboBox unitsComboBox;
        private Button optionsButton;

        public XamlExportOptionsControl()
        {
            InitializeComponent();
        }

        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            // Stores the override flag, and the setter then refreshes the selection and enabled
            // state.
            OverrideUnits = unitsCheckBox.Checked;
        }

        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            // Guards against a null selection reaching the NewUnits setter.
            if (unitsComboBox.SelectedItem is string)
            {
                NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        private bool OverrideUnits
        {
            // Shared settings hold this flag, so it outlives the control.
            get { return UserSettings.Default.FileSettings.Xaml.OverrideUnits; }
            set
            {
                UserSettings.Default.FileSettings.Xaml.OverrideUnits = value;
                PopulateUnitsCombo(value);
            }
        }

        private string NewUnits
        {
            get
            {
                // Only the five units the list offers have cases. Any other stored value, such as
                // Nanometers, displays as meters.
                switch (UserSettings.Default.FileSettings.Xaml.NewUnits)
                {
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
                    default:
                        return OblaLio.Properties.Resources.UnitsMeters;
                }
            }
            set
            {
                // Strings for units outside the five listed ones are ignored, so the stored unit
                // is unchanged.
                if (value == OblaLio.Properties.Resources.UnitsMillimeters)
                    UserSettings.Default.FileSettings.Xaml.NewUnits = LengthType.Millimeters;
                else if (value == OblaLio.Properties.Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Xaml.NewUnits = LengthType.Centimeters;
                else if (value == OblaLio.Properties.Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Xaml.NewUnits = LengthType.Meters;
                else if (value == OblaLio.Properties.Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Xaml.NewUnits = LengthType.Feet;
                else if (value == OblaLio.Properties.Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Xaml.NewUnits = LengthType.Inches;
            }
        }

        private void PopulateUnitsCombo(bool enable)
        {
            // The items are added only while the list is empty, so repeated calls never duplicate
            // them.
            if (unitsComboBox.Items.Count == 0)
            {
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMeters);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsInches);
                unitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsFeet);
            }
            // Unlike the other export panels, there is no fallback selection. If the stored unit
            // is not listed, the current selection is kept.
            if (unitsComboBox.Items.Contains(NewUnits))
            {
                unitsComboBox.SelectedItem = NewUnits;
            }
            // The combo box is usable only while the override is on.
            unitsComboBox.Enabled = enable;
            // Lets the dialog pick up the updated state.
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
        /// DropDownList keeps selections to the five strings the NewUnits setter handles.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XamlExportOptionsControl));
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
            Name = "XamlExportOptionsControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
