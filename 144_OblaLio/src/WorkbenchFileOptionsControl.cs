/*
 * Builds an options panel for Workbench file import and export. Designer-created check boxes,
 * combo boxes and text boxes mirror fields of UserSettings.Default.FileSettings.WorkbenchSettings,
 * and SaveChanges writes them back through SaveToUserSettings. A TableLayoutPanel lists CAD
 * application names, one per row, each with a check-mark image in column 1 or column 2; the names
 * are a fixed set plus those returned by GetCADAppsConfiguredWithWelsaZaPlugin, sorted. The
 * constructor builds that table once, right after InitializeComponent. Toggling
 * readerPreferenceCheckBox then moves the marks of the configured applications between the two
 * columns, while the remaining names keep their mark in column 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using Size = System.Drawing.Size;
using OblaLio.TranslatorUtilities;
using System.Drawing.Printing;

namespace OblaLio
{
    /// <summary>
    /// The control you will use to customize the options panel.
    /// </summary>
    [ToolboxItem(false)]
    internal class WorkbenchFileOptionsControl : BaseFileOptionsPanel
    {
        /// <summary>
        /// Fixed application names that always get a row in the import type table. They are merged
        /// with the configured plug-in applications before sorting.
        /// </summary>
        const string PartMgrPlugInName = "Part Manager";
        const string DesignModelerPlugInName = "DesignModeler";
        const string CatiaV6PlugInName = "CATIA V6";
        const string CreoElementsPlugInName = "Creo Elements";
        const string Fusion360PlugInName = "Fusion 360";
        const string MelmedexMeshPlugInName = "Mesh";
        const string MelmedexMechPlugInName = "Mechanical";
        const string CFXMeshPlugInName = "CFX Mesh";
        const string DesignSpacePlugInName = "DesignSpace";
        const string EMagPlugInName = "ElectroMagnetics";
        const string SEWeldmentPlugInName = "Solid Edge Weldment";

        /// <summary>
        /// Container the designer creates for non-control components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private System.Windows.Forms.GroupBox basicGeomOptionsGroupBox;
        private OblaLio.Controls.SCCheckBox lineBodiesCheckBox;
        private OblaLio.Controls.SCCheckBox surfaceBodiesCheckBox;
        private OblaLio.Controls.SCCheckBox solidBodiesCheckBox;
        private OblaLio.Controls.SCCheckBox materialPropsCheckBox;
        private System.Windows.Forms.TextBox namedSelectionTextBox;
        private System.Windows.Forms.Label namedSelectionLabel;
        private OblaLio.Controls.SCCheckBox namedSelectionsCheckBox;
        private System.Windows.Forms.TextBox attribKeyTextBox;
        private System.Windows.Forms.Label attribKeyLabel;
        private OblaLio.Controls.SCCheckBox attributesCheckBox;
        private System.Windows.Forms.TextBox paramsKeyTextBox;
        private System.Windows.Forms.Label paramsKeyLabel;
        private System.Windows.Forms.GroupBox advancedGeomOpsGroupBox;
        private OblaLio.Controls.SCCheckBox workPointsCheckBox;
        private OblaLio.Controls.SCCheckBox importCoordSysCheckBox;
        private System.Windows.Forms.ComboBox mixedImportResolutionComboBox;
        private System.Windows.Forms.Label mixedImportResolutionLabel;
        private OblaLio.Controls.SCCheckBox useAssociativityCheckBox;
        private System.Windows.Forms.ComboBox analysisTypeComboBox;
        private System.Windows.Forms.Label analysisTypeLabel;
        private OblaLio.Controls.SCCheckBox decomposeDisjoingGeomCheckBox;
        private OblaLio.Controls.SCCheckBox smartCadUpdateCheckBox;
        private OblaLio.Controls.SCCheckBox importUsingInstancesCheckBox;
        private System.Windows.Forms.Label cSysKeylabel;
        private System.Windows.Forms.TextBox coordinateSystemsTextBox;
        private OblaLio.Controls.SCCheckBox readerPreferenceCheckBox;
        /// <summary>
        /// Row 0 holds the three header labels from the designer. Rows after it are added at run
        /// time, with the application name in column 0 and a check mark in column 1 or 2.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel importTypeTableLayoutPanel;
        private System.Windows.Forms.Label wbPluginReaderlabel;
        private System.Windows.Forms.Label scReaderLabel;
        private System.Windows.Forms.Label fileTypeLabel;
        private System.Windows.Forms.GroupBox exportOptionsGroupBox;
        private OblaLio.Controls.SCCheckBox mergeBeamsCheckBox;
        private System.Windows.Forms.ComboBox parametersComboBox;
        private System.Windows.Forms.Label parametersLabel;

        #region Constructor

        public WorkbenchFileOptionsControl()
        {
            // Must run first, because InitializeImportTypeTable reads importTypeTableLayoutPanel
            // and readerPreferenceCheckBox, which only exist after this call.
            InitializeComponent();
            // At this point the reader preference box still has its designer state, so the initial
            // mark columns follow that state.
            InitializeImportTypeTable();
        } // WorkbenchFileOptionsControl

        #endregion

        #region Events

        private void readerPreferenceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state has just flipped, so each configured application's mark is moved
            // to the opposite column.
            UpdateImportTypeTable();
        }

        private void namedSelectionsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The label and text box are usable only while the option is checked.
            namedSelectionLabel.Enabled = namedSelectionsCheckBox.Checked;
            namedSelectionTextBox.Enabled = namedSelectionsCheckBox.Checked;
        }

        private void attributesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            attribKeyTextBox.Enabled = attributesCheckBox.Checked;
            attribKeyLabel.Enabled = attributesCheckBox.Checked;
        }

        private void importCoordSysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            coordinateSystemsTextBox.Enabled = importCoordSysCheckBox.Checked;
            cSysKeylabel.Enabled = importCoordSysCheckBox.Checked;
        }

        private void parametersComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 disables the key fields, and any other index, including -1 when nothing is
            // selected, enables them. For example, selecting the second of the three items (index
            // 1) turns both the text box and its label on.
            paramsKeyTextBox.Enabled = (parametersComboBox.SelectedIndex == 0) ? false : true;
            paramsKeyLabel.Enabled = (parametersComboBox.SelectedIndex == 0) ? false : true;
        }

        #endregion

        #region Save / Restore

        public override bool SaveChanges()
        {
            // Settings are written before the base call, and the base result is returned
            // unchanged.
            SaveToUserSettings();
            return base.SaveChanges();
        }

        private void SaveToUserSettings()
        {
            UserSettings.Default.FileSettings.WorkbenchSettings.AlwaysUseSpatialReader = readerPreferenceCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.SolidBodies = solidBodiesCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.SurfaceBodies = surfaceBodiesCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.LineBodies = lineBodiesCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.Attributes = attributesCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.AttributeKey = attribKeyTextBox.Text;
            UserSettings.Default.FileSettings.WorkbenchSettings.NamedSelections = namedSelectionsCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.NamedSelectionsKey = namedSelectionTextBox.Text;
            // Combo boxes are stored by position rather than by text, so reordering their designer
            // items changes what a saved value means; -1 is stored when nothing is selected.
            UserSettings.Default.FileSettings.WorkbenchSettings.Parameters = parametersComboBox.SelectedIndex;
            UserSettings.Default.FileSettings.WorkbenchSettings.ParameterKey = paramsKeyTextBox.Text;
            UserSettings.Default.FileSettings.WorkbenchSettings.MaterialProperties = materialPropsCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.AnalysisType = analysisTypeComboBox.SelectedIndex;
            UserSettings.Default.FileSettings.WorkbenchSettings.UseAssociativity = useAssociativityCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.CoordinateSystems = importCoordSysCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.CoordinateSystemKey = coordinateSystemsTextBox.Text;
            UserSettings.Default.FileSettings.WorkbenchSettings.WorkPoints = workPointsCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.MergeBeams = mergeBeamsCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.ImportUsingInstances = importUsingInstancesCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.SmartCADUpdate = smartCadUpdateCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.DecomposeDisjoingGeometry = decomposeDisjoingGeomCheckBox.Checked;
            UserSettings.Default.FileSettings.WorkbenchSettings.MixedImportResolution = mixedImportResolutionComboBox.SelectedIndex;
        }

        /// <summary>
        /// Assigning a SelectedIndex outside -1 to Count-1 throws. The stored values must therefore
        /// fit the designer item counts: three for parameters, two for analysis type and eight for
        /// mixed import resolution.
        /// </summary>
        private void SetFromUserSettings()
        {
            readerPreferenceCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.AlwaysUseSpatialReader;
            solidBodiesCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.SolidBodies;
            surfaceBodiesCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.SurfaceBodies;
            lineBodiesCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.LineBodies;
            parametersComboBox.SelectedIndex = UserSettings.Default.FileSettings.WorkbenchSettings.Parameters;
            paramsKeyTextBox.Text = UserSettings.Default.FileSettings.WorkbenchSettings.ParameterKey;
            attributesCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.Attributes;
            attribKeyTextBox.Text = UserSettings.Default.FileSettings.WorkbenchSettings.AttributeKey;
            namedSelectionsCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.NamedSelections;
            namedSelectionTextBox.Text = UserSettings.Default.FileSettings.WorkbenchSettings.NamedSelectionsKey;
            materialPropsCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.MaterialProperties;
            analysisTypeComboBox.SelectedIndex = UserSettings.Default.FileSettings.WorkbenchSettings.AnalysisType;
            useAssociativityCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.UseAssociativity;
            importCoordSysCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.CoordinateSystems;
            coordinateSystemsTextBox.Text = UserSettings.Default.FileSettings.WorkbenchSettings.CoordinateSystemKey;
            workPointsCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.WorkPoints;
            mergeBeamsCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.MergeBeams;
            importUsingInstancesCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.ImportUsingInstances;
            smartCadUpdateCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.SmartCADUpdate;
            decomposeDisjoingGeomCheckBox.Checked = UserSettings.Default.FileSettings.WorkbenchSettings.DecomposeDisjoingGeometry;
            mixedImportResolutionComboBox.SelectedIndex = UserSettings.Default.FileSettings.WorkbenchSettings.MixedImportResolution;
        }
        #endregion

        #region Helper method(s)

        private void InitializeImportTypeTable()
        {
            // Layout stays suspended while many rows and controls are added, then runs once in
            // ResumeLayout.
            importTypeTableLayoutPanel.SuspendLayout();
            List<String> addInCADApps = new List<String> { PartMgrPlugInName,
                                                      DesignModelerPlugInName,
                                                      CatiaV6PlugInName,
                                                      CreoElementsPlugInName,
                                                      Fusion360PlugInName,
                                                      MelmedexMeshPlugInName,
                                                      MelmedexMechPlugInName,
                                                      CFXMeshPlugInName,
                                                      DesignSpacePlugInName,
                                                      EMagPlugInName,
                                                      SEWeldmentPlugInName};
            // Names in this list are the only ones that may ever be placed in column 1. A name
            // that is also in the fixed list appears in two rows.
            List<String> configCadPlugInApps = TranUtil.SuffixAndType.GetCADAppsConfiguredWithWelsaZaPlugin();
            addInCADApps.AddRange(configCadPlugInApps);
            // Sort uses the default string comparer, so rows are ordered alphabetically in the
            // current culture, not in constant order.
            addInCADApps.Sort();

            // Overwritten on each loop pass before it is read.
            int tableRowCount = importTypeTableLayoutPanel.RowCount;

            foreach (String linkedApp in addInCADApps)
            {
                // Post-increment yields the index of the new row and then grows RowCount by one.
                // For example, with RowCount 1 (header only), the first name goes to row 1 and
                // RowCount becomes 2, then the next name goes to row 2.
                tableRowCount = importTypeTableLayoutPanel.RowCount++;
                // Each added row gets a fixed height of 20 pixels.
                importTypeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));

                //Create label for import name
                Control fileTypeImportNameControl = new Label { Text = linkedApp};
                importTypeTableLayoutPanel.Controls.Add(fileTypeImportNameControl, 0, tableRowCount);
                fileTypeImportNameControl.AutoSize = true;
                fileTypeImportNameControl.Anchor = AnchorStyles.Left;

                //Add Image for CADPlugin Preference
                PictureBox fileTypeReaderOptionControl = new PictureBox();
                fileTypeReaderOptionControl.Image = OblaLio.Properties.ImageResources.CheckMark;
                // Column 1 is used only when the name is a configured plug-in application and the
                // reader preference box is checked; every other row is marked in column 2.
                importTypeTableLayoutPanel.Controls.Add(fileTypeReaderOptionControl,
                                                        (configCadPlugInApps.Contains(linkedApp) && readerPreferenceCheckBox.Checked) ? 1 : 2,
                                                        tableRowCount);
                fileTypeReaderOptionControl.SizeMode = PictureBoxSizeMode.CenterImage;
                fileTypeReaderOptionControl.Anchor = AnchorStyles.None;
            }

            importTypeTableLayoutPanel.ResumeLayout(true);
        }

        private void UpdateImportTypeTable()
        {
            importTypeTableLayoutPanel.SuspendLayout();
            // The list is fetched again, not cached, so it reflects the configuration at the
            // moment of the toggle.
            List<String> configCadPlugInApps = TranUtil.SuffixAndType.GetCADAppsConfiguredWithWelsaZaPlugin();

            //Loop over CAD applicationed configured for the CAD Plugin, CADPluginRow then gives us the table row of the control we need to update
            int tableRowCount = importTypeTableLayoutPanel.RowCount;

            foreach (String configCadApp in configCadPlugInApps)
            {
                // Stays -1 when no row's column-0 text matches. The check below then skips the
                // application.
                int configCadRow = -1;

                //Loop over entire table to find row Id that matches the CAD Application we need to check
                for (int row = 0; row < tableRowCount; row++)
                {
                    //Get text control for table, check if its the row that matches our CAD App, if so update row value
                    if (importTypeTableLayoutPanel.GetControlFromPosition(0, row).Text.Equals(configCadApp))
                    {
                        configCadRow = row;
                        break;
                    }
                }

                // Requiring a row above 0 excludes both the not-found value -1 and the header row
                // 0.
                if (configCadRow > 0)
                {
                    //Add Image For CADPlugin Preference on intended CAD App row
                    PictureBox fileTypeReaderOptionControl = new PictureBox();
                    fileTypeReaderOptionControl.Image = OblaLio.Properties.ImageResources.CheckMark;
                    // The new mark goes to the column matching the new checkbox state.
                    importTypeTableLayoutPanel.Controls.Add(fileTypeReaderOptionControl,
                                                            readerPreferenceCheckBox.Checked ? 1 : 2,
                                                            configCadRow);
                    fileTypeReaderOptionControl.SizeMode = PictureBoxSizeMode.CenterImage;
                    fileTypeReaderOptionControl.Anchor = AnchorStyles.None;

                    // The previous mark sits in the opposite column of the same row. For example,
                    // after checking the box, the row's mark at column 2 is taken, and a new one
                    // has already been placed at column 1.
                    Control oldReaderOptionControl = importTypeTableLayoutPanel.GetControlFromPosition(readerPreferenceCheckBox.Checked ? 2 : 1, configCadRow);
                    importTypeTableLayoutPanel.Controls.Remove(oldReaderOptionControl);
                    // Removed controls are not disposed by the panel, so the old PictureBox is
                    // disposed here to free its handle. The null check covers a cell that held no
                    // mark.
                    if (oldReaderOptionControl != null) oldReaderOptionControl.Dispose();
                }
            }
            
            // Passing true forces an immediate layout so the moved marks show at once.
            importTypeTableLayoutPanel.ResumeLayout(true);
        }

        #endregion

        #region Stuff the Designer generates

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbenchFileOptionsControl));
            this.exportPanel = new DevComponents.DotNetBar.PanelEx();
            this.basicGeomOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.parametersComboBox = new System.Windows.Forms.ComboBox();
            this.materialPropsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.namedSelectionTextBox = new System.Windows.Forms.TextBox();
            this.namedSelectionLabel = new System.Windows.Forms.Label();
            this.namedSelectionsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.attribKeyTextBox = new System.Windows.Forms.TextBox();
            this.attribKeyLabel = new System.Windows.Forms.Label();
            this.attributesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.lineBodiesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.surfaceBodiesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.solidBodiesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.paramsKeyTextBox = new System.Windows.Forms.TextBox();
            this.paramsKeyLabel = new System.Windows.Forms.Label();
            this.advancedGeomOpsGroupBox = new System.Windows.Forms.GroupBox();
            this.coordinateSystemsTextBox = new System.Windows.Forms.TextBox();
            this.cSysKeylabel = new System.Windows.Forms.Label();
            this.analysisTypeComboBox = new System.Windows.Forms.ComboBox();
            this.analysisTypeLabel = new System.Windows.Forms.Label();
            this.mixedImportResolutionComboBox = new System.Windows.Forms.ComboBox();
            this.mixedImportResolutionLabel = new System.Windows.Forms.Label();
            this.workPointsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importCoordSysCheckBox = new OblaLio.Controls.SCCheckBox();
            this.decomposeDisjoingGeomCheckBox = new OblaLio.Controls.SCCheckBox();
            this.smartCadUpdateCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importUsingInstancesCheckBox = new OblaLio.Controls.SCCheckBox();
            this.useAssociativityCheckBox = new OblaLio.Controls.SCCheckBox();
            this.readerPreferenceCheckBox = new OblaLio.Controls.SCCheckBox();
            this.importTypeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.wbPluginReaderlabel = new System.Windows.Forms.Label();
            this.scReaderLabel = new System.Windows.Forms.Label();
            this.fileTypeLabel = new System.Windows.Forms.Label();
            this.exportOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mergeBeamsCheckBox = new OblaLio.Controls.SCCheckBox();
            this.parametersLabel = new System.Windows.Forms.Label();
            this.basicGeomOptionsGroupBox.SuspendLayout();
            this.advancedGeomOpsGroupBox.SuspendLayout();
            this.importTypeTableLayoutPanel.SuspendLayout();
            this.exportOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportPanel
            // 
            resources.ApplyResources(this.exportPanel, "exportPanel");
            this.exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.exportPanel.Name = "exportPanel";
            this.exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.exportPanel.Style.GradientAngle = 90;
            // 
            // basicGeomOptionsGroupBox
            // 
            resources.ApplyResources(this.basicGeomOptionsGroupBox, "basicGeomOptionsGroupBox");
            this.basicGeomOptionsGroupBox.Controls.Add(this.parametersLabel);
            this.basicGeomOptionsGroupBox.Controls.Add(this.parametersComboBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.materialPropsCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.namedSelectionTextBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.namedSelectionLabel);
            this.basicGeomOptionsGroupBox.Controls.Add(this.namedSelectionsCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.attribKeyTextBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.attribKeyLabel);
            this.basicGeomOptionsGroupBox.Controls.Add(this.attributesCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.lineBodiesCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.surfaceBodiesCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.solidBodiesCheckBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.paramsKeyTextBox);
            this.basicGeomOptionsGroupBox.Controls.Add(this.paramsKeyLabel);
            this.basicGeomOptionsGroupBox.Name = "basicGeomOptionsGroupBox";
            this.basicGeomOptionsGroupBox.TabStop = false;
            // 
            // parametersComboBox
            // 
            this.parametersComboBox.FormattingEnabled = true;
            this.parametersComboBox.Items.AddRange(new object[] {
            resources.GetString("parametersComboBox.Items"),
            resources.GetString("parametersComboBox.Items1"),
            resources.GetString("parametersComboBox.Items2")});
            resources.ApplyResources(this.parametersComboBox, "parametersComboBox");
            this.parametersComboBox.Name = "parametersComboBox";
            // 
            // materialPropsCheckBox
            // 
            resources.ApplyResources(this.materialPropsCheckBox, "materialPropsCheckBox");
            this.materialPropsCheckBox.Name = "materialPropsCheckBox";
            this.materialPropsCheckBox.UseVisualStyleBackColor = true;
            // 
            // namedSelectionTextBox
            // 
            resources.ApplyResources(this.namedSelectionTextBox, "namedSelectionTextBox");
            this.namedSelectionTextBox.Name = "namedSelectionTextBox";
            // 
            // namedSelectionLabel
            // 
            resources.ApplyResources(this.namedSelectionLabel, "namedSelectionLabel");
            this.namedSelectionLabel.Name = "namedSelectionLabel";
            // 
            // namedSelectionsCheckBox
            // 
            resources.ApplyResources(this.namedSelectionsCheckBox, "namedSelectionsCheckBox");
            this.namedSelectionsCheckBox.Name = "namedSelectionsCheckBox";
            this.namedSelectionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // attribKeyTextBox
            // 
            resources.ApplyResources(this.attribKeyTextBox, "attribKeyTextBox");
            this.attribKeyTextBox.Name = "attribKeyTextBox";
            // 
            // attribKeyLabel
            // 
            resources.ApplyResources(this.attribKeyLabel, "attribKeyLabel");
            this.attribKeyLabel.Name = "attribKeyLabel";
            // 
            // attributesCheckBox
            // 
            resources.ApplyResources(this.attributesCheckBox, "attributesCheckBox");
            this.attributesCheckBox.Name = "attributesCheckBox";
            this.attributesCheckBox.UseVisualStyleBackColor = true;
            // 
            // lineBodiesCheckBox
            // 
            resources.ApplyResources(this.lineBodiesCheckBox, "lineBodiesCheckBox");
            this.lineBodiesCheckBox.Name = "lineBodiesCheckBox";
            this.lineBodiesCheckBox.UseVisualStyleBackColor = true;
            // 
            // surfaceBodiesCheckBox
            // 
            resources.ApplyResources(this.surfaceBodiesCheckBox, "surfaceBodiesCheckBox");
            this.surfaceBodiesCheckBox.Name = "surfaceBodiesCheckBox";
            this.surfaceBodiesCheckBox.UseVisualStyleBackColor = true;
            // 
            // solidBodiesCheckBox
            // 
            resources.ApplyResources(this.solidBodiesCheckBox, "solidBodiesCheckBox");
            this.solidBodiesCheckBox.Name = "solidBodiesCheckBox";
            this.solidBodiesCheckBox.UseVisualStyleBackColor = true;
            // 
            // paramsKeyTextBox
            // 
            resources.ApplyResources(this.paramsKeyTextBox, "paramsKeyTextBox");
            this.paramsKeyTextBox.Name = "paramsKeyTextBox";
            // 
            // paramsKeyLabel
            // 
            resources.ApplyResources(this.paramsKeyLabel, "paramsKeyLabel");
            this.paramsKeyLabel.Name = "paramsKeyLabel";
            // 
            // advancedGeomOpsGroupBox
            // 
            resources.ApplyResources(this.advancedGeomOpsGroupBox, "advancedGeomOpsGroupBox");
            this.advancedGeomOpsGroupBox.Controls.Add(this.coordinateSystemsTextBox);
            this.advancedGeomOpsGroupBox.Controls.Add(this.cSysKeylabel);
            this.advancedGeomOpsGroupBox.Controls.Add(this.analysisTypeComboBox);
            this.advancedGeomOpsGroupBox.Controls.Add(this.analysisTypeLabel);
            this.advancedGeomOpsGroupBox.Controls.Add(this.mixedImportResolutionComboBox);
            this.advancedGeomOpsGroupBox.Controls.Add(this.mixedImportResolutionLabel);
            this.advancedGeomOpsGroupBox.Controls.Add(this.workPointsCheckBox);
            this.advancedGeomOpsGroupBox.Controls.Add(this.importCoordSysCheckBox);
            this.advancedGeomOpsGroupBox.Name = "advancedGeomOpsGroupBox";
            this.advancedGeomOpsGroupBox.TabStop = false;
            // 
            // coordinateSystemsTextBox
            // 
            resources.ApplyResources(this.coordinateSystemsTextBox, "coordinateSystemsTextBox");
            this.coordinateSystemsTextBox.Name = "coordinateSystemsTextBox";
            // 
            // cSysKeylabel
            // 
            resources.ApplyResources(this.cSysKeylabel, "cSysKeylabel");
            this.cSysKeylabel.Name = "cSysKeylabel";
            // 
            // analysisTypeComboBox
            // 
            this.analysisTypeComboBox.FormattingEnabled = true;
            this.analysisTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("analysisTypeComboBox.Items"),
            resources.GetString("analysisTypeComboBox.Items1")});
            resources.ApplyResources(this.analysisTypeComboBox, "analysisTypeComboBox");
            this.analysisTypeComboBox.Name = "analysisTypeComboBox";
            // 
            // analysisTypeLabel
            // 
            resources.ApplyResources(this.analysisTypeLabel, "analysisTypeLabel");
            this.analysisTypeLabel.Name = "analysisTypeLabel";
            // 
            // mixedImportResolutionComboBox
            // 
            this.mixedImportResolutionComboBox.FormattingEnabled = true;
            this.mixedImportResolutionComboBox.Items.AddRange(new object[] {
            resources.GetString("mixedImportResolutionComboBox.Items"),
            resources.GetString("mixedImportResolutionComboBox.Items1"),
            resources.GetString("mixedImportResolutionComboBox.Items2"),
            resources.GetString("mixedImportResolutionComboBox.Items3"),
            resources.GetString("mixedImportResolutionComboBox.Items4"),
            resources.GetString("mixedImportResolutionComboBox.Items5"),
            resources.GetString("mixedImportResolutionComboBox.Items6"),
            resources.GetString("mixedImportResolutionComboBox.Items7")});
            resources.ApplyResources(this.mixedImportResolutionComboBox, "mixedImportResolutionComboBox");
            this.mixedImportResolutionComboBox.Name = "mixedImportResolutionComboBox";
            // 
            // mixedImportResolutionLabel
            // 
            resources.ApplyResources(this.mixedImportResolutionLabel, "mixedImportResolutionLabel");
            this.mixedImportResolutionLabel.Name = "mixedImportResolutionLabel";
            // 
            // workPointsCheckBox
            // 
            resources.ApplyResources(this.workPointsCheckBox, "workPointsCheckBox");
            this.workPointsCheckBox.Name = "workPointsCheckBox";
            this.workPointsCheckBox.UseVisualStyleBackColor = true;
            // 
            // importCoordSysCheckBox
            // 
            resources.ApplyResources(this.importCoordSysCheckBox, "importCoordSysCheckBox");
            this.importCoordSysCheckBox.Name = "importCoordSysCheckBox";
            this.importCoordSysCheckBox.UseVisualStyleBackColor = true;
            // 
            // decomposeDisjoingGeomCheckBox
            // 
            resources.ApplyResources(this.decomposeDisjoingGeomCheckBox, "decomposeDisjoingGeomCheckBox");
            this.decomposeDisjoingGeomCheckBox.Name = "decomposeDisjoingGeomCheckBox";
            this.decomposeDisjoingGeomCheckBox.UseVisualStyleBackColor = true;
            // 
            // smartCadUpdateCheckBox
            // 
            resources.ApplyResources(this.smartCadUpdateCheckBox, "smartCadUpdateCheckBox");
            this.smartCadUpdateCheckBox.Name = "smartCadUpdateCheckBox";
            this.smartCadUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // importUsingInstancesCheckBox
            // 
            resources.ApplyResources(this.importUsingInstancesCheckBox, "importUsingInstancesCheckBox");
            this.importUsingInstancesCheckBox.Name = "importUsingInstancesCheckBox";
            this.importUsingInstancesCheckBox.UseVisualStyleBackColor = true;
            // 
            // useAssociativityCheckBox
            // 
            resources.ApplyResources(this.useAssociativityCheckBox, "useAssociativityCheckBox");
            this.useAssociativityCheckBox.Name = "useAssociativityCheckBox";
            this.useAssociativityCheckBox.UseVisualStyleBackColor = true;
            // 
            // readerPreferenceCheckBox
            // 
            resources.ApplyResources(this.readerPreferenceCheckBox, "readerPreferenceCheckBox");
            this.readerPreferenceCheckBox.Name = "readerPreferenceCheckBox";
            this.readerPreferenceCheckBox.UseVisualStyleBackColor = true;
            // 
            // importTypeTableLayoutPanel
            // 
            resources.ApplyResources(this.importTypeTableLayoutPanel, "importTypeTableLayoutPanel");
            this.importTypeTableLayoutPanel.Controls.Add(this.wbPluginReaderlabel, 2, 0);
            this.importTypeTableLayoutPanel.Controls.Add(this.scReaderLabel, 1, 0);
            this.importTypeTableLayoutPanel.Controls.Add(this.fileTypeLabel, 0, 0);
            this.importTypeTableLayoutPanel.Name = "importTypeTableLayoutPanel";
            // 
            // wbPluginReaderlabel
            // 
            resources.ApplyResources(this.wbPluginReaderlabel, "wbPluginReaderlabel");
            this.wbPluginReaderlabel.Name = "wbPluginReaderlabel";
            // 
            // scReaderLabel
            // 
            resources.ApplyResources(this.scReaderLabel, "scReaderLabel");
            this.scReaderLabel.Name = "scReaderLabel";
            // 
            // fileTypeLabel
            // 
            resources.ApplyResources(this.fileTypeLabel, "fileTypeLabel");
            this.fileTypeLabel.Name = "fileTypeLabel";
            // 
            // exportOptionsGroupBox
            // 
            resources.ApplyResources(this.exportOptionsGroupBox, "exportOptionsGroupBox");
            this.exportOptionsGroupBox.Controls.Add(this.mergeBeamsCheckBox);
            this.exportOptionsGroupBox.Name = "exportOptionsGroupBox";
            this.exportOptionsGroupBox.TabStop = false;
            // 
            // mergeBeamsCheckBox
            // 
            resources.ApplyResources(this.mergeBeamsCheckBox, "mergeBeamsCheckBox");
            this.mergeBeamsCheckBox.Checked = true;
            this.mergeBeamsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mergeBeamsCheckBox.Name = "mergeBeamsCheckBox";
            this.mergeBeamsCheckBox.UseVisualStyleBackColor = true;
            // 
            // parametersLabel
            // 
            resources.ApplyResources(this.parametersLabel, "parametersLabel");
            this.parametersLabel.Name = "parametersLabel";
            // 
            // WorkbenchFileOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportOptionsGroupBox);
            this.Controls.Add(this.importTypeTableLayoutPanel);
            this.Controls.Add(this.readerPreferenceCheckBox);
            this.Controls.Add(this.advancedGeomOpsGroupBox);
            this.Controls.Add(this.decomposeDisjoingGeomCheckBox);
            this.Controls.Add(this.basicGeomOptionsGroupBox);
            this.Controls.Add(this.smartCadUpdateCheckBox);
            this.Controls.Add(this.exportPanel);
            this.Controls.Add(this.importUsingInstancesCheckBox);
            this.Controls.Add(this.useAssociativityCheckBox);
            this.Name = "WorkbenchFileOptionsControl";
            this.basicGeomOptionsGroupBox.ResumeLayout(false);
            this.basicGeomOptionsGroupBox.PerformLayout();
            this.advancedGeomOpsGroupBox.ResumeLayout(false);
            this.advancedGeomOpsGroupBox.PerformLayout();
            this.importTypeTableLayoutPanel.ResumeLayout(false);
            this.importTypeTableLayoutPanel.PerformLayout();
            this.exportOptionsGroupBox.ResumeLayout(false);
            this.exportOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
