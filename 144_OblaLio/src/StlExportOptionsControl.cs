/*
 * A save-dialog panel for choosing an override length unit for STL export. Both the override flag
 * and the chosen unit live in UserSettings.Default.FileSettings.Stl, not in the control. Turning
 * the override on or off rewrites the setting and rebuilds the unit list. The list is chosen from
 * the active document's length scale and is enabled only while the override is on. NewUnits
 * converts between the stored LengthType and the localized display strings that the combo box
 * holds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class StlExportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// The owning dialog, told to refresh this panel each time the unit list is rebuilt.
        /// </summary>
        private SaveFileDialogEx ParentDialog;
        private IContainer components;
        private ComboBox unitsComboBox;
        private CheckBox unitsCheckBox;
        private Button optionsButton;

        public StlExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The checkbox state becomes the stored override flag, and the property setter also
        /// rebuilds and enables or disables the combo box.
        /// </summary>
        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            OverrideUnits = unitsCheckBox.Checked;
        }

        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            // Items.Clear in PopulateUnitsCombo leaves SelectedItem null. This type check stops
            // that transient empty state from reaching the NewUnits setter.
            if (unitsComboBox.SelectedItem is string)
            {
                NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        private bool OverrideUnits
        {
            // Reads straight from the shared settings, so the value persists beyond this control.
            get { return UserSettings.Default.FileSettings.Stl.OverrideUnits; }
            set
            {
                UserSettings.Default.FileSettings.Stl.OverrideUnits = value;
                // Rebuilding here keeps the combo box's enabled state in step with the stored
                // flag.
                PopulateUnitsCombo(value);
            }
        }

        private string NewUnits
        {
            get
            {
                // Any LengthType without a case here displays as meters.
                switch (UserSettings.Default.FileSettings.Stl.NewUnits)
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
                // The comparison is against localized resource strings. A string matching none of
                // them leaves the stored unit unchanged.
                if (value == OblaLio.Properties.Resources.UnitsNanometers)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Nanometers;
                else if (value == OblaLio.Properties.Resources.UnitsMicrometers)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Micrometers;
                else if (value == OblaLio.Properties.Resources.UnitsMillimeters)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Millimeters;
                else if (value == OblaLio.Properties.Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Centimeters;
                else if (value == OblaLio.Properties.Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Meters;
                else if (value == OblaLio.Properties.Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Feet;
                else if (value == OblaLio.Properties.Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Inches;
                else if (value == OblaLio.Properties.Resources.UnitsMils)
                    UserSettings.Default.FileSettings.Stl.NewUnits = LengthType.Mils;
            }
        }

        /// <summary>
        /// The list depends on the active window's document. Small-scale documents get mils,
        /// nanometers and micrometers; others get millimeters through feet. If the stored unit is
        /// not in the list, the fallback is micrometers or meters. Example: Mils stored for a
        /// normal-scale document is not listed, so Meters is selected.
        /// </summary>
        private void PopulateUnitsCombo(bool enable)
        {
            unitsComboBox.Items.Clear();
            // The active window is cast to IHostWindow to reach its document.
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
            // The list is always filled, but it stays greyed out until the override is turned on.
            unitsComboBox.Enabled = enable;
            // Called after the items and enabled state change so the dialog picks up the rebuilt
            // panel.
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
        /// DropDownList stops free text entry, so the NewUnits setter only receives strings that
        /// this control added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StlExportOptionsControl));
            unitsComboBox = new ComboBox();
            unitsCheckBox = new CheckBox();
            optionsButton = new Button();
            SuspendLayout();
            unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(unitsComboBox, "unitsComboBox");
            unitsComboBox.Name = "unitsComboBox";
            resources.ApplyResources(unitsCheckBox, "unitsCheckBox");
            unitsCheckBox.Name = "unitsCheckBox";
            unitsCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(optionsButton, "optionsButton");
            optionsButton.Name = "optionsButton";
            optionsButton.Tag = "shorttext";
            optionsButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(unitsCheckBox);
            Controls.Add(unitsComboBox);
            Controls.Add(optionsButton);
            Name = "StlExportOptionsControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
