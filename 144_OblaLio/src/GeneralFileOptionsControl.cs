/*
 * Options page for file import, export and load settings, laid out by InitializeComponent. A
 * CheckedChanged handler on five checkboxes recomputes which dependent controls are enabled, so a
 * child control is enabled only while its parent checkbox is checked. One of those handlers also
 * reaches across the parent form to the JT options panel and clears its polylines option. The page
 * also gives NumericTextBox controls their units and error display through INumericTextBoxInfo.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Controls;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class GeneralFileOptionsControl : BaseFileOptionsPanel, INumericTextBoxInfo
    {
        /// <summary>
        /// Used only to look up the JT options panel when the free curves and points checkbox
        /// changes.
        /// </summary>
        private ApplicationOptionsForm parentForm;
        private System.ComponentModel.IContainer components;
        private SCCheckBox checkBoxUseDefaultColorScheme;
        private SCCheckBox checkBoxCreateExternalAssembly;
        private SCCheckBox checkBoxFastImport;
        private SCCheckBox checkBoxSaveAfterImport;
        private SCCheckBox improveImportedDataCheckBox;
        private SCCheckBox importHiddenComponentCheckBox;
        private SCCheckBox exportHiddenComponentCheckBox;
        private SCCheckBox loadModelInBackgroundCheckBox;
        private SCCheckBox useLightweightAssembliesForImportCheckBox;
        private SCCheckBox importFreeCurvesAndPointsCheckBox;
        private SCCheckBox improveDataOnExportCheckBox;
        private SCCheckBox cleanAndSimplifyGeometryCheckBox;
        private SCCheckBox bodyHealingLevelCheckBox;
        private SCCheckBox stitchNearbySurfacesTogetherCheckBox;
        private System.Windows.Forms.Label toleranceLabel;
        /// <summary>
        /// Created inside components, so disposing components disposes it as well; numeric text
        /// boxes get it through INumericTextBoxInfo.ErrorProvider.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Enabled only while both the improve imported data and the stitch checkboxes are checked.
        /// </summary>
        private LengthNumericTextBox stitchToleranceTextBox;
        private DevComponents.DotNetBar.PanelEx importOptionsPanel;
        private DevComponents.DotNetBar.PanelEx exportOptionsPanel;
        private SCCheckBox findCoincidentSurfacesCheckBox;
        private SCRadioButton importAssemblyStructureOnlyRadioButton;
        private SCRadioButton importAsLightWeightAssembliesRadioButton;
        private SCRadioButton importHeavyWtLoadLightWtRadioButton;
        private SCCheckBox useLightweightAssembliesForScdocCheckBox;
        private SCCheckBox importObjectNamesCheckBox;
        private SCCheckBox exportObjectNamesCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private SCCheckBox importPlanesCheckBox;
        private SCCheckBox importPointsCheckBox;
        private SCCheckBox importCoordinateSystemsCheckBox;
        private SCCheckBox importAxesCheckBox;
        private SCCheckBox useMultiThreadingCheckBox;
        private System.Windows.Forms.Label drawingImageExportQualityLabel;
        private DevComponents.DotNetBar.PanelEx loadOptionsPanel;
        /// <summary>
        /// Limited to 50–2400 in steps of 50, starting at 50.
        /// </summary>
        private System.Windows.Forms.NumericUpDown drawingImageExportDpiIntegerInput;
        private SCCheckBox splitPeriodicFacesCheckBox;
        private System.Windows.Forms.CheckBox SkipReadOnlyCheckBox;
        private System.Windows.Forms.CheckBox UseSpecialFoldersCheckbox;

        /// <summary>
        /// The general file options page of the options form; the form gives it the JT page it
        /// keeps in step with.
        /// </summary>
        public GeneralFileOptionsControl(ApplicationOptionsForm parentForm)
        {
            // Set before InitializeComponent wires the handlers that read this field, so it is
            // already assigned if one of them runs.
            this.parentForm = parentForm;
            InitializeComponent();
        }

        /// <summary>
        /// Called when the control is loaded.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The SCDOC to RSDOC text swap happens only under this license flag.
            if (License.Instance.IsTorbeFen)
            {
                ReplaceControlText("SCDOC", "RSDOC", null);
            }

            UpdateControlsTextForOEM(null);

            DisableControlsIfNecessary();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.VisibleChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Units are refreshed each time the page becomes visible, so a units change made while
            // the page was hidden shows up when it is shown again.
            if (this.Visible)
                RefreshUnits();
        }

        #region INumericTextBoxInfo Members

        /// <summary>
        /// Gets a value indicating whether auto validate controls are used
        /// </summary>
        public override bool AutoValidateControls
        {
            // Fixed at true for this page.
            get { return true; }
        }

        /// NumericTextBox will call this to figure out what the current units are
        IUnits INumericTextBoxInfo.Units
        {
            // Built from Units.Default on every call, so each numeric text box sees the current
            // default units.
            get { return Units.Default.CreateLocalCopy(); }
        }

        /// NumericTextBox will call this to show errors to the user
        ErrorProvider INumericTextBoxInfo.ErrorProvider
        {
            get { return this.errorProvider1; }
        }
        #endregion

        /// <summary>
        /// Recomputes the enabled state of the improve-data subtree from the current check states.
        /// </summary>
        void EnableCleanSimplifyStitchCheckboxes()
        {
            bool cleanSimplifyEnabled = this.improveImportedDataCheckBox.Checked;
            this.cleanAndSimplifyGeometryCheckBox.Enabled = cleanSimplifyEnabled;
            this.stitchNearbySurfacesTogetherCheckBox.Enabled = cleanSimplifyEnabled;
            // For example, improve checked and stitch unchecked enables the clean and stitch
            // checkboxes but disables tolerance and coincident surfaces. With improve unchecked,
            // all of them are disabled even if stitch stays checked.
            bool stitchEnabled = cleanSimplifyEnabled && this.stitchNearbySurfacesTogetherCheckBox.Checked;
            this.stitchToleranceTextBox.Enabled = stitchEnabled;
            this.findCoincidentSurfacesCheckBox.Enabled = stitchEnabled;
            // Body healing also depends on improve imported data, so it is recomputed here too.
            EnableBodyLevelCheckboxes();
        }

        void EnableBodyLevelCheckboxes()
        {
            if (improveImportedDataCheckBox != null)
            {
                this.bodyHealingLevelCheckBox.Enabled = this.improveImportedDataCheckBox.Checked;
                // Visibility depends only on the modeler, not on any check state.
                this.bodyHealingLevelCheckBox.Visible = DefaultModeler.IsParasolid;
            }
        }

        void EnableLightweightCheckboxes()
        {
            // The three lightweight import radio buttons are enabled or disabled together.
            bool useLightweight = this.useLightweightAssembliesForImportCheckBox.Checked;
            this.importHeavyWtLoadLightWtRadioButton.Enabled = useLightweight;
            this.importAsLightWeightAssembliesRadioButton.Enabled = useLightweight;
            this.importAssemblyStructureOnlyRadioButton.Enabled = useLightweight;
        }

        private void loadModelInBackgroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Outside this runtime the SCDOC lightweight option is forced off and cannot be
            // re-enabled from here.
            if (!RuntimeHelper.IsAcisOblaLio)
            {
                this.useLightweightAssembliesForScdocCheckBox.Checked = false;
                this.useLightweightAssembliesForScdocCheckBox.Enabled = false;
            }
            else
            {
                // Only Enabled follows the background load checkbox here; a checked SCDOC option
                // stays checked while disabled.
                this.useLightweightAssembliesForScdocCheckBox.Enabled = loadModelInBackgroundCheckBox.Checked;
            }
        }

        private void useLightweightAssembliesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableLightweightCheckboxes();
        }

        private void improveImportedDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableCleanSimplifyStitchCheckboxes();
        }

        private void stitchNearbySurfacesTogetherCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableCleanSimplifyStitchCheckboxes();
        }

        private void importFreeCurvesAndPointsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var jtOptionsControls = this.parentForm.GetPanel<JTFileOptionsControl>();
            // If the form has no JT panel, there is nothing to keep in step.
            if (jtOptionsControls == null)
                return;
            jtOptionsControls.ImportPolylinesCheckBoxEnabled = this.importFreeCurvesAndPointsCheckBox.Checked;
            // Unchecking free curves and points disables the JT polylines option, then clears both
            // its checkbox and the stored setting, because Enabled is false at this point.
            // Checking free curves again only re-enables the option; it does not restore the
            // earlier check.
            if (!jtOptionsControls.ImportPolylinesCheckBoxEnabled)
            {
                jtOptionsControls.ImportPolylinesCheckBoxChecked = jtOptionsControls.ImportPolylinesCheckBoxEnabled;
                UserSettings.Default.FileSettings.JT.ImportPolylines = jtOptionsControls.ImportPolylinesCheckBoxEnabled;
            }
        }

        /// <summary>
        /// Disposes of any resources or objects being used by the control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                // components owns errorProvider1, so this releases it.
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds every child control and applies its resources by name, then wires CheckedChanged
        /// on the improve data, stitch, background load, lightweight import and free curves
        /// checkboxes. Enabled states are therefore updated only when a Checked value actually
        /// changes after this wiring. Layout is suspended while controls are added and re-indexed,
        /// then resumed once at the end.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(GeneralFileOptionsControl));
            this.checkBoxUseDefaultColorScheme = new SCCheckBox();
            this.checkBoxCreateExternalAssembly = new SCCheckBox();
            this.checkBoxFastImport = new SCCheckBox();
            this.checkBoxSaveAfterImport = new SCCheckBox();
            this.improveImportedDataCheckBox = new SCCheckBox();
            this.importHiddenComponentCheckBox = new SCCheckBox();
            this.exportHiddenComponentCheckBox = new SCCheckBox();
            this.loadModelInBackgroundCheckBox = new SCCheckBox();
            this.useLightweightAssembliesForImportCheckBox = new SCCheckBox();
            this.importFreeCurvesAndPointsCheckBox = new SCCheckBox();
            this.improveDataOnExportCheckBox = new SCCheckBox();
            this.cleanAndSimplifyGeometryCheckBox = new SCCheckBox();
            this.bodyHealingLevelCheckBox = new SCCheckBox();
            this.stitchNearbySurfacesTogetherCheckBox = new SCCheckBox();
            this.toleranceLabel = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.stitchToleranceTextBox = new LengthNumericTextBox();
            this.importOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.exportOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.findCoincidentSurfacesCheckBox = new SCCheckBox();
            this.importAsLightWeightAssembliesRadioButton = new SCRadioButton();
            this.importAssemblyStructureOnlyRadioButton = new SCRadioButton();
            this.importHeavyWtLoadLightWtRadioButton = new SCRadioButton();
            this.useLightweightAssembliesForScdocCheckBox = new SCCheckBox();
            this.importObjectNamesCheckBox = new SCCheckBox();
            this.exportObjectNamesCheckBox = new SCCheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.importPlanesCheckBox = new SCCheckBox();
            this.importPointsCheckBox = new SCCheckBox();
            this.importCoordinateSystemsCheckBox = new SCCheckBox();
            this.importAxesCheckBox = new SCCheckBox();
            this.useMultiThreadingCheckBox = new SCCheckBox();
            this.drawingImageExportQualityLabel = new System.Windows.Forms.Label();
            this.loadOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.drawingImageExportDpiIntegerInput = new System.Windows.Forms.NumericUpDown();
            this.splitPeriodicFacesCheckBox = new SCCheckBox();
            this.SkipReadOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.UseSpecialFoldersCheckbox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawingImageExportDpiIntegerInput)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxUseDefaultColorScheme
            // 
            resources.ApplyResources(this.checkBoxUseDefaultColorScheme, "checkBoxUseDefaultColorScheme");
            this.checkBoxUseDefaultColorScheme.Name = "checkBoxUseDefaultColorScheme";
            this.checkBoxUseDefaultColorScheme.UseVisualStyleBackColor = true;
            // 
            // checkBoxCreateExternalAssembly
            // 
            resources.ApplyResources(this.checkBoxCreateExternalAssembly, "checkBoxCreateExternalAssembly");
            this.checkBoxCreateExternalAssembly.Name = "checkBoxCreateExternalAssembly";
            this.checkBoxCreateExternalAssembly.UseVisualStyleBackColor = true;
            // 
            // checkBoxFastImport
            // 
            resources.ApplyResources(this.checkBoxFastImport, "checkBoxFastImport");
            this.checkBoxFastImport.Name = "checkBoxFastImport";
            this.checkBoxFastImport.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveAfterImport
            // 
            resources.ApplyResources(this.checkBoxSaveAfterImport, "checkBoxSaveAfterImport");
            this.checkBoxSaveAfterImport.Name = "checkBoxSaveAfterImport";
            this.checkBoxSaveAfterImport.UseVisualStyleBackColor = true;
            // 
            // improveImportedDataCheckBox
            // 
            resources.ApplyResources(this.improveImportedDataCheckBox, "improveImportedDataCheckBox");
            this.improveImportedDataCheckBox.Name = "improveImportedDataCheckBox";
            this.improveImportedDataCheckBox.UseVisualStyleBackColor = true;
            this.improveImportedDataCheckBox.CheckedChanged += new System.EventHandler(this.improveImportedDataCheckBox_CheckedChanged);
            // 
            // importHiddenComponentCheckBox
            // 
            resources.ApplyResources(this.importHiddenComponentCheckBox, "importHiddenComponentCheckBox");
            this.importHiddenComponentCheckBox.Name = "importHiddenComponentCheckBox";
            this.importHiddenComponentCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportHiddenComponentCheckBox
            // 
            resources.ApplyResources(this.exportHiddenComponentCheckBox, "exportHiddenComponentCheckBox");
            this.exportHiddenComponentCheckBox.Name = "exportHiddenComponentCheckBox";
            this.exportHiddenComponentCheckBox.UseVisualStyleBackColor = true;
            // 
            // loadModelInBackgroundCheckBox
            // 
            resources.ApplyResources(this.loadModelInBackgroundCheckBox, "loadModelInBackgroundCheckBox");
            this.loadModelInBackgroundCheckBox.Name = "loadModelInBackgroundCheckBox";
            this.loadModelInBackgroundCheckBox.UseVisualStyleBackColor = true;
            this.loadModelInBackgroundCheckBox.CheckedChanged += new System.EventHandler(this.loadModelInBackgroundCheckBox_CheckedChanged);
            // 
            // useLightweightAssembliesForImportCheckBox
            // 
            resources.ApplyResources(this.useLightweightAssembliesForImportCheckBox, "useLightweightAssembliesForImportCheckBox");
            this.useLightweightAssembliesForImportCheckBox.Name = "useLightweightAssembliesForImportCheckBox";
            this.useLightweightAssembliesForImportCheckBox.UseVisualStyleBackColor = true;
            this.useLightweightAssembliesForImportCheckBox.CheckedChanged += new System.EventHandler(this.useLightweightAssembliesCheckBox_CheckedChanged);
            // 
            // importFreeCurvesAndPointsCheckBox
            // 
            resources.ApplyResources(this.importFreeCurvesAndPointsCheckBox, "importFreeCurvesAndPointsCheckBox");
            this.importFreeCurvesAndPointsCheckBox.Name = "importFreeCurvesAndPointsCheckBox";
            this.importFreeCurvesAndPointsCheckBox.UseVisualStyleBackColor = true;
            this.importFreeCurvesAndPointsCheckBox.CheckedChanged += new System.EventHandler(this.importFreeCurvesAndPointsCheckBox_CheckedChanged);
            //
            // improveDataOnExportCheckBox
            //
            resources.ApplyResources(this.improveDataOnExportCheckBox, "improveDataOnExportCheckBox");
            this.improveDataOnExportCheckBox.Name = "improveDataOnExportCheckBox";
            this.improveDataOnExportCheckBox.UseVisualStyleBackColor = true;
            // 
            // cleanAndSimplifyGeometryCheckBox
            // 
            resources.ApplyResources(this.cleanAndSimplifyGeometryCheckBox, "cleanAndSimplifyGeometryCheckBox");
            this.cleanAndSimplifyGeometryCheckBox.Name = "cleanAndSimplifyGeometryCheckBox";
            this.cleanAndSimplifyGeometryCheckBox.UseVisualStyleBackColor = true;
            // 
            // bodyHealingLevelCheckBox
            // 
            resources.ApplyResources(this.bodyHealingLevelCheckBox, "bodyHealingLevelCheckBox");
            this.bodyHealingLevelCheckBox.Name = "bodyHealingLevelCheckBox";
            this.bodyHealingLevelCheckBox.UseVisualStyleBackColor = true;
            // 
            // stitchNearbySurfacesTogetherCheckBox
            // 
            resources.ApplyResources(this.stitchNearbySurfacesTogetherCheckBox, "stitchNearbySurfacesTogetherCheckBox");
            this.stitchNearbySurfacesTogetherCheckBox.Name = "stitchNearbySurfacesTogetherCheckBox";
            this.stitchNearbySurfacesTogetherCheckBox.UseVisualStyleBackColor = true;
            this.stitchNearbySurfacesTogetherCheckBox.CheckedChanged += new System.EventHandler(this.stitchNearbySurfacesTogetherCheckBox_CheckedChanged);
            // 
            // toleranceLabel
            // 
            resources.ApplyResources(this.toleranceLabel, "toleranceLabel");
            this.toleranceLabel.Name = "toleranceLabel";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // stitchToleranceTextBox
            // 
            resources.ApplyResources(this.stitchToleranceTextBox, "stitchToleranceTextBox");
            this.stitchToleranceTextBox.Name = "stitchToleranceTextBox";
            this.stitchToleranceTextBox.ValidationTest = LengthNumericTextBox.ValidationTests.None;
            // 
            // importOptionsPanel
            // 
            resources.ApplyResources(this.importOptionsPanel, "importOptionsPanel");
            this.importOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.importOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.importOptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.importOptionsPanel.Name = "importOptionsPanel";
            this.importOptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.importOptionsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.importOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.importOptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.importOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.importOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.importOptionsPanel.Style.GradientAngle = 90;
            // 
            // exportOptionsPanel
            // 
            resources.ApplyResources(this.exportOptionsPanel, "exportOptionsPanel");
            this.exportOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportOptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportOptionsPanel.Name = "exportOptionsPanel";
            this.exportOptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exportOptionsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.exportOptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportOptionsPanel.Style.GradientAngle = 90;
            //
            // findCoincidentSurfacesCheckBox
            //
            resources.ApplyResources(this.findCoincidentSurfacesCheckBox, "findCoincidentSurfacesCheckBox");
            this.findCoincidentSurfacesCheckBox.Name = "findCoincidentSurfacesCheckBox";
            this.findCoincidentSurfacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // importAsLightWeightAssembliesRadioButton
            // 
            resources.ApplyResources(this.importAsLightWeightAssembliesRadioButton, "importAsLightWeightAssembliesRadioButton");
            this.importAsLightWeightAssembliesRadioButton.Name = "importAsLightWeightAssembliesRadioButton";
            this.importAsLightWeightAssembliesRadioButton.TabStop = true;
            this.importAsLightWeightAssembliesRadioButton.UseVisualStyleBackColor = true;
            // 
            // importAssemblyStructureOnlyRadioButton
            // 
            resources.ApplyResources(this.importAssemblyStructureOnlyRadioButton, "importAssemblyStructureOnlyRadioButton");
            this.importAssemblyStructureOnlyRadioButton.Name = "importAssemblyStructureOnlyRadioButton";
            this.importAssemblyStructureOnlyRadioButton.TabStop = true;
            this.importAssemblyStructureOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // importHeavyWtLoadLightWtRadioButton
            // 
            resources.ApplyResources(this.importHeavyWtLoadLightWtRadioButton, "importHeavyWtLoadLightWtRadioButton");
            this.importHeavyWtLoadLightWtRadioButton.Name = "importHeavyWtLoadLightWtRadioButton";
            this.importHeavyWtLoadLightWtRadioButton.TabStop = true;
            this.importHeavyWtLoadLightWtRadioButton.UseVisualStyleBackColor = true;
            //
            // useLightweightAssembliesForScdocCheckBox
            //
            resources.ApplyResources(this.useLightweightAssembliesForScdocCheckBox, "useLightweightAssembliesForScdocCheckBox");
            this.useLightweightAssembliesForScdocCheckBox.Name = "useLightweightAssembliesForScdocCheckBox";
            this.useLightweightAssembliesForScdocCheckBox.UseVisualStyleBackColor = true;
            // 
            // importObjectNamesCheckBox
            // 
            resources.ApplyResources(this.importObjectNamesCheckBox, "importObjectNamesCheckBox");
            this.importObjectNamesCheckBox.Name = "importObjectNamesCheckBox";
            this.importObjectNamesCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportObjectNamesCheckBox
            // 
            resources.ApplyResources(this.exportObjectNamesCheckBox, "exportObjectNamesCheckBox");
            this.exportObjectNamesCheckBox.Name = "exportObjectNamesCheckBox";
            this.exportObjectNamesCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.importPlanesCheckBox);
            this.groupBox1.Controls.Add(this.importPointsCheckBox);
            this.groupBox1.Controls.Add(this.importObjectNamesCheckBox);
            this.groupBox1.Controls.Add(this.importCoordinateSystemsCheckBox);
            this.groupBox1.Controls.Add(this.importAxesCheckBox);
            this.groupBox1.Controls.Add(this.importFreeCurvesAndPointsCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // importPlanesCheckBox
            // 
            resources.ApplyResources(this.importPlanesCheckBox, "importPlanesCheckBox");
            this.importPlanesCheckBox.Name = "importPlanesCheckBox";
            this.importPlanesCheckBox.UseVisualStyleBackColor = true;
            // 
            // importPointsCheckBox
            // 
            resources.ApplyResources(this.importPointsCheckBox, "importPointsCheckBox");
            this.importPointsCheckBox.Name = "importPointsCheckBox";
            this.importPointsCheckBox.UseVisualStyleBackColor = true;
            // 
            // importCoordinateSystemsCheckBox
            // 
            resources.ApplyResources(this.importCoordinateSystemsCheckBox, "importCoordinateSystemsCheckBox");
            this.importCoordinateSystemsCheckBox.Name = "importCoordinateSystemsCheckBox";
            this.importCoordinateSystemsCheckBox.UseVisualStyleBackColor = true;
            // 
            // importAxesCheckBox
            // 
            resources.ApplyResources(this.importAxesCheckBox, "importAxesCheckBox");
            this.importAxesCheckBox.Name = "importAxesCheckBox";
            this.importAxesCheckBox.UseVisualStyleBackColor = true;
            // 
            // useMultiThreadingCheckBox
            // 
            resources.ApplyResources(this.useMultiThreadingCheckBox, "useMultiThreadingCheckBox");
            this.useMultiThreadingCheckBox.Name = "useMultiThreadingCheckBox";
            this.useMultiThreadingCheckBox.UseVisualStyleBackColor = true;
            // 
            // drawingImageExportQualityLabel
            // 
            resources.ApplyResources(this.drawingImageExportQualityLabel, "drawingImageExportQualityLabel");
            this.drawingImageExportQualityLabel.Name = "drawingImageExportQualityLabel";
            // 
            // loadOptionsPanel
            // 
            resources.ApplyResources(this.loadOptionsPanel, "loadOptionsPanel");
            this.loadOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.loadOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.loadOptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.loadOptionsPanel.Name = "loadOptionsPanel";
            this.loadOptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.loadOptionsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.loadOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.loadOptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.loadOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.loadOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.loadOptionsPanel.Style.GradientAngle = 90;
            // 
            // drawingImageExportDpiIntegerInput
            // 
            this.drawingImageExportDpiIntegerInput.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            resources.ApplyResources(this.drawingImageExportDpiIntegerInput, "drawingImageExportDpiIntegerInput");
            this.drawingImageExportDpiIntegerInput.Maximum = new decimal(new int[] {
            2400,
            0,
            0,
            0});
            this.drawingImageExportDpiIntegerInput.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.drawingImageExportDpiIntegerInput.Name = "drawingImageExportDpiIntegerInput";
            this.drawingImageExportDpiIntegerInput.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // splitPeriodicFacesCheckBox
            // 
            resources.ApplyResources(this.splitPeriodicFacesCheckBox, "splitPeriodicFacesCheckBox");
            this.splitPeriodicFacesCheckBox.HelpTooltip = Resources.String1;
            this.splitPeriodicFacesCheckBox.Name = "splitPeriodicFacesCheckBox";
            this.splitPeriodicFacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // SkipReadOnlyCheckBox
            // 
            resources.ApplyResources(this.SkipReadOnlyCheckBox, "SkipReadOnlyCheckBox");
            this.SkipReadOnlyCheckBox.Name = "SkipReadOnlyCheckBox";
            this.SkipReadOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseSpecialFoldersCheckbox
            // 
            resources.ApplyResources(this.UseSpecialFoldersCheckbox, "UseSpecialFoldersCheckbox");
            this.UseSpecialFoldersCheckbox.Name = "UseSpecialFoldersCheckbox";
            this.UseSpecialFoldersCheckbox.UseVisualStyleBackColor = true;
            // 
            // GeneralFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UseSpecialFoldersCheckbox);
            this.Controls.Add(this.SkipReadOnlyCheckBox);
            this.Controls.Add(this.splitPeriodicFacesCheckBox);
            this.Controls.Add(this.drawingImageExportDpiIntegerInput);
            this.Controls.Add(this.loadModelInBackgroundCheckBox);
            this.Controls.Add(this.drawingImageExportQualityLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.useLightweightAssembliesForScdocCheckBox);
            this.Controls.Add(this.exportObjectNamesCheckBox);
            this.Controls.Add(this.importHeavyWtLoadLightWtRadioButton);
            this.Controls.Add(this.findCoincidentSurfacesCheckBox);
            this.Controls.Add(this.importAssemblyStructureOnlyRadioButton);
            this.Controls.Add(this.exportOptionsPanel);
            this.Controls.Add(this.loadOptionsPanel);
            this.Controls.Add(this.importOptionsPanel);
            this.Controls.Add(this.useMultiThreadingCheckBox);
            this.Controls.Add(this.importAsLightWeightAssembliesRadioButton);
            this.Controls.Add(this.stitchToleranceTextBox);
            this.Controls.Add(this.stitchNearbySurfacesTogetherCheckBox);
            this.Controls.Add(this.toleranceLabel);
            this.Controls.Add(this.cleanAndSimplifyGeometryCheckBox);
            this.Controls.Add(this.bodyHealingLevelCheckBox);
            this.Controls.Add(this.improveDataOnExportCheckBox);
            this.Controls.Add(this.useLightweightAssembliesForImportCheckBox);
            this.Controls.Add(this.exportHiddenComponentCheckBox);
            this.Controls.Add(this.importHiddenComponentCheckBox);
            this.Controls.Add(this.improveImportedDataCheckBox);
            this.Controls.Add(this.checkBoxFastImport);
            this.Controls.Add(this.checkBoxCreateExternalAssembly);
            this.Controls.Add(this.checkBoxSaveAfterImport);
            this.Controls.Add(this.checkBoxUseDefaultColorScheme);
            this.Name = "GeneralFileOptionsControl";
            this.Controls.SetChildIndex(this.checkBoxUseDefaultColorScheme, 0);
            this.Controls.SetChildIndex(this.checkBoxSaveAfterImport, 0);
            this.Controls.SetChildIndex(this.checkBoxCreateExternalAssembly, 0);
            this.Controls.SetChildIndex(this.checkBoxFastImport, 0);
            this.Controls.SetChildIndex(this.improveImportedDataCheckBox, 0);
            this.Controls.SetChildIndex(this.importHiddenComponentCheckBox, 0);
            this.Controls.SetChildIndex(this.exportHiddenComponentCheckBox, 0);
            this.Controls.SetChildIndex(this.useLightweightAssembliesForImportCheckBox, 0);
            this.Controls.SetChildIndex(this.improveDataOnExportCheckBox, 0);
            this.Controls.SetChildIndex(this.cleanAndSimplifyGeometryCheckBox, 0);
            this.Controls.SetChildIndex(this.bodyHealingLevelCheckBox, 0);
            this.Controls.SetChildIndex(this.toleranceLabel, 0);
            this.Controls.SetChildIndex(this.stitchNearbySurfacesTogetherCheckBox, 0);
            this.Controls.SetChildIndex(this.stitchToleranceTextBox, 0);
            this.Controls.SetChildIndex(this.importAsLightWeightAssembliesRadioButton, 0);
            this.Controls.SetChildIndex(this.useMultiThreadingCheckBox, 0);
            this.Controls.SetChildIndex(this.importOptionsPanel, 0);
            this.Controls.SetChildIndex(this.loadOptionsPanel, 0);
            this.Controls.SetChildIndex(this.exportOptionsPanel, 0);
            this.Controls.SetChildIndex(this.importAssemblyStructureOnlyRadioButton, 0);
            this.Controls.SetChildIndex(this.findCoincidentSurfacesCheckBox, 0);
            this.Controls.SetChildIndex(this.importHeavyWtLoadLightWtRadioButton, 0);
            this.Controls.SetChildIndex(this.exportObjectNamesCheckBox, 0);
            this.Controls.SetChildIndex(this.useLightweightAssembliesForScdocCheckBox, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.drawingImageExportQualityLabel, 0);
            this.Controls.SetChildIndex(this.loadModelInBackgroundCheckBox, 0);
            this.Controls.SetChildIndex(this.drawingImageExportDpiIntegerInput, 0);
            this.Controls.SetChildIndex(this.splitPeriodicFacesCheckBox, 0);
            this.Controls.SetChildIndex(this.SkipReadOnlyCheckBox, 0);
            this.Controls.SetChildIndex(this.UseSpecialFoldersCheckbox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawingImageExportDpiIntegerInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
