/*
 * A save-dialog panel that lets the user override the units written by IGES export. The check box
 * handler goes through OverrideUnits, whose setter enables or disables and refills the unit list
 * before storing the flag in user settings. A list choice goes through NewUnits, which maps
 * between the resource unit labels and the stored LengthType value. Which units are offered
 * depends on whether the active window's document has a small length scale, and the stored unit
 * stays selected when it is among them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Control used to display options for the IGES export
    /// </summary>
    [ToolboxItem(false)]
    internal class IGESExportOptionsControl : BaseFileDialogPanelControl
    {
        SaveFileDialogEx ParentDialog;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox unitsCheckBox;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private System.Windows.Forms.Button optionsButton;

        public IGESExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both checking and unchecking go through the OverrideUnits setter, so the list is rebuilt
        /// and the parent dialog refreshed on every click.
        /// </summary>
        private void unitsCheckBox_Click(object sender, EventArgs e)
        {
            if (unitsCheckBox.Checked)
                OverrideUnits = true;
            else
                OverrideUnits = false;
        }
        /// <summary>
        /// The list holds only resource strings, so every real entry passes this test. A null
        /// selection, as right after Items.Clear, is skipped and leaves the stored unit alone.
        /// </summary>
        private void unitsComboBox_SelectedValueCanged(object sender, EventArgs e)
	    {
            if (unitsComboBox.SelectedItem is string)
            {
                NewUnits = unitsComboBox.SelectedItem as string;
            }
        }

        /// <summary>
        /// The setter rebuilds the list before storing the flag; the rebuild reads NewUnits and the
        /// document, not this flag.
        /// </summary>
        bool OverrideUnits
        {
            get { return UserSettings.Default.FileSettings.IGES.OverrideUnits; }
            set
            {
                PopulateUnitsCombo(value);
                UserSettings.Default.FileSettings.IGES.OverrideUnits = value;
            }
        }

        /// <summary>
        /// Stored units without a case fall back to the meters label, so the getter returns a label
        /// for any stored value. For example, a stored Millimeter gives UnitsMillimeters.
        /// </summary>
        string NewUnits
        {
            get
            {
                switch (UserSettings.Default.FileSettings.IGES.NewUnits)
                {
                    case OblaLio.Numeric.LengthType.Nanometer:
                        return Properties.Resources.UnitsNanometers;
                    case OblaLio.Numeric.LengthType.Micron:
                        return Properties.Resources.UnitsMicrometers;
                    case OblaLio.Numeric.LengthType.Millimeter:
                        return Properties.Resources.UnitsMillimeters;
                    case OblaLio.Numeric.LengthType.Centimeter:
                        return Properties.Resources.UnitsCentimeters;
                    case OblaLio.Numeric.LengthType.Meter:
                        return Properties.Resources.UnitsMeters;
                    case OblaLio.Numeric.LengthType.Foot:
                        return Properties.Resources.UnitsFeet;
                    case OblaLio.Numeric.LengthType.Inch:
                        return Properties.Resources.UnitsInches;
                    case OblaLio.Numeric.LengthType.Mil:
                        return Properties.Resources.UnitsMils;
                    default: return Properties.Resources.UnitsMeters;
                }
            }

            // Matching uses ordinal string equality against the same resource strings the list is
            // filled with. A string that matches no label leaves the stored unit unchanged.
            set
            {
                if (value == Properties.Resources.UnitsNanometers)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Nanometer;
                }

                else if (value == Properties.Resources.UnitsMicrometers)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Micron;
                }

                else if (value == Properties.Resources.UnitsMillimeters)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Millimeter;
                }

                else if (value == Properties.Resources.UnitsCentimeters)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Centimeter;
                }

                else if (value == Properties.Resources.UnitsMeters)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Meter;
                }

                else if (value == Properties.Resources.UnitsFeet)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Foot;
                }

                else if (value == Properties.Resources.UnitsInches)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Inch;
                }

                else if (value == Properties.Resources.UnitsMils)
                {
                    UserSettings.Default.FileSettings.IGES.NewUnits = OblaLio.Numeric.LengthType.Mil;
                }
            }

        }

        /// <summary>
        /// Runs on every OverrideUnits change: it sets the list's enabled state, tells the parent
        /// dialog, then clears and refills the list.
        /// </summary>
        private void PopulateUnitsCombo(bool enable)
        {
            if (enable)
                unitsComboBox.Enabled = true;
            else
                unitsComboBox.Enabled = false;

            // ParentDialog has to be set before this runs; the parent then picks up the new
            // enabled state of this control.
            ParentDialog.RefreshControls(this);

            unitsComboBox.Items.Clear();

            // The active window is cast to IHostWindow to reach its document, so this needs a
            // window of that kind to be active.
            if (DocumentUnitHelper.IsLengthScaleSmall(DocManager.Instance.GetContext(((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).Document)))
            {
                unitsComboBox.Items.Add(Properties.Resources.UnitsMils);
                unitsComboBox.Items.Add(Properties.Resources.UnitsNanometers);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMicrometers);
                // A stored unit that is not offered here falls back to micrometers. For example, a
                // stored Meter in a small-scale document shows micrometers, and a stored Mil stays
                // Mil.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Properties.Resources.UnitsMicrometers;
            }
            else
            {
                unitsComboBox.Items.Add(Properties.Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsInches);
                unitsComboBox.Items.Add(Properties.Resources.UnitsFeet);
                // Here the fallback is meters. For example, a stored Mil or Nanometer in a
                // normal-scale document shows meters, while a stored Inch stays Inch.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Properties.Resources.UnitsMeters;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IGESExportOptionsControl));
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
            // IGESExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(240, 33);
            this.Name = "IGESExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
