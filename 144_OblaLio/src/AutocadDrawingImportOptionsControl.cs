/*
 * Edits the AutoCAD import options held in UserSettings.Default.FileSettings.Autocad. Each
 * checkbox handler stores its value and then calls RefreshControls, which reads the settings back
 * and enables or disables the dependent controls. The rules used depend on whether the panel is
 * inserting. Two static helpers share a positional code for the units combo for each length scale:
 * LoadModelSpaceUnitsList fills the combo and selects the stored unit, and SetUnitsFromComboBox
 * turns the selected index back into a LengthType. The two destination radio handlers store
 * DrawingImportOption and then resync both buttons through InitializeControlFromOption, with a
 * flag set during the resync so it cannot re-enter.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    class AutocadDrawingImportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// The radio handlers return at once while this flag is set, so Checked changes made during
        /// InitializeControlFromOption are not written back to settings.
        /// </summary>
        readonly Flag inInitializeControlFromOption;
        /// <summary>
        /// When the first flag is false, the destination radios neither store nor resync anything.
        /// The second flag chooses which enabling rules RefreshControls applies.
        /// </summary>
        readonly bool allowSelectDestinationForImportedData, isInserting;

        public AutocadDrawingImportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used to decode the combo index. It must match the scale the list was loaded with, or an
        /// index decodes to a unit from a different list.
        /// </summary>
        readonly LengthScale lengthScale;

        OpenFileDialogEx ParentDialog;

        #region Event Handlers
        private void assumeModelSpaceUnitsAreSameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is stored before RefreshControls runs, because RefreshControls reads the
            // settings rather than the checkboxes.
            UserSettings.Default.FileSettings.Autocad.InsertAssumeModelSpaceUnitsAreSameAsDocumentUnits =
                assumeModelSpaceUnitsAreSameCheckBox.Checked;
            RefreshControls();
        }

        private void setDocumentPropertiesToAutoCADCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UserSettings.Default.FileSettings.Autocad.InsertSetDocumentPropertiesToAutoCADProperties =
                setDocumentPropertiesToAutoCADCheckBox.Checked;
            RefreshControls();
        }

        private void inferModelSpaceUnitsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UserSettings.Default.FileSettings.Autocad.TryInferUnits = inferModelSpaceUnitsCheckBox.Checked;
            RefreshControls();
        }

        private void RefreshControls()
        {
            // All three flags are read from settings, so the result does not depend on the order
            // in which the checkboxes changed.
            bool inferUnits = UserSettings.Default.FileSettings.Autocad.TryInferUnits;
            bool setDocumentProperties = UserSettings.Default.FileSettings.Autocad.InsertSetDocumentPropertiesToAutoCADProperties;
            bool assumeModelSpaceUnitsAreSame = UserSettings.Default.FileSettings.Autocad.InsertAssumeModelSpaceUnitsAreSameAsDocumentUnits;

            if (isInserting)
            {
                // When model space units are assumed to equal the document units, unit inference,
                // the units selector and the document-property option are all disabled.
                if (assumeModelSpaceUnitsAreSame)
                {
                    inferModelSpaceUnitsCheckBox.Enabled = false;
                    unitsComboBox.Enabled = false;
                    unitsLabel.Enabled = false;
                    if (isInserting)
                    {
                        setDocumentPropertiesToAutoCADCheckBox.Enabled = false;
                    }
                }
                else
                {
                    inferModelSpaceUnitsCheckBox.Enabled = true;
                    // Units can be picked by hand only when inference is off.
                    if (inferUnits)
                    {
                        unitsComboBox.Enabled = false;
                        unitsLabel.Enabled = false;
                    }
                    else
                    {
                        unitsComboBox.Enabled = true;
                        unitsLabel.Enabled = true;
                    }
                    if (isInserting)
                    {
                        setDocumentPropertiesToAutoCADCheckBox.Enabled = true;
                    }
                }
            }
            else
            {
                // When not inserting, only the inference flag matters. The assume-same and
                // document-property checkboxes keep whatever enabled state they already have.
                if (inferUnits)
                {
                    unitsComboBox.Enabled = false;
                    unitsLabel.Enabled = false;
                }
                else
                {
                    unitsComboBox.Enabled = true;
                    unitsLabel.Enabled = true;
                }
            }

            ParentDialog.RefreshControls(this);
        }

        /// <summary>
        /// Fills the combo for the given scale, falls back to a default unit for that scale when
        /// the stored unit belongs to another scale, and selects the stored unit's position. Each
        /// call attaches indexChangedHandler once more, so repeated calls on one combo run the
        /// handler that many times per change.
        /// </summary>
        public static void LoadModelSpaceUnitsList(ComboBox unitsComboBox, EventHandler indexChangedHandler,
            LengthScale lengthScale)
        {
            LengthType autoCadFileUnits = UserSettings.Default.FileSettings.Autocad.AutoCADFileUnits;

            unitsComboBox.Items.Clear();
            if (lengthScale == LengthScale.Standard)
            {
                unitsComboBox.Items.Add(Properties.Resources.UnitsInches);
                unitsComboBox.Items.Add(Properties.Resources.UnitsFeet);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMeters);

                // For example, stored micrometers in a standard-scale document become millimeters,
                // and millimeters then selects index 2.
                if (UnitsHelper.GetLengthScale(autoCadFileUnits, LengthScale.Standard) != lengthScale)
                    autoCadFileUnits = LengthType.Millimeters;
            }
            else if (lengthScale == LengthScale.Micro)
            {
                unitsComboBox.Items.Add(Properties.Resources.UnitsMils);
                unitsComboBox.Items.Add(Properties.Resources.UnitsNanometers);
                unitsComboBox.Items.Add(Properties.Resources.UnitsMicrometers);

                if (UnitsHelper.GetLengthScale(autoCadFileUnits, LengthScale.Standard) != lengthScale)
                    autoCadFileUnits = LengthType.Micrometers;
            }
            else if (lengthScale == LengthScale.Macro)
            {
                // The macro scale offers two units, so only indexes 0 and 1 exist in this list.
                unitsComboBox.Items.Add(Properties.Resources.UnitsMiles);
                unitsComboBox.Items.Add(Properties.Resources.UnitsKilometers);

                if (UnitsHelper.GetLengthScale(autoCadFileUnits, LengthScale.Standard) != lengthScale)
                    autoCadFileUnits = LengthType.Kilometers;
            }

            // Index 0 is selected before the handler is attached, so this first selection does not
            // run the handler.
            unitsComboBox.SelectedIndex = 0;
            unitsComboBox.SelectedIndexChanged += indexChangedHandler;

            int newIndex = 0;
            // Each index matches the item's position in the list for its scale, so the same index
            // means different units in different scales. Yards shares position 1 with feet. Any
            // type not listed here keeps index 0.
            switch (autoCadFileUnits)
            {
                case LengthType.Inches:
                    newIndex = 0;
                    break;
                case LengthType.Feet:
                    newIndex = 1;
                    break;
                case LengthType.Yards:
                    newIndex = 1;
                    break;
                case LengthType.Millimeters:
                    newIndex = 2;
                    break;
                case LengthType.Centimeters:
                    newIndex = 3;
                    break;
                case LengthType.Meters:
                    newIndex = 4;
                    break;
                case LengthType.Mils:
                    newIndex = 0;
                    break;
                case LengthType.Nanometers:
                    newIndex = 1;
                    break;
                case LengthType.Micrometers:
                    newIndex = 2;
                    break;
                case LengthType.Miles:
                    newIndex = 0;
                    break;
                case LengthType.Kilometers:
                    newIndex = 1;
                    break;
            }

            // The handler is attached by now, so it runs when this selection changes the index.
            // That happens only for a nonzero index, because index 0 is already selected.
            unitsComboBox.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Reverses the positional code. The scale decides what indexes 0 to 2 mean, while 3 and 4
        /// exist only in the standard list. An index of -1 or above 4 leaves unit null, and the
        /// stored units stay unchanged. For example, index 1 at micro scale stores nanometers.
        /// </summary>
        public static void SetUnitsFromComboBox(ComboBox unitsComboBox, LengthScale lengthScale)
        {
            int index = unitsComboBox.SelectedIndex;
            LengthType? unit = null;
            switch (index)
            {
                case 0:
                    // Any scale that is neither standard nor micro is decoded as macro.
                    unit = lengthScale == LengthScale.Standard ? LengthType.Inches :
                        lengthScale == LengthScale.Micro ? LengthType.Mils : LengthType.Miles;
                    break;
                case 1:
                    unit = lengthScale == LengthScale.Standard ? LengthType.Feet :
                        lengthScale == LengthScale.Micro ? LengthType.Nanometers : LengthType.Kilometers;
                    break;
                case 2:
                    // Every scale other than standard decodes index 2 as micrometers. A macro list
                    // built by LoadModelSpaceUnitsList has only two items, so it never yields
                    // index 2.
                    unit = lengthScale == LengthScale.Standard ? LengthType.Millimeters :
                        LengthType.Micrometers;
                    break;
                case 3:
                    unit = LengthType.Centimeters;
                    break;
                case 4:
                    unit = LengthType.Meters;
                    break;
            }

            if (unit != null)
                UserSettings.Default.FileSettings.Autocad.AutoCADFileUnits = unit.Value;
        }

        private void unitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUnitsFromComboBox(unitsComboBox, lengthScale);
        }

        void AutocadDrawingImportOptionsControl_Disposed(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        /// <summary>
        /// Sets the checked state of the radio buttons.
        /// </summary>
        /// <param name="forceImportOntoDrawingSheet">This option is set when the user
        /// is opening a drawing file, so regardless of what the option values
        /// are, all drawing views must be imported, which means they must be
        /// imported onto the drawing sheet.
        /// </param>
        private void InitializeControlFromOption(bool forceImportOntoDrawingSheet)
        {
            if (!inInitializeControlFromOption)
            {
                // The body runs inside a SetFlag scope on inInitializeControlFromOption, and the
                // radio handlers check that flag, so the Checked assignments below do not store
                // settings.
                using (new SetFlag(inInitializeControlFromOption, true, true))
                {
                    if (allowSelectDestinationForImportedData)
                    {
                        // A forced import selects the drawing sheet and disables the 3D-model
                        // button without changing the stored option.
                        if (forceImportOntoDrawingSheet)
                        {
                            importOntoDrawingSheetButton.Checked = true;
                            importInto3dModelButton.Enabled = false;
                        }
                        else switch (UserSettings.Default.FileSettings.Autocad.DrawingImportOption)
                            {
                                case AutocadDrawingImportOptions.ImportInto3DModel:
                                    importInto3dModelButton.Checked = true;
                                    importOntoDrawingSheetButton.Checked = false;
                                    break;
                                case AutocadDrawingImportOptions.ImportOntoDrawingSheet:
                                    importInto3dModelButton.Checked = false;
                                    importOntoDrawingSheetButton.Checked = true;
                                    break;
                            }
                    }
                }
            }
        }

        private void into3dModelButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowSelectDestinationForImportedData)
                return;
            if (inInitializeControlFromOption)
                return;
            // A button that is not checked means the other destination, so both Checked states map
            // to a stored option.
            if (importInto3dModelButton.Checked)
            {
                UserSettings.Default.FileSettings.Autocad.DrawingImportOption =
                    AutocadDrawingImportOptions.ImportInto3DModel;
            }
            else
            {
                UserSettings.Default.FileSettings.Autocad.DrawingImportOption =
                    AutocadDrawingImportOptions.ImportOntoDrawingSheet;
            }
            // Passing false means this resync never forces the drawing sheet and never re-enables
            // the 3D-model button.
            InitializeControlFromOption(false);
        }

        private void importOntoDrawingSheetOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowSelectDestinationForImportedData)
                return;
            if (inInitializeControlFromOption)
                return;
            if (importOntoDrawingSheetButton.Checked)
            {
                UserSettings.Default.FileSettings.Autocad.DrawingImportOption =
                    AutocadDrawingImportOptions.ImportOntoDrawingSheet;
            }
            else
            {
                UserSettings.Default.FileSettings.Autocad.DrawingImportOption =
                    AutocadDrawingImportOptions.ImportInto3DModel;
            }
            InitializeControlFromOption(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The static flag is set back to true on every dispose, including when disposing is
            // false, before the components are released.
            AutoCadFileOptionsControl.AllowChangingOfDwgTranslatorOptions = true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutocadDrawingImportOptionsControl));
            this.autocadOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.importOntoDrawingSheetButton = new System.Windows.Forms.RadioButton();
            this.importInto3dModelButton = new System.Windows.Forms.RadioButton();
            this.optionsButton = new System.Windows.Forms.Button();
            this.setDocumentPropertiesToAutoCADCheckBox = new System.Windows.Forms.CheckBox();
            this.assumeModelSpaceUnitsAreSameCheckBox = new System.Windows.Forms.CheckBox();
            this.inferModelSpaceUnitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // autocadOptionsGroupBox
            // 
            resources.ApplyResources(this.autocadOptionsGroupBox, "autocadOptionsGroupBox");
            this.autocadOptionsGroupBox.Name = "autocadOptionsGroupBox";
            this.autocadOptionsGroupBox.TabStop = false;
            // 
            // importOntoDrawingSheetButton
            // 
            resources.ApplyResources(this.importOntoDrawingSheetButton, "importOntoDrawingSheetButton");
            this.importOntoDrawingSheetButton.Name = "importOntoDrawingSheetButton";
            this.importOntoDrawingSheetButton.TabStop = true;
            this.importOntoDrawingSheetButton.UseVisualStyleBackColor = true;
            // 
            // importInto3dModelButton
            // 
            resources.ApplyResources(this.importInto3dModelButton, "importInto3dModelButton");
            this.importInto3dModelButton.Name = "importInto3dModelButton";
            this.importInto3dModelButton.TabStop = true;
            this.importInto3dModelButton.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // setDocumentPropertiesToAutoCADCheckBox
            // 
            resources.ApplyResources(this.setDocumentPropertiesToAutoCADCheckBox, "setDocumentPropertiesToAutoCADCheckBox");
            this.setDocumentPropertiesToAutoCADCheckBox.Name = "setDocumentPropertiesToAutoCADCheckBox";
            this.setDocumentPropertiesToAutoCADCheckBox.UseVisualStyleBackColor = true;
            // 
            // assumeModelSpaceUnitsAreSameCheckBox
            // 
            resources.ApplyResources(this.assumeModelSpaceUnitsAreSameCheckBox, "assumeModelSpaceUnitsAreSameCheckBox");
            this.assumeModelSpaceUnitsAreSameCheckBox.Name = "assumeModelSpaceUnitsAreSameCheckBox";
            this.assumeModelSpaceUnitsAreSameCheckBox.UseVisualStyleBackColor = true;
            // 
            // inferModelSpaceUnitsCheckBox
            // 
            resources.ApplyResources(this.inferModelSpaceUnitsCheckBox, "inferModelSpaceUnitsCheckBox");
            this.inferModelSpaceUnitsCheckBox.Name = "inferModelSpaceUnitsCheckBox";
            this.inferModelSpaceUnitsCheckBox.UseVisualStyleBackColor = true;
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.unitsComboBox, "unitsComboBox");
            this.unitsComboBox.Name = "unitsComboBox";
            // 
            // unitsLabel
            // 
            resources.ApplyResources(this.unitsLabel, "unitsLabel");
            this.unitsLabel.Name = "unitsLabel";
            // 
            // AutocadDrawingImportOptionsControl
            // 
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsLabel);
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.inferModelSpaceUnitsCheckBox);
            this.Controls.Add(this.setDocumentPropertiesToAutoCADCheckBox);
            this.Controls.Add(this.assumeModelSpaceUnitsAreSameCheckBox);
            this.Controls.Add(this.importInto3dModelButton);
            this.Controls.Add(this.importOntoDrawingSheetButton);
            this.Controls.Add(this.autocadOptionsGroupBox);
            this.MinimumSize = new System.Drawing.Size(302, 57);
            this.Name = "AutocadDrawingImportOptionsControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private GroupBox autocadOptionsGroupBox;
        private IContainer components;
        private RadioButton importOntoDrawingSheetButton;
        private RadioButton importInto3dModelButton;
        private Button optionsButton;
        private CheckBox setDocumentPropertiesToAutoCADCheckBox;
        private CheckBox assumeModelSpaceUnitsAreSameCheckBox;
        private CheckBox inferModelSpaceUnitsCheckBox;
        /// <summary>
        /// Its items follow the order LoadModelSpaceUnitsList adds them in, which
        /// SetUnitsFromComboBox relies on to decode the selected index.
        /// </summary>
        private ComboBox unitsComboBox;
        private Label unitsLabel;
    }
}
