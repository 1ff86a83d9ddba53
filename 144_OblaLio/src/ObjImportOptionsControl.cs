/*
 * Lets the user choose the units used when importing OBJ files, stored in the nullable
 * UserSettings.Default.ImportObjUnits, where null means Auto. LoadModelSpaceUnitsList fills the
 * combo and selects the entry that matches the stored value. While it runs,
 * loadModelSpaceUnitsList is set, so the selection handler does not write back the value being
 * loaded. Changing the selection maps the index back to a LengthType, or to null for index 0. When
 * the main form saves settings, the list is reloaded and ParentDialog is asked to refresh this
 * panel; disposal removes that handler.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Numeric;

using OblaLio.Properties;
using OblaLio.TranslatorUtilities;

#endregion

namespace OblaLio
{
	/// <summary>
	/// Custom ControlPanel for a OpenFileDialog.
	/// Do not localize any string settings in this file.
	/// </summary>
	[ToolboxItem( false )]
	internal class ObjImportOptionsControl : BaseFileDialogPanelControl
	{
        private OpenFileDialogEx ParentDialog;

        public ObjImportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only while LoadModelSpaceUnitsList runs. It stops unitsComboBox_SelectedIndexChanged
        /// from writing settings during a reload.
        /// </summary>
        private bool loadModelSpaceUnitsList;

        void OnSaveUserSettings(object sender, EventArgs e)
        {
            RefreshControls();
        }

        void ObjImportOptionsControl_Disposed(object sender, EventArgs e)
        {
            MainForm.OnSaveUserSettings -= OnSaveUserSettings;
        }

        /// <summary>
        /// The list is reloaded before the dialog refresh, so the refresh sees the current
        /// selection.
        /// </summary>
        void RefreshControls()
        {
            LoadModelSpaceUnitsList();
            ParentDialog.RefreshControls(this);
        }

        /// <summary>
        /// The combo indices must match the handler below: 0 Auto, 1 inches, 2 feet, 3 millimeters,
        /// 4 centimeters, 5 meters.
        /// </summary>
        private void LoadModelSpaceUnitsList()
        {
            // Setting SelectedIndex below raises the selection event. This flag keeps that event
            // from overwriting the stored units.
            loadModelSpaceUnitsList = true;
            var unitsSetting = UserSettings.Default.ImportObjUnits;

            int selectedIndex = 0;
            unitsComboBox.Items.Clear();
            unitsComboBox.Items.Add(Resources.UnitsAuto);
            unitsComboBox.Items.Add(Resources.UnitsInches);
            unitsComboBox.Items.Add(Resources.UnitsFeet);
            unitsComboBox.Items.Add(Resources.UnitsMillimeters);
            unitsComboBox.Items.Add(Resources.UnitsCentimeters);
            unitsComboBox.Items.Add(Resources.UnitsMeters);
            // Auto is selected first, so the list has a selection even while the stored value is
            // checked.
            unitsComboBox.SelectedIndex = 0;
            // A null setting, meaning Auto, keeps index 0.
            if (unitsSetting != null)
            {
                switch (unitsSetting.Value)
                {
                    case LengthType.Inch:
                        selectedIndex = 1;
                        break;
                    // MillInch has no entry of its own and is shown as Auto. Because writes are
                    // suppressed during the load, the stored MillInch stays until the user picks
                    // another entry. Any LengthType without a case, such as Micron, is also shown
                    // as Auto.
                    case LengthType.MillInch:
                        selectedIndex = 0;
                        break;
                    case LengthType.Foot:
                        selectedIndex = 2;
                        break;
                    case LengthType.Millimeter:
                        selectedIndex = 3;
                        break;
                    case LengthType.Centimeter:
                        selectedIndex = 4;
                        break;
                    case LengthType.Meter:
                        selectedIndex = 5;
                        break;
                }
            }
            unitsComboBox.SelectedIndex = selectedIndex;
            loadModelSpaceUnitsList = false;
        }

        /// <summary>
        /// Writes the choice straight to the user setting, but only for selections made outside a
        /// reload.
        /// </summary>
        private void unitsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!loadModelSpaceUnitsList)
            {
                switch (unitsComboBox.SelectedIndex)
                {
                    // Index 0, Auto, stores null rather than a unit.
                    case 0:
                        UserSettings.Default.ImportObjUnits = null;
                        break;
                    case 1:
                        UserSettings.Default.ImportObjUnits = LengthType.Inch;
                        break;
                    case 2:
                        UserSettings.Default.ImportObjUnits = LengthType.Foot;
                        break;
                    case 3:
                        UserSettings.Default.ImportObjUnits = LengthType.Millimeter;
                        break;
                    case 4:
                        UserSettings.Default.ImportObjUnits = LengthType.Centimeter;
                        break;
                    case 5:
                        UserSettings.Default.ImportObjUnits = LengthType.Meter;
                        break;
                    // Covers -1, when nothing is selected, by falling back to Auto.
                    default:
                        UserSettings.Default.ImportObjUnits = null;
                        break;
                }
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private ComboBox unitsComboBox;
        private Label unitsLabel;
        private Button optionsButton;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjImportOptionsControl));
            this.unitsComboBox = new ComboBox();
            this.unitsLabel = new Label();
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
            // unitsLabel
            // 
            resources.ApplyResources(this.unitsLabel, "unitsLabel");
            this.unitsLabel.Name = "unitsLabel";
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // ObjImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsLabel);
            this.Controls.Add(this.optionsButton);
            this.Name = "ObjImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
