/*
 * Options panel that edits the AutoCAD file settings read from
 * UserSettings.Default.FileSettings.Autocad. The constructor copies the stored enums into radio
 * groups and binds the plain check boxes. It then fills the version and font lists and runs two
 * update methods that enable or disable the dimension-association box and the hatch group
 * depending on the chosen DWG import and export implementation. Two CheckedChanged handlers set
 * DwgImport or DwgExport as soon as the OpenDWG radios change, and rerun those updates.
 * SaveChanges copies every radio, list and remaining check box back into the settings before
 * deferring to the base panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using OblaLio.Controls;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Panel kept out of the designer toolbox; it is built with a file type that is passed to the
    /// base panel and shows the AutoCAD import and export options.
    /// </summary>
    [ToolboxItem(false)]
    internal class AutoCadFileOptionsControl : BaseFileOptionsPanel
    {
        /// <summary>
        /// Fills the list with the default-culture entry first, then three fixed font names, and
        /// selects the saved font. A null or empty saved font selects the default entry. A saved
        /// name matching an entry selects that entry. Any other name is appended and selected, e.g.
        /// a saved custom font gives five items with index 4 selected. SaveChanges relies on the
        /// default entry staying at index 0.
        /// </summary>
        private static void InitializeReplacementFontCombo(ComboBox combobox)
        {
            combobox.Items.Clear();
            combobox.Items.Add(Resources.DefaultCulture);
            combobox.Items.Add(DetailSettingsHelper.japaneseFont);
            combobox.Items.Add(DetailSettingsHelper.arialUnicodeMS);
            combobox.Items.Add(DetailSettingsHelper.chineseFont);

            string fontInUse = UserSettings.Default.FileSettings.Autocad.ImportReplacementFont;
            if (string.IsNullOrEmpty(fontInUse))
            {
                combobox.SelectedItem = Resources.DefaultCulture;
                return;
            }

            bool isPreConfigured = false;
            foreach (object item in combobox.Items)
            {
                // String == is ordinal and case-sensitive, so a saved name that differs from a
                // fixed entry only in case is appended as an extra item.
                if ((string)item == fontInUse)
                {
                    combobox.SelectedItem = fontInUse;
                    isPreConfigured = true;
                    break;
                }
            }

            if (isPreConfigured == false)
            {
                combobox.Items.Add(fontInUse);
                combobox.SelectedIndex = combobox.Items.Count - 1;
            }
        }

        public static bool AllowChangingOfDwgTranslatorOptions = true;

        /// <summary>
        /// Shows UserSettings.Default.FileSettings.Autocad: the radios and lists are set from it,
        /// the plain check boxes are bound to it.
        /// </summary>
        public AutoCadFileOptionsControl(FileTypes fileType)
            : base(fileType)
        {
            // Must come first: it creates every control the lines below read and bind.
            InitializeComponent();

            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            // A group's radios are set only from its stored enum. If the stored value matches none
            // of a group's options, no radio in that group is checked, and SaveChanges then leaves
            // that setting as it was.
            importOpenDWGRadioButton.Checked = temp.DwgImport == DwgImplementation.OpenDWG;
            importRealDWGRadioButton.Checked = temp.DwgImport == DwgImplementation.RealDWG;
            exportOpenDWGRadioButton.Checked = temp.DwgExport == DwgImplementation.OpenDWG;
            exportRealDWGRadioButton.Checked = temp.DwgExport == DwgImplementation.RealDWG;
            insertPolyface3DNothingRadioButton.Checked = temp.Polyface3DOptions == AutocadInsertPolyfaceInto3DOptions.DoNothing;
            insertPolyface3DWireframeRadioButton.Checked = temp.Polyface3DOptions == AutocadInsertPolyfaceInto3DOptions.AsWireframe;
            insertPolyface3DLightweightRadioButton.Checked = temp.Polyface3DOptions == AutocadInsertPolyfaceInto3DOptions.AsLightweight;
            insertPolyface3DSolidModelRadioButton.Checked = temp.Polyface3DOptions == AutocadInsertPolyfaceInto3DOptions.AsSolidModel;
            insertPolyface2DNothingRadioButton.Checked = temp.Polyface2DOptions == AutocadInsertPolyfaceInto2DOptions.DoNothing;
            insertPolyface2DSketchCurvesRadioButton.Checked = temp.Polyface2DOptions == AutocadInsertPolyfaceInto2DOptions.AsSketchCurves;
            exportAsSolidsRadioButton.Checked = temp.ExportSolidsOption == AutocadExportSolidsOption.Solid;
            // Unlike the other groups, this pair uses !=, so any value other than Solid shows the
            // HL-curves radio and exactly one of the two is checked.
            exportAsHLCurvesRadioButton.Checked = temp.ExportSolidsOption != AutocadExportSolidsOption.Solid;
            assocDimOnImportCheckBox.Checked = temp.AssociateDimsOnImport;

            // These five check boxes write back through their bindings rather than in SaveChanges.
            // The property names are strings, so renaming a settings property breaks the binding
            // only at run time.
            saveAsBlackAndWhite.DataBindings.Add("Checked", temp, "BlackAndWhite");
            includeDrawingFormatCheckBox.DataBindings.Add("Checked", temp, "IncludeDrawingFormat");
            scaleOutputCheckBox.DataBindings.Add("Checked", temp, "ScaleDWGOutput");
            allowCPConversion.DataBindings.Add("Checked", temp, "AllowCPConversion");
            centerImportedModel.DataBindings.Add("Checked", temp, "CenterImportedModel");

            // SaveChanges calls ToString on this list's SelectedItem, so the list needs a selected
            // item before saving.
            AcadExportOptionsControl.InitializeVersionComboBox(versionComboBox);
            InitializeReplacementFontCombo(substituteFontComboBox);
            // Runs after the radios are set because both updates read DwgExport and DwgImport from
            // the settings to decide what to enable.
            UpdateAssociateToGeometryCheckBox();
            UpdateHatchCheckBox();
        }

        /// <summary>
        /// Adds the binding only when none exists, because WinForms rejects a second binding to the
        /// same Checked property with an ArgumentException.
        /// </summary>
        private void TryAddAssociateDimsBinding() 
        {
            Binding binding;
            if (!FormHelper.TryGetBinding(associateDimensionsCheckBox, "Checked", out binding))
            {
                associateDimensionsCheckBox.DataBindings.Add("Checked", UserSettings.Default.FileSettings.Autocad, "AssociateDimsOnExport");
            }
        }

        /// <summary>
        /// Detaches the box from AssociateDimsOnExport so the forced unchecked state is not tied to
        /// the setting while the box is disabled.
        /// </summary>
        private void TryRemoveAssociateDimsBinding()
        {
            Binding binding;
            if (FormHelper.TryGetBinding(associateDimensionsCheckBox, "Checked", out binding))
            {
                associateDimensionsCheckBox.DataBindings.Remove(binding);
            }
        }

        /// <summary>
        /// Radio groups are copied by a chain of independent ifs, so a group with no checked radio
        /// keeps its stored value. The result is whatever the base panel's SaveChanges returns.
        /// </summary>
        public override bool SaveChanges()
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            // Save Autocad specific settings
            if (importOpenDWGRadioButton.Checked)
            {
                temp.DwgImport = DwgImplementation.OpenDWG;
            }
            if (importRealDWGRadioButton.Checked)
            {
                temp.DwgImport = DwgImplementation.RealDWG;
            }
            if (exportOpenDWGRadioButton.Checked)
            {
                temp.DwgExport = DwgImplementation.OpenDWG;
            }
            if (exportRealDWGRadioButton.Checked)
            {
                temp.DwgExport = DwgImplementation.RealDWG;
            }
            if (insertPolyface3DNothingRadioButton.Checked)
            {
                temp.Polyface3DOptions = AutocadInsertPolyfaceInto3DOptions.DoNothing;
            }
            if (insertPolyface3DWireframeRadioButton.Checked)
            {
                temp.Polyface3DOptions = AutocadInsertPolyfaceInto3DOptions.AsWireframe;
            }
            if (insertPolyface3DLightweightRadioButton.Checked)
            {
                temp.Polyface3DOptions = AutocadInsertPolyfaceInto3DOptions.AsLightweight;
            }
            if (insertPolyface3DSolidModelRadioButton.Checked)
            {
                temp.Polyface3DOptions = AutocadInsertPolyfaceInto3DOptions.AsSolidModel;
            }
            if (insertPolyface2DNothingRadioButton.Checked)
            {
                temp.Polyface2DOptions = AutocadInsertPolyfaceInto2DOptions.DoNothing;
            }
            if (insertPolyface2DSketchCurvesRadioButton.Checked)
            {
                temp.Polyface2DOptions = AutocadInsertPolyfaceInto2DOptions.AsSketchCurves;
            }

            // Export as HL Curves to Export as Solids
            if (exportAsSolidsRadioButton.Checked)
            {
                temp.ExportSolidsOption = AutocadExportSolidsOption.Solid;
            }
            else
            {
                temp.ExportSolidsOption = AutocadExportSolidsOption.HLCurves;
            }

            temp.ExportVersion = AutocadFileSettings.StringToExportVersion(versionComboBox.SelectedItem.ToString());
            // The explode radio maps to AsHatch and anything else to Nothing. When import is not
            // OpenDWG, UpdateHatchCheckBox has already forced the Nothing radio, so Nothing is
            // saved.
            temp.HatchOptions = insertHatchAsExplodeRadioButton.Checked ? AutocadInsertHatchOptions.AsHatch
                                                                       : AutocadInsertHatchOptions.Nothing;
            // With RealDWG export the box was forced unchecked by
            // UpdateAssociateToGeometryCheckBox, so false is stored here in that case.
            temp.AssociateDimsOnExport = associateDimensionsCheckBox.Checked;
            temp.AssociateDimsOnImport = assocDimOnImportCheckBox.Checked;
            // SelectedIndex -1 (nothing selected) and 0 (default entry) both store an empty
            // string; index 2, for example, stores that item's text.
            if (substituteFontComboBox.SelectedIndex <= 0)
            { // As first item is a hardcoded and represents default culture ie. null
                temp.ImportReplacementFont = String.Empty;
            }
            else
            {
                temp.ImportReplacementFont = substituteFontComboBox.SelectedItem.ToString();
            }

            return base.SaveChanges();
        }

        /// <summary>
        /// Moves each listed control up by 385 pixels, keeping its X. Each call shifts again, so
        /// two calls move them 770 pixels.
        /// </summary>
        private void TorbeFenShiftControlsUp()
        {
            List<Control> shiftControls = new List<Control>
            {
                exportPanel,
                label1,
                versionComboBox,
                saveAsBlackAndWhite,
                associateDimensionsCheckBox,
                includeDrawingFormatCheckBox,
                scaleOutputCheckBox,
                dwgPanel,
                dwgImportBox,
                dwgExportBox,
                groupBox4,
            };

            foreach (Control control in shiftControls)
            {
                control.Location = new Point(control.Location.X, control.Location.Y - 385);
            }
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; it does nothing.
        /// </summary>
        private void AutoCadFileOptionsControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The local flag is true when export uses OpenDWG, and only then is the box enabled and
        /// bound. Otherwise the box's current state is copied into AssociateDimsOnExport first,
        /// then the box is cleared and unbound, so switching back can restore the earlier choice
        /// from the setting.
        /// </summary>
        private void UpdateAssociateToGeometryCheckBox()
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            bool realdwgselected = temp.DwgExport == DwgImplementation.OpenDWG;
            if (realdwgselected == false)
            {
                temp.AssociateDimsOnExport = associateDimensionsCheckBox.Checked;
                associateDimensionsCheckBox.Checked = false;
                TryRemoveAssociateDimsBinding();
            }
            else
            {
                // Restores the box before rebinding so the new binding starts from the stored
                // value.
                associateDimensionsCheckBox.Checked = temp.AssociateDimsOnExport;
                TryAddAssociateDimsBinding();
            }

            associateDimensionsCheckBox.Enabled = realdwgselected;
        }

        /// <summary>
        /// Only the OpenDWG export radio is wired, so this handler runs both when it is checked and
        /// when checking the RealDWG radio unchecks it. Unchecked is taken as RealDWG. The version
        /// list is refilled and the association box updated after DwgExport changes.
        /// </summary>
        private void exportOpenDWGRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            if (exportOpenDWGRadioButton.Checked)
            {
                temp.DwgExport = DwgImplementation.OpenDWG;
            }
            else
            {
                temp.DwgExport = DwgImplementation.RealDWG;
            }

            AcadExportOptionsControl.InitializeVersionComboBox(versionComboBox);
            UpdateAssociateToGeometryCheckBox();
        }

        /// <summary>
        /// Copies the hatch radio state into HatchOptions: explode checked gives AsHatch, anything
        /// else Nothing.
        /// </summary>
        private void UpdateHatchOptionFromUI()
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            if (insertHatchAsExplodeRadioButton.Checked)
            {
                temp.HatchOptions = AutocadInsertHatchOptions.AsHatch;
            }
            else
            {
                temp.HatchOptions = AutocadInsertHatchOptions.Nothing;
            }
        }

        /// <summary>
        /// Sets only the explode radio from the stored HatchOptions.
        /// </summary>
        private void UpdateUIFromHatchOption()
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad; 
            insertHatchAsExplodeRadioButton.Checked = (temp.HatchOptions == AutocadInsertHatchOptions.AsHatch);
        }

        /// <summary>
        /// The flag is true when import uses OpenDWG, and the hatch group is enabled only then.
        /// Otherwise the current radio choice is stored first and then the Nothing radio is forced.
        /// Switching back to OpenDWG restores the stored choice through UpdateUIFromHatchOption.
        /// </summary>
        private void UpdateHatchCheckBox()
        {
            bool realdwgselected = UserSettings.Default.FileSettings.Autocad.DwgImport == DwgImplementation.OpenDWG;
            groupBox3.Enabled = realdwgselected;
            insertHatchAsNothingRadioButton.Enabled = realdwgselected;
            insertHatchAsExplodeRadioButton.Enabled = realdwgselected;
            if (realdwgselected == false)
            {
                UpdateHatchOptionFromUI();
                insertHatchAsExplodeRadioButton.Checked = false;
                insertHatchAsNothingRadioButton.Checked = true;
            }
            else
            {
                UpdateUIFromHatchOption();
            }
        }

        private void insertHatchAsExplodeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateHatchOptionFromUI();
        }

        /// <summary>
        /// Same pattern as the export handler: only the OpenDWG import radio is wired, and an
        /// unchecked state means RealDWG. The hatch controls are then updated for the new import
        /// choice.
        /// </summary>
        private void importOpenDWGRadioButton_CheckedChanged_1(object sender, EventArgs e)
        {
            AutocadFileSettings temp = UserSettings.Default.FileSettings.Autocad;
            if (importOpenDWGRadioButton.Checked)
            {
                temp.DwgImport = DwgImplementation.OpenDWG;
            }
            else
            {
                temp.DwgImport = DwgImplementation.RealDWG;
            }
            UpdateHatchCheckBox();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose call, then lets the base
        /// panel release the rest.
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
        /// Creates the controls, applies their localized layout and text from the resources, and
        /// wires the two OpenDWG CheckedChanged handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoCadFileOptionsControl));
            this.dwgExportBox = new System.Windows.Forms.GroupBox();
            this.exportRealDWGRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportOpenDWGRadioButton = new OblaLio.Controls.SCRadioButton();
            this.dwgImportBox = new System.Windows.Forms.GroupBox();
            this.importRealDWGRadioButton = new OblaLio.Controls.SCRadioButton();
            this.importOpenDWGRadioButton = new OblaLio.Controls.SCRadioButton();
            this.dwgPanel = new DevComponents.DotNetBar.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.saveAsBlackAndWhite = new OblaLio.Controls.SCCheckBox();
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.insertPolyface3DSolidModelRadioButton = new OblaLio.Controls.SCRadioButton();
            this.insertPolyface3DLightweightRadioButton = new OblaLio.Controls.SCRadioButton();
            this.insertPolyface3DWireframeRadioButton = new OblaLio.Controls.SCRadioButton();
            this.insertPolyface3DNothingRadioButton = new OblaLio.Controls.SCRadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.insertPolyface2DSketchCurvesRadioButton = new OblaLio.Controls.SCRadioButton();
            this.insertPolyface2DNothingRadioButton = new OblaLio.Controls.SCRadioButton();
            this.allowCPConversion = new OblaLio.Controls.SCCheckBox();
            this.associateDimensionsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.insertHatchAsExplodeRadioButton = new OblaLio.Controls.SCRadioButton();
            this.insertHatchAsNothingRadioButton = new OblaLio.Controls.SCRadioButton();
            this.includeDrawingFormatCheckBox = new OblaLio.Controls.SCCheckBox();
            this.scaleOutputCheckBox = new OblaLio.Controls.SCCheckBox();
            this.centerImportedModel = new OblaLio.Controls.SCCheckBox();
            this.assocDimOnImportCheckBox = new OblaLio.Controls.SCCheckBox();
            this.substituteFontLabel = new System.Windows.Forms.Label();
            this.substituteFontComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.exportAsHLCurvesRadioButton = new OblaLio.Controls.SCRadioButton();
            this.exportAsSolidsRadioButton = new OblaLio.Controls.SCRadioButton();
            this.dwgExportBox.SuspendLayout();
            this.dwgImportBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dwgExportBox
            // 
            this.dwgExportBox.Controls.Add(this.exportRealDWGRadioButton);
            this.dwgExportBox.Controls.Add(this.exportOpenDWGRadioButton);
            resources.ApplyResources(this.dwgExportBox, "dwgExportBox");
            this.dwgExportBox.Name = "dwgExportBox";
            this.dwgExportBox.TabStop = false;
            // 
            // exportRealDWGRadioButton
            // 
            resources.ApplyResources(this.exportRealDWGRadioButton, "exportRealDWGRadioButton");
            this.exportRealDWGRadioButton.Name = "exportRealDWGRadioButton";
            this.exportRealDWGRadioButton.TabStop = true;
            this.exportRealDWGRadioButton.UseVisualStyleBackColor = true;
            // 
            // exportOpenDWGRadioButton
            // 
            resources.ApplyResources(this.exportOpenDWGRadioButton, "exportOpenDWGRadioButton");
            this.exportOpenDWGRadioButton.Name = "exportOpenDWGRadioButton";
            this.exportOpenDWGRadioButton.TabStop = true;
            this.exportOpenDWGRadioButton.UseVisualStyleBackColor = true;
            this.exportOpenDWGRadioButton.CheckedChanged += new System.EventHandler(this.exportOpenDWGRadioButton_CheckedChanged);
            // 
            // dwgImportBox
            // 
            this.dwgImportBox.Controls.Add(this.importRealDWGRadioButton);
            this.dwgImportBox.Controls.Add(this.importOpenDWGRadioButton);
            resources.ApplyResources(this.dwgImportBox, "dwgImportBox");
            this.dwgImportBox.Name = "dwgImportBox";
            this.dwgImportBox.TabStop = false;
            // 
            // importRealDWGRadioButton
            // 
            resources.ApplyResources(this.importRealDWGRadioButton, "importRealDWGRadioButton");
            this.importRealDWGRadioButton.Name = "importRealDWGRadioButton";
            this.importRealDWGRadioButton.TabStop = true;
            this.importRealDWGRadioButton.UseVisualStyleBackColor = true;
            // 
            // importOpenDWGRadioButton
            // 
            resources.ApplyResources(this.importOpenDWGRadioButton, "importOpenDWGRadioButton");
            this.importOpenDWGRadioButton.Name = "importOpenDWGRadioButton";
            this.importOpenDWGRadioButton.TabStop = true;
            this.importOpenDWGRadioButton.UseVisualStyleBackColor = true;
            this.importOpenDWGRadioButton.CheckedChanged += new System.EventHandler(this.importOpenDWGRadioButton_CheckedChanged_1);
            // 
            // dwgPanel
            // 
            resources.ApplyResources(this.dwgPanel, "dwgPanel");
            this.dwgPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.dwgPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dwgPanel.Name = "dwgPanel";
            this.dwgPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dwgPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dwgPanel.Style.Border = DevComponents.DotNetBar.eBorderType.RoundHeavy;
            this.dwgPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dwgPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.dwgPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dwgPanel.Style.GradientAngle = 90;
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
            // saveAsBlackAndWhite
            // 
            resources.ApplyResources(this.saveAsBlackAndWhite, "saveAsBlackAndWhite");
            this.saveAsBlackAndWhite.Name = "saveAsBlackAndWhite";
            this.saveAsBlackAndWhite.UseVisualStyleBackColor = true;
            // 
            // exportPanel
            // 
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.RoundHeavy;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.RoundHeavy;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.insertPolyface3DSolidModelRadioButton);
            this.groupBox1.Controls.Add(this.insertPolyface3DLightweightRadioButton);
            this.groupBox1.Controls.Add(this.insertPolyface3DWireframeRadioButton);
            this.groupBox1.Controls.Add(this.insertPolyface3DNothingRadioButton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // insertPolyface3DSolidModelRadioButton
            // 
            resources.ApplyResources(this.insertPolyface3DSolidModelRadioButton, "insertPolyface3DSolidModelRadioButton");
            this.insertPolyface3DSolidModelRadioButton.Name = "insertPolyface3DSolidModelRadioButton";
            this.insertPolyface3DSolidModelRadioButton.TabStop = true;
            this.insertPolyface3DSolidModelRadioButton.UseVisualStyleBackColor = true;
            // 
            // insertPolyface3DLightweightRadioButton
            // 
            resources.ApplyResources(this.insertPolyface3DLightweightRadioButton, "insertPolyface3DLightweightRadioButton");
            this.insertPolyface3DLightweightRadioButton.Name = "insertPolyface3DLightweightRadioButton";
            this.insertPolyface3DLightweightRadioButton.TabStop = true;
            this.insertPolyface3DLightweightRadioButton.UseVisualStyleBackColor = true;
            // 
            // insertPolyface3DWireframeRadioButton
            // 
            resources.ApplyResources(this.insertPolyface3DWireframeRadioButton, "insertPolyface3DWireframeRadioButton");
            this.insertPolyface3DWireframeRadioButton.Name = "insertPolyface3DWireframeRadioButton";
            this.insertPolyface3DWireframeRadioButton.TabStop = true;
            this.insertPolyface3DWireframeRadioButton.UseVisualStyleBackColor = true;
            // 
            // insertPolyface3DNothingRadioButton
            // 
            resources.ApplyResources(this.insertPolyface3DNothingRadioButton, "insertPolyface3DNothingRadioButton");
            this.insertPolyface3DNothingRadioButton.Name = "insertPolyface3DNothingRadioButton";
            this.insertPolyface3DNothingRadioButton.TabStop = true;
            this.insertPolyface3DNothingRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.insertPolyface2DSketchCurvesRadioButton);
            this.groupBox2.Controls.Add(this.insertPolyface2DNothingRadioButton);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // insertPolyface2DSketchCurvesRadioButton
            // 
            resources.ApplyResources(this.insertPolyface2DSketchCurvesRadioButton, "insertPolyface2DSketchCurvesRadioButton");
            this.insertPolyface2DSketchCurvesRadioButton.Name = "insertPolyface2DSketchCurvesRadioButton";
            this.insertPolyface2DSketchCurvesRadioButton.TabStop = true;
            this.insertPolyface2DSketchCurvesRadioButton.UseVisualStyleBackColor = true;
            // 
            // insertPolyface2DNothingRadioButton
            // 
            resources.ApplyResources(this.insertPolyface2DNothingRadioButton, "insertPolyface2DNothingRadioButton");
            this.insertPolyface2DNothingRadioButton.Name = "insertPolyface2DNothingRadioButton";
            this.insertPolyface2DNothingRadioButton.TabStop = true;
            this.insertPolyface2DNothingRadioButton.UseVisualStyleBackColor = true;
            // 
            // allowCPConversion
            // 
            resources.ApplyResources(this.allowCPConversion, "allowCPConversion");
            this.allowCPConversion.Name = "allowCPConversion";
            this.allowCPConversion.UseVisualStyleBackColor = true;
            // 
            // associateDimensionsCheckBox
            // 
            resources.ApplyResources(this.associateDimensionsCheckBox, "associateDimensionsCheckBox");
            this.associateDimensionsCheckBox.Name = "associateDimensionsCheckBox";
            this.associateDimensionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.insertHatchAsExplodeRadioButton);
            this.groupBox3.Controls.Add(this.insertHatchAsNothingRadioButton);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // insertHatchAsExplodeRadioButton
            // 
            resources.ApplyResources(this.insertHatchAsExplodeRadioButton, "insertHatchAsExplodeRadioButton");
            this.insertHatchAsExplodeRadioButton.Name = "insertHatchAsExplodeRadioButton";
            this.insertHatchAsExplodeRadioButton.TabStop = true;
            this.insertHatchAsExplodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // insertHatchAsNothingRadioButton
            // 
            resources.ApplyResources(this.insertHatchAsNothingRadioButton, "insertHatchAsNothingRadioButton");
            this.insertHatchAsNothingRadioButton.Name = "insertHatchAsNothingRadioButton";
            this.insertHatchAsNothingRadioButton.TabStop = true;
            this.insertHatchAsNothingRadioButton.UseVisualStyleBackColor = true;
            // 
            // includeDrawingFormatCheckBox
            // 
            resources.ApplyResources(this.includeDrawingFormatCheckBox, "includeDrawingFormatCheckBox");
            this.includeDrawingFormatCheckBox.Name = "includeDrawingFormatCheckBox";
            this.includeDrawingFormatCheckBox.UseVisualStyleBackColor = true;
            // 
            // scaleOutputCheckBox
            // 
            resources.ApplyResources(this.scaleOutputCheckBox, "scaleOutputCheckBox");
            this.scaleOutputCheckBox.Name = "scaleOutputCheckBox";
            this.scaleOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // centerImportedModel
            // 
            resources.ApplyResources(this.centerImportedModel, "centerImportedModel");
            this.centerImportedModel.Name = "centerImportedModel";
            this.centerImportedModel.UseVisualStyleBackColor = true;
            // 
            // assocDimOnImportCheckBox
            // 
            resources.ApplyResources(this.assocDimOnImportCheckBox, "assocDimOnImportCheckBox");
            this.assocDimOnImportCheckBox.Name = "assocDimOnImportCheckBox";
            this.assocDimOnImportCheckBox.UseVisualStyleBackColor = true;
            // 
            // substituteFontLabel
            // 
            resources.ApplyResources(this.substituteFontLabel, "substituteFontLabel");
            this.substituteFontLabel.Name = "substituteFontLabel";
            // 
            // substituteFontComboBox
            // 
            this.substituteFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.substituteFontComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.substituteFontComboBox, "substituteFontComboBox");
            this.substituteFontComboBox.Name = "substituteFontComboBox";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.exportAsHLCurvesRadioButton);
            this.groupBox4.Controls.Add(this.exportAsSolidsRadioButton);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // exportAsHLCurvesRadioButton
            // 
            resources.ApplyResources(this.exportAsHLCurvesRadioButton, "exportAsHLCurvesRadioButton");
            this.exportAsHLCurvesRadioButton.Name = "exportAsHLCurvesRadioButton";
            this.exportAsHLCurvesRadioButton.TabStop = true;
            this.exportAsHLCurvesRadioButton.UseVisualStyleBackColor = true;
            // 
            // exportAsSolidsRadioButton
            // 
            resources.ApplyResources(this.exportAsSolidsRadioButton, "exportAsSolidsRadioButton");
            this.exportAsSolidsRadioButton.Name = "exportAsSolidsRadioButton";
            this.exportAsSolidsRadioButton.TabStop = true;
            this.exportAsSolidsRadioButton.UseVisualStyleBackColor = true;
            // 
            // AutoCadFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.substituteFontLabel);
            this.Controls.Add(this.substituteFontComboBox);
            this.Controls.Add(this.assocDimOnImportCheckBox);
            this.Controls.Add(this.centerImportedModel);
            this.Controls.Add(this.scaleOutputCheckBox);
            this.Controls.Add(this.includeDrawingFormatCheckBox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.associateDimensionsCheckBox);
            this.Controls.Add(this.allowCPConversion);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.saveAsBlackAndWhite);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.dwgExportBox);
            this.Controls.Add(this.dwgImportBox);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.dwgPanel);
            this.Name = "AutoCadFileOptionsControl";
            this.Load += new System.EventHandler(this.AutoCadFileOptionsControl_Load);
            this.Controls.SetChildIndex(this.dwgPanel, 0);
            this.Controls.SetChildIndex(this.exportPanel, 0);
            this.Controls.SetChildIndex(this.dwgImportBox, 0);
            this.Controls.SetChildIndex(this.dwgExportBox, 0);
            this.Controls.SetChildIndex(this.versionComboBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.saveAsBlackAndWhite, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.allowCPConversion, 0);
            this.Controls.SetChildIndex(this.associateDimensionsCheckBox, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.includeDrawingFormatCheckBox, 0);
            this.Controls.SetChildIndex(this.scaleOutputCheckBox, 0);
            this.Controls.SetChildIndex(this.centerImportedModel, 0);
            this.Controls.SetChildIndex(this.assocDimOnImportCheckBox, 0);
            this.Controls.SetChildIndex(this.substituteFontComboBox, 0);
            this.Controls.SetChildIndex(this.substituteFontLabel, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.dwgExportBox.ResumeLayout(false);
            this.dwgExportBox.PerformLayout();
            this.dwgImportBox.ResumeLayout(false);
            this.dwgImportBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private IContainer components;
        private GroupBox dwgExportBox;
        private SCRadioButton exportRealDWGRadioButton;
        private SCRadioButton exportOpenDWGRadioButton;
        private GroupBox dwgImportBox;
        private SCRadioButton importRealDWGRadioButton;
        private SCRadioButton importOpenDWGRadioButton;
        private PanelEx dwgPanel;
        private Label label1;
        private ComboBox versionComboBox;
        private SCCheckBox saveAsBlackAndWhite;
        private PanelEx exportPanel;
        private PanelEx panelEx1;
        /// <summary>
        /// Holds the four 3D polyface radios.
        /// </summary>
        private GroupBox groupBox1;
        private SCRadioButton insertPolyface3DSolidModelRadioButton;
        private SCRadioButton insertPolyface3DLightweightRadioButton;
        private SCRadioButton insertPolyface3DWireframeRadioButton;
        private SCRadioButton insertPolyface3DNothingRadioButton;
        /// <summary>
        /// Holds the two 2D polyface radios.
        /// </summary>
        private GroupBox groupBox2;
        private SCRadioButton insertPolyface2DSketchCurvesRadioButton;
        private SCRadioButton insertPolyface2DNothingRadioButton;
        private SCCheckBox allowCPConversion;
        private SCCheckBox associateDimensionsCheckBox;
        /// <summary>
        /// Holds the two hatch radios; the whole group is disabled unless import uses OpenDWG.
        /// </summary>
        private GroupBox groupBox3;
        private SCRadioButton insertHatchAsExplodeRadioButton;
        private SCRadioButton insertHatchAsNothingRadioButton;
        private SCCheckBox includeDrawingFormatCheckBox;
        private SCCheckBox scaleOutputCheckBox;
        private SCCheckBox centerImportedModel;
        private SCCheckBox assocDimOnImportCheckBox;
        private Label substituteFontLabel;
        private ComboBox substituteFontComboBox;
        /// <summary>
        /// Holds the solids and HL-curves export radios.
        /// </summary>
        private GroupBox groupBox4;
        private SCRadioButton exportAsHLCurvesRadioButton;
        private SCRadioButton exportAsSolidsRadioButton;
    }
}
