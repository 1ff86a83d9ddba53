/*
 * Lets the user choose whether AMF export overrides length units, and which units to use, storing
 * both choices in UserSettings.Default.FileSettings.Amf. Clicking the checkbox writes the override
 * flag through OverrideUnits, whose setter rebuilds the units combo and enables it only when the
 * override is on. PopulateUnitsCombo offers micrometers alone when the active document's length
 * scale is small, and millimeters, meters, inches and feet otherwise. Choosing a combo entry
 * converts the display string back to a LengthType through NewUnits. Each rebuild ends by asking
 * ParentDialog to refresh this panel.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Properties;
using OblaLio.UserInterface;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for a SaveFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    public class AmfExportOptionsControl : BaseFileDialogPanelControl
    {
        public AmfExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The stored flag is the only state; the setter also rebuilds the combo so that its
        /// enabled state matches the new value.
        /// </summary>
        private bool OverrideUnits
        {
            get
            {
                return UserSettings.Default.FileSettings.Amf.OverrideUnits;
            }
            set
            {
                UserSettings.Default.FileSettings.Amf.OverrideUnits = value;
                PopulateUnitsCombo(value);
            }
        }

        /// <summary>
        /// Clicking the checkbox stores its new state, so each click also rebuilds the combo list.
        /// </summary>
        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            if (this.unitsCheckBox.Checked)
            {
                OverrideUnits = true;
            }
            else
            {
                OverrideUnits = false;
            }
        }

        /// <summary>
        /// Converts between the stored LengthType and the localized display strings, so the combo
        /// can hold plain strings.
        /// </summary>
        private string NewUnits
        {
            get
            {
                switch (UserSettings.Default.FileSettings.Amf.NewUnits)
                {
                    case Numeric.LengthType.Micron:
                        return Resources.UnitsMicrometers;
                    case Numeric.LengthType.Millimeter:
                        return Resources.UnitsMillimeters;
                    case Numeric.LengthType.Centimeter:
                        return Resources.UnitsCentimeters;
                    case Numeric.LengthType.Meter:
                        return Resources.UnitsMeters;
                    case Numeric.LengthType.Foot:
                        return Resources.UnitsFeet;
                    case Numeric.LengthType.Inch:
                        return Resources.UnitsInches;
                }
                // Any LengthType outside the six cases above, such as one with no display string
                // here, is shown as meters.
                return Resources.UnitsMeters;
            }
            set
            {
                // Matching is exact string equality against the resource strings. A string that
                // matches none of the six leaves the stored units unchanged.
                if (value == Resources.UnitsMicrometers) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Micron;
                else if (value == Resources.UnitsMillimeters) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Millimeter;
                else if (value == Resources.UnitsCentimeters) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Centimeter;
                else if (value == Resources.UnitsMeters) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Meter;
                else if (value == Resources.UnitsFeet) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Foot;
                else if (value == Resources.UnitsInches) UserSettings.Default.FileSettings.Amf.NewUnits = Numeric.LengthType.Inch;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch on every call, so entries never pile up. The stored units
        /// are kept when the new list offers them; otherwise a default is selected.
        /// </summary>
        private void PopulateUnitsCombo(bool enable)
        {
            unitsComboBox.Items.Clear();
            // The choice depends on the document open in the active window, so the same stored
            // setting can show different lists for different documents.
            if (DocumentUnitHelper.IsLengthScaleSmall(DocManager.Instance.GetContext(((IHostWindow)InteractionWindow.ActiveWindow).Document)))
            {
                unitsComboBox.Items.Add(Resources.UnitsMicrometers);
                // A stored value other than Micron is not in this one-item list, so micrometers is
                // selected. For example, a stored Millimeter shows as micrometers.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Resources.UnitsMicrometers;
            }
            else
            {
                unitsComboBox.Items.Add(Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Resources.UnitsMeters);
                unitsComboBox.Items.Add(Resources.UnitsInches);
                unitsComboBox.Items.Add(Resources.UnitsFeet);
                // Centimeter and Micron are not offered here. A stored Centimeter therefore falls
                // back to meters in the display.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Resources.UnitsMeters;
            }
            // The list is filled even when disabled, so the last choice stays visible while the
            // override is off.
            unitsComboBox.Enabled = enable;
            this.ParentDialog.RefreshControls(this);
        }

        /// <summary>
        /// The null check skips the moment when nothing is selected, such as right after
        /// Items.Clear. Without it, a null string would reach the NewUnits setter.
        /// </summary>
        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
        {
            if (unitsComboBox.SelectedItem as string != null)
            {
                NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        private SaveFileDialogEx ParentDialog;

        #region Component Designer generated code

        private IContainer components;
        private ComboBox unitsComboBox;
        private CheckBox unitsCheckBox;
        private Button optionsButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList stops the user typing free text, so only the listed strings reach the
        /// NewUnits setter. Texts and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AmfExportOptionsControl));
            this.unitsComboBox = new ComboBox();
            this.unitsCheckBox = new CheckBox();
            this.optionsButton = new Button();
            this.SuspendLayout();
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.unitsComboBox, "unitsComboBox");
            this.unitsComboBox.Name = "unitsComboBox";
            // 
            // unitsCheckBox
            // 
            resources.ApplyResources(this.unitsCheckBox, "unitsCheckBox");
            this.unitsCheckBox.Name = "unitsCheckBox";
            this.unitsCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // AmfExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.optionsButton);
            this.Name = "AmfExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
