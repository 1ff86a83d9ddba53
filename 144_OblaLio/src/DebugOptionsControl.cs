/*
 * Binds a page of developer and debug settings to its controls when it loads, and writes them back
 * when the options dialog saves. Most fields use WinForms data binding to UserSettings.Default,
 * Options.Default, incubator options or this control's own properties, so edits reach those
 * objects directly. The other settings (performance report, task dialog emulation, arcball,
 * load-time checks, JT import method, modeler check level, UI tolerance) are copied into controls
 * in OnLoad and copied back in SaveChanges. A ModelerTessellationInfoProxy is the shared state for
 * faceting overrides. The checkbox, grid and deviation boxes edit it, a deferred refresh keeps
 * their enabled states in step, and SaveChanges applies it and queues a rendering recalculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    class DebugOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Maps each incubator option name to the checkbox created for it. OnLoad binds only the
        /// options found here, so options without a checkbox stay unbound. Dictionary.Add throws on
        /// a repeated name, so filling it twice with the same options raises an ArgumentException.
        /// </summary>
        private Dictionary<String, CheckBoxX> incubatorOptionCheckBoxes = new Dictionary<string, CheckBoxX>();

        private double arcBallDiameter;
        /// <summary>
        /// Exists as a property so arcBallDiameterTextBox can bind its Text to it through
        /// "ArcBallDiameter". SaveChanges then pushes the value to
        /// ViewRotationHandler.ArcBallDiameter.
        /// </summary>
        public double ArcBallDiameter
        {
            get { return arcBallDiameter; }
            set { arcBallDiameter = value; }
        }
        /// <summary>
        /// Working copy of the faceting settings, shared by the override checkbox, the grid, both
        /// deviation text boxes and the computed Enabled properties. Edits stay here until
        /// ApplyTessellationChanges commits them.
        /// </summary>
        private ModelerTessellationInfoProxy tessellationInfo = new ModelerTessellationInfoProxy();
        /// <summary>
        /// Tooltip setting as it was at load, captured before the user can edit it. SaveChanges
        /// compares against it so the application-wide tooltip refresh runs only when the value
        /// actually changed.
        /// </summary>
        private bool origDebugTooltips;
        /// <summary>
        /// Creates one auto-sized checkbox per incubator option of the given type and places it in
        /// a grid four columns wide. iX runs 0 to 3 and then wraps to the next row. For example,
        /// six options land at cells (0,0), (1,0), (2,0), (3,0), (0,1), (1,1). A null color keeps
        /// the checkbox's default colors.
        /// </summary>
        private void InitializeIncubatorOptionsControls(TableLayoutPanel tablePanel, IncubatorOptionType optionType, Color? color)
        {
            int iX = 0;
            int iY = 0;
            // Suspending layout while many controls are added avoids a relayout per checkbox.
            // ResumeLayout(true) at the end performs one pending layout pass.
            tablePanel.SuspendLayout();
            foreach (IncubatorOption io in IncubatorOptions.WalkOptions(optionType))
            {
                CheckBoxX cbox = new CheckBoxX();
                // The dictionary entry is added first, so a duplicate option name throws here
                // before the checkbox joins the table.
                incubatorOptionCheckBoxes.Add(io.Name, cbox);
                tablePanel.Controls.Add(cbox, iX, iY);
                cbox.Name = io.Name;
                cbox.Text = io.Name;
                if (color.HasValue)
                {
                    cbox.ForeColor = color.Value;
                    cbox.TextColor = color.Value;
                }
                cbox.TabIndex = 0;
                cbox.AutoSize = true;
                cbox.Location = new System.Drawing.Point(3, 3);
                ++iX;
                if (iX > 3)
                {
                    // Go to a new row.
                    iX = 0;
                    ++iY;
                }
            }
            tablePanel.ResumeLayout(true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A control hosted in the designer skips every binding and every read of application
            // state below.
            if (DesignMode)
            {
                return;
            }
            showDebugTooltipsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowDebugTooltips");
            // Read after the binding is attached, so it reflects the stored setting the checkbox
            // starts from.
            origDebugTooltips = UserSettings.Default.ShowDebugTooltips;
            defaultComponentCheckBox.DataBindings.Add("Checked", UserSettings.Default, "CreateDefaultComponent");

            meshIncludeMassPropsValidationCheckBox.DataBindings.Add("Checked", UserSettings.Default, "IncludeMeshMassPropsValidation");

            validateDuringReplayCheckBox.DataBindings.Add("Checked", Options.Default, "ValidateDuringReplay");
            lengthAccuracyTextbox.DataBindings.Add("Text", Options.Default, "ValidationLengthAccuracy");
            areaAccuracyTextbox.DataBindings.Add("Text", Options.Default, "ValidationAreaAccuracy");
            meshStatisticsAccuracyTextbox.DataBindings.Add("Text", UserSettings.Default.JournalSettings,
                                                           "MeshStatisticsAccuracy");
            repairToleranceTextBox.DataBindings.Add("Text", Options.Default, "RepairTolerance");
            // Not bound; SaveChanges copies the checkbox back to
            // GraphicsSceneContext.ShowPerformanceReport.
            showPerformanceReportCheckBox.Checked = GraphicsSceneContext.ShowPerformanceReport;

            // Both radio buttons are disabled and only show which modeler is active. The matching
            // one gets an " (Active)" suffix, and if neither flag is set, neither is marked.
            parasolidRadioButton.Enabled = false;
            acisRadioButton.Enabled = false;
            parasolidRadioButton.Checked = DefaultModeler.IsParasolid;
            acisRadioButton.Checked = DefaultModeler.IsAcis;
            if (DefaultModeler.IsParasolid)
            {
                parasolidRadioButton.Text += " (Active)";
            }
            else if (DefaultModeler.IsAcis)
            {
                acisRadioButton.Text += " (Active)";
            }

            arcBallShowRangeCheckBox.Checked = ViewRotationHandler.ArcBallShowRange;
            arcBallDiameterTextBox.DataBindings.Add("Text", this, "ArcBallDiameter");
            recoverDocumentCheckBox.DataBindings.Add("Checked",
                                                 Options.Default,
                                                 "EnableRecoveryModeWhenLoadingDocument");
            // Copied rather than bound, and written back in SaveChanges. Assigning a NumericUpDown
            // Value outside its Minimum..Maximum range throws ArgumentOutOfRangeException.
            LoadCheckCheckBox.Checked = UserSettings.Default.CheckLoadTime;
            LightweightLoadUpDown.Value = UserSettings.Default.InitialLoadTimeThreshold;
            FullLoadUpDown.Value = UserSettings.Default.FullLoadTimeThreshold;
            // Bind the debug incubator option checkboxes here.
            foreach (IncubatorOption io in IncubatorOptions.Options)
            {
                if (incubatorOptionCheckBoxes.ContainsKey(io.Name))
                {
                    incubatorOptionCheckBoxes[io.Name].DataBindings.Add("Checked", io, "Checked");
                }
            }
            debugShowIntermediateSurfacesCheckBox.DataBindings.Add("Checked", Options.Default, "DebugShowIntermediateSurfaces");
            dragThresholdTextBox.DataBindings.Add("Text", UserSettings.Default, "DragThresholdMiliseconds");
            zoomFactorTextbox.DataBindings.Add("Text", UserSettings.Default, "ZoomFactor");
            miniToolbarOpacityTextbox.DataBindings.Add("Text", UserSettings.Default, "MiniToolbarMaxOpacity");
            autoPreviewThresholdTextBox.DataBindings.Add("Text", UserSettings.Default, "PreviewAutoThreshold");
            enableSnapResultDumpingCheckBox.DataBindings.Add("Checked", Options.Default, "EnableSnapResultDumping");
            useTaskDialogEmulationCheckBox.Checked = UITaskDialog.ForceEmulationMode;

            incubatorTablePanel.Visible = false;
            debugOptionsTablePanel.Visible = false;

            // Items are the enum names in enum declaration order, and the stored setting is
            // treated as one-based. A stored 1 selects index 0, and a stored 0 gives index -1,
            // which means no selection. SaveChanges adds 1 back.
            foreach (JTOpenImportMethod opt in Enum.GetValues(typeof(JTOpenImportMethod)))
            { 
                jtOpenOptionComboBox.Items.Add(opt.ToString());
            }
            jtOpenOptionComboBox.SelectedIndex = Options.Default.DebugJTOpenImportMethod - 1;

            // Items are boxed enum values, so selecting the cast int finds an entry by value
            // equality. SaveChanges unboxes SelectedItem back to int.
            foreach (ModelerInternalCheckLevels level in Enum.GetValues(typeof(ModelerInternalCheckLevels)))
            { 
                modelerInternalCheckLevelComboBox.Items.Add(level);
            }
            modelerInternalCheckLevelComboBox.SelectedItem = (ModelerInternalCheckLevels)DefaultModeler.Modeler.Settings.ModelerInternalChecksLevel;

            // The checkbox edits tessellationInfo.IsOverridden through binding, and the handler
            // also writes it explicitly before scheduling a refresh.
            overrideDefaultFacetingParametersCheckBox.DataBindings.Add("Checked", tessellationInfo, "IsOverridden");
            overrideDefaultFacetingParametersCheckBox.CheckedChanged += OverrideDefaultFacetingParametersCheckBox_CheckedChanged;
            // IsDebug and the combined properties below are computed and raise no change
            // notification here. Their Enabled bindings therefore only update when
            // UpdateTessellationInfo calls FormHelper.UpdateControlsFromBindings.
            overrideDefaultFacetingParametersCheckBox.DataBindings.Add("Enabled", this, "IsDebug");
            renderingQualityDataGridView.DataBindings.Add("Enabled", this, "IsDebugAndModelerTesellationInfoOverridden");
            renderingQualityDataGridView.DataSource = tessellationInfo.Rows;
            // Each column is sized separately, and a failure in one AutoResizeColumn call is
            // swallowed so the remaining columns are still sized.
            for (int idx = 0; idx < renderingQualityDataGridView.Columns.Count; idx++)
            {
                try
                {
                    renderingQualityDataGridView.AutoResizeColumn(idx, DataGridViewAutoSizeColumnMode.AllCells);
                }
                catch (Exception)
                {
                    // Ignore the errors.
                }
            }
            // Despite its name this is a TextBox. It is enabled only when debug options are shown,
            // the override is on, and the proxy reports surface factor deviation as supported.
            surfaceDeviationFactorCheckBox.DataBindings.Add("Enabled", this, "IsDebugAndModelerTesellationInfoOverriddenAndSurfaceFactorDeviationSupported");
            surfaceDeviationFactorCheckBox.DataBindings.Add("Text", tessellationInfo, "SurfaceFactorDeviation");

            curveDeviationFactorCheckBox.DataBindings.Add("Enabled", this, "IsDebugAndModelerTesellationInfoOverriddenAndCurveFactorDeviationSupported");
            curveDeviationFactorCheckBox.DataBindings.Add("Text", tessellationInfo, "CurveFactorDeviation");

            foreach (UITolerance op in Enum.GetValues(typeof(UITolerance)))
            {
                uiToleranceComboBox.Items.Add(op);
            }
            uiToleranceComboBox.SelectedItem = UIAccuracy.Tolerance;
        }

        /// <summary>
        /// Mirrors Session.ShowDebugOptions. It gates the override checkbox's Enabled state and
        /// whether ApplyTessellationChanges does anything.
        /// </summary>
        public bool IsDebug
        {
            get
            {
                return Session.ShowDebugOptions;
            }
        }

        /// <summary>
        /// Base condition shared by the grid and both deviation boxes, combined with each
        /// deviation's support flag.
        /// </summary>
        public bool IsDebugAndModelerTesellationInfoOverridden
        {
            get
            {
                return Session.ShowDebugOptions && tessellationInfo.IsOverridden;
            }
        }

        public bool IsDebugAndModelerTesellationInfoOverriddenAndCurveFactorDeviationSupported
        {
            get
            {
                return IsDebugAndModelerTesellationInfoOverridden && tessellationInfo.IsCurveFactorDeviationSupported;
            }
        }

        public bool IsDebugAndModelerTesellationInfoOverriddenAndSurfaceFactorDeviationSupported
        {
            get
            {
                return IsDebugAndModelerTesellationInfoOverridden && tessellationInfo.IsSurfaceFactorDeviationSupported;
            }
        }

        /// <summary>
        /// Stores the new override state, then posts UpdateTessellationInfo with BeginInvoke. The
        /// refresh runs from the message loop after this handler and the binding update in progress
        /// have returned.
        /// </summary>
        private void OverrideDefaultFacetingParametersCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            tessellationInfo.IsOverridden = overrideDefaultFacetingParametersCheckBox.Checked;

            BeginInvoke(new MethodInvoker(UpdateTessellationInfo));
        }

        /// <summary>
        /// Re-entrancy guard. If updating controls inside UpdateTessellationInfo raises events that
        /// call it again synchronously, the inner call returns at once. The using scope marks the
        /// update as in progress.
        /// </summary>
        private Flag inUpdateTessellationInfo = new Flag();
        private void UpdateTessellationInfo()
        {
            if (inUpdateTessellationInfo) { return; }
            using (new SetFlag(inUpdateTessellationInfo, true, true))
            {
                FormHelper.UpdateControlsFromBindings(this.Controls, "Enabled");
                // Clearing DataSource before reassigning the same Rows object makes the grid
                // rebuild its rows and columns. Reassigning the identical reference alone would
                // not rebind.
                renderingQualityDataGridView.DataSource = null;
                renderingQualityDataGridView.DataSource = tessellationInfo.Rows;
                for (int idx = 0; idx < renderingQualityDataGridView.Columns.Count; idx++)
                {
                    try
                    {
                        renderingQualityDataGridView.AutoResizeColumn(idx, DataGridViewAutoSizeColumnMode.AllCells);
                    }
                    catch (Exception)
                    {
                        // Ignore the errors.
                    }
                }
                // Forces the grid to repaint its invalidated area now, not at the next idle paint.
                renderingQualityDataGridView.Update();

                // Each control is written only when it differs from the proxy. Matching values
                // raise no extra change events or binding pushes.
                if (overrideDefaultFacetingParametersCheckBox.Checked != tessellationInfo.IsOverridden)
                {
                    overrideDefaultFacetingParametersCheckBox.Checked = tessellationInfo.IsOverridden;
                }
                // Both sides are compared as strings, so a typed value that parses to the same
                // number but is formatted differently (e.g. "1.50" vs "1.5") is replaced with the
                // proxy's ToString form.
                if (surfaceDeviationFactorCheckBox.Text != tessellationInfo.SurfaceFactorDeviation.ToString())
                {
                    surfaceDeviationFactorCheckBox.Text = tessellationInfo.SurfaceFactorDeviation.ToString();
                }

                if (curveDeviationFactorCheckBox.Text != tessellationInfo.CurveFactorDeviation.ToString())
                {
                    curveDeviationFactorCheckBox.Text = tessellationInfo.CurveFactorDeviation.ToString();
                }
            }
        }

        /// <summary>
        /// Writes back every value that OnLoad copied rather than bound, commits faceting changes,
        /// refreshes tooltips if needed, and returns whatever the base class reports. Bound
        /// settings were already updated by their bindings.
        /// </summary>
        public override bool SaveChanges()
        {
            // Inverse of the -1 in OnLoad. Index 2 stores 3, and no selection (-1) stores 0.
            Options.Default.DebugJTOpenImportMethod = jtOpenOptionComboBox.SelectedIndex + 1;

            try
            {
                // A null selection or a setter failure throws here and is swallowed, so the
                // remaining settings below are still saved.
                DefaultModeler.Modeler.Settings.ModelerInternalChecksLevel = (int)modelerInternalCheckLevelComboBox.SelectedItem;
            }
            catch (Exception)
            {
                // ignore any exception caused by invalid assigning.
            }

            GraphicsSceneContext.ShowPerformanceReport = showPerformanceReportCheckBox.Checked;
            UITaskDialog.ForceEmulationMode = useTaskDialogEmulationCheckBox.Checked;
            ViewRotationHandler.ArcBallShowRange = arcBallShowRangeCheckBox.Checked;
            ViewRotationHandler.ArcBallDiameter = ArcBallDiameter;
            UIAccuracy.Tolerance = (UITolerance)uiToleranceComboBox.SelectedItem;
            UserSettings.Default.CheckLoadTime = LoadCheckCheckBox.Checked;
            // The casts truncate the decimal Value toward zero; for example 12.7 becomes 12.
            UserSettings.Default.InitialLoadTimeThreshold = (int) LightweightLoadUpDown.Value;
            UserSettings.Default.FullLoadTimeThreshold = (int)FullLoadUpDown.Value;

            // Runs before the tooltip refresh and base.SaveChanges. Its own failures are swallowed
            // inside, so they cannot stop those steps.
            ApplyTessellationChanges();

            // showDebugTooltipsCheckBox is bound to UserSettings, so the new value is already
            // stored. This comparison only decides whether the form must refresh its tooltips.
            if (showDebugTooltipsCheckBox.Checked != origDebugTooltips)
            {
                Application.Instance.ApplicationForm.ForceUpdateDebugTooltips();
            }

            return base.SaveChanges();
        }
        /// <summary>
        /// Commits faceting edits only when debug options are shown and the proxy differs from a
        /// fresh one built for the current modeler type. Equal proxies mean nothing was edited, so
        /// no apply and no re-render happen. Any exception thrown along the way is swallowed.
        /// </summary>
        private void ApplyTessellationChanges()
        {
            try
            {
                if (!IsDebug)
                {
                    return;
                }

                if (ModelerTessellationInfoProxy.Create(DefaultModeler.Type).Equals(tessellationInfo))
                {
                    // Nothing to do, the information doesn't have any changes.
                    return;
                }

                // Commit the changes.
                tessellationInfo.Apply();

                DebugOrTrace.WriteLine("Applying tessellation info changes and recalculating rendering...");
                // Posted to the main form's message queue, so the full rendering recalculation
                // starts after SaveChanges has returned, not inside it.
                Application.Instance.ApplicationForm.BeginInvoke(new MethodInvoker(UpdateRendering));
            }
            catch (Exception) // ignore the exception cased by the null doc.
            { }
        }
        /// <summary>
        /// Target of the deferred rendering update; passes true to
        /// GraphicsSceneContext.RecalculateRendering.
        /// </summary>
        private void UpdateRendering()
        {
            GraphicsSceneContext.RecalculateRendering(true);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private OblaLio.Controls.SCCheckBoxX validateDuringReplayCheckBox;
        private System.Windows.Forms.TextBox lengthAccuracyTextbox;
        private System.Windows.Forms.TextBox areaAccuracyTextbox;
        private System.Windows.Forms.TextBox meshStatisticsAccuracyTextbox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBoxModeler;
        private OblaLio.Controls.SCRadioButton acisRadioButton;
        private OblaLio.Controls.SCRadioButton parasolidRadioButton;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private OblaLio.Controls.SCCheckBoxX enableNewSketchDragCheckbox;
        private DevComponents.DotNetBar.PanelEx incubatorPanelHeader;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private OblaLio.Controls.SCCheckBoxX enableSnapResultDumpingCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox miniToolbarOpacityTextbox;
        private OblaLio.Controls.SCCheckBoxX showDebugTooltipsCheckBox;
        private System.Windows.Forms.Label labelZoomFactor;
        private System.Windows.Forms.TextBox zoomFactorTextbox;
        private OblaLio.Controls.SCCheckBoxX showPerformanceReportCheckBox;
        private OblaLio.Controls.SCCheckBoxX debugShowIntermediateSurfacesCheckBox;
        private System.Windows.Forms.TextBox autoPreviewThresholdTextBox;
        private System.Windows.Forms.Label label3;
        private OblaLio.Controls.SCCheckBoxX defaultComponentCheckBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox jtOpenOptionComboBox;
        private OblaLio.Controls.SCCheckBoxX useTaskDialogEmulationCheckBox;
        private System.Windows.Forms.TextBox dragThresholdTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxArccBall;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox arcBallDiameterTextBox;
        private OblaLio.Controls.SCCheckBoxX arcBallShowRangeCheckBox;
        private System.Windows.Forms.Label label10;
        private DevComponents.DotNetBar.PanelEx developerOptionPanelEx;
        private System.Windows.Forms.TableLayoutPanel incubatorTablePanel;
        private System.Windows.Forms.TableLayoutPanel debugOptionsTablePanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private System.Windows.Forms.TableLayoutPanel acisDebugOptionsPanel;
        private System.Windows.Forms.Label repairToleranceLabel;
        private System.Windows.Forms.TextBox repairToleranceTextBox;
        private System.Windows.Forms.ComboBox modelerInternalCheckLevelComboBox;
        private System.Windows.Forms.Label modelerInternalCheckLevelLabel;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private OblaLio.Controls.SCCheckBoxX overrideDefaultFacetingParametersCheckBox;
        private System.Windows.Forms.Label surfaceDeviationFactorLabel;
        /// <summary>
        /// A TextBox despite its name; OnLoad binds its Text to
        /// tessellationInfo.SurfaceFactorDeviation.
        /// </summary>
        private System.Windows.Forms.TextBox surfaceDeviationFactorCheckBox;
        private System.Windows.Forms.Label curveDeviationFactorLabel;
        /// <summary>
        /// A TextBox despite its name; OnLoad binds its Text to
        /// tessellationInfo.CurveFactorDeviation.
        /// </summary>
        private System.Windows.Forms.TextBox curveDeviationFactorCheckBox;
        private DevComponents.DotNetBar.Controls.DataGridViewX renderingQualityDataGridView;
        private System.Windows.Forms.Label uiToleranceLabel;
        private System.Windows.Forms.ComboBox uiToleranceComboBox;
        private DevComponents.DotNetBar.Controls.Slider fastMouseThresholdSlider;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private OblaLio.Controls.SCCheckBoxX recoverDocumentCheckBox;
        private System.Windows.Forms.CheckBox LoadCheckCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown FullLoadUpDown;
        private System.Windows.Forms.NumericUpDown LightweightLoadUpDown;
        private OblaLio.Controls.SCCheckBoxX meshIncludeMassPropsValidationCheckBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call and only if it
			// was created. base.Dispose runs in both cases so the control's own handles are
			// released.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.validateDuringReplayCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.lengthAccuracyTextbox = new System.Windows.Forms.TextBox();
            this.areaAccuracyTextbox = new System.Windows.Forms.TextBox();
            this.meshStatisticsAccuracyTextbox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxModeler = new System.Windows.Forms.GroupBox();
            this.acisRadioButton = new OblaLio.Controls.SCRadioButton();
            this.parasolidRadioButton = new OblaLio.Controls.SCRadioButton();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.enableNewSketchDragCheckbox = new OblaLio.Controls.SCCheckBoxX();
            this.incubatorPanelHeader = new DevComponents.DotNetBar.PanelEx();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.enableSnapResultDumpingCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.miniToolbarOpacityTextbox = new System.Windows.Forms.TextBox();
            this.showDebugTooltipsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.labelZoomFactor = new System.Windows.Forms.Label();
            this.zoomFactorTextbox = new System.Windows.Forms.TextBox();
            this.showPerformanceReportCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.debugShowIntermediateSurfacesCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.autoPreviewThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.defaultComponentCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.label4 = new System.Windows.Forms.Label();
            this.jtOpenOptionComboBox = new System.Windows.Forms.ComboBox();
            this.useTaskDialogEmulationCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.dragThresholdTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxArccBall = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.arcBallShowRangeCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.label9 = new System.Windows.Forms.Label();
            this.arcBallDiameterTextBox = new System.Windows.Forms.TextBox();
            this.developerOptionPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.incubatorTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.debugOptionsTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.acisDebugOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.repairToleranceLabel = new System.Windows.Forms.Label();
            this.repairToleranceTextBox = new System.Windows.Forms.TextBox();
            this.modelerInternalCheckLevelComboBox = new System.Windows.Forms.ComboBox();
            this.modelerInternalCheckLevelLabel = new System.Windows.Forms.Label();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.overrideDefaultFacetingParametersCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.surfaceDeviationFactorLabel = new System.Windows.Forms.Label();
            this.surfaceDeviationFactorCheckBox = new System.Windows.Forms.TextBox();
            this.curveDeviationFactorLabel = new System.Windows.Forms.Label();
            this.curveDeviationFactorCheckBox = new System.Windows.Forms.TextBox();
            this.renderingQualityDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.uiToleranceLabel = new System.Windows.Forms.Label();
            this.uiToleranceComboBox = new System.Windows.Forms.ComboBox();
            this.fastMouseThresholdSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.recoverDocumentCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.LoadCheckCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.FullLoadUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightweightLoadUpDown = new System.Windows.Forms.NumericUpDown();
            this.meshIncludeMassPropsValidationCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.groupBoxModeler.SuspendLayout();
            this.groupBoxArccBall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.renderingQualityDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullLoadUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightweightLoadUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx1.Location = new System.Drawing.Point(10, 160);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx1.Size = new System.Drawing.Size(6187, 27);
            // 
            // 
            // 
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 8;
            this.panelEx1.Text = "Journaling";
            // 
            // validateDuringReplayCheckBox
            // 
            this.validateDuringReplayCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.validateDuringReplayCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.validateDuringReplayCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.validateDuringReplayCheckBox.Location = new System.Drawing.Point(20, 197);
            this.validateDuringReplayCheckBox.Name = "validateDuringReplayCheckBox";
            this.validateDuringReplayCheckBox.Size = new System.Drawing.Size(129, 15);
            this.validateDuringReplayCheckBox.TabIndex = 9;
            this.validateDuringReplayCheckBox.Text = "Validate during replay";
            // 
            // lengthAccuracyTextbox
            // 
            this.lengthAccuracyTextbox.Location = new System.Drawing.Point(203, 223);
            this.lengthAccuracyTextbox.Name = "lengthAccuracyTextbox";
            this.lengthAccuracyTextbox.Size = new System.Drawing.Size(91, 20);
            this.lengthAccuracyTextbox.TabIndex = 11;
            // 
            // areaAccuracyTextbox
            // 
            this.areaAccuracyTextbox.Location = new System.Drawing.Point(203, 249);
            this.areaAccuracyTextbox.Name = "areaAccuracyTextbox";
            this.areaAccuracyTextbox.Size = new System.Drawing.Size(91, 20);
            this.areaAccuracyTextbox.TabIndex = 13;
            // 
            // meshStatisticsAccuracyTextbox
            // 
            this.meshStatisticsAccuracyTextbox.Location = new System.Drawing.Point(203, 275);
            this.meshStatisticsAccuracyTextbox.Name = "meshStatisticsAccuracyTextbox";
            this.meshStatisticsAccuracyTextbox.Size = new System.Drawing.Size(91, 20);
            this.meshStatisticsAccuracyTextbox.TabIndex = 78;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(24, 226);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(138, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Length validation accuracy:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(24, 252);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Area validation accuracy:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(24, 278);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(171, 13);
            this.label12.TabIndex = 79;
            this.label12.Text = "Analysis mesh validation accuracy:";
            // 
            // groupBoxModeler
            // 
            this.groupBoxModeler.Controls.Add(this.acisRadioButton);
            this.groupBoxModeler.Controls.Add(this.parasolidRadioButton);
            this.groupBoxModeler.Location = new System.Drawing.Point(248, 335);
            this.groupBoxModeler.Name = "groupBoxModeler";
            this.groupBoxModeler.Size = new System.Drawing.Size(134, 63);
            this.groupBoxModeler.TabIndex = 16;
            this.groupBoxModeler.TabStop = false;
            this.groupBoxModeler.Text = "Modeler";
            // 
            // acisRadioButton
            // 
            this.acisRadioButton.AutoSize = true;
            this.acisRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.acisRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.acisRadioButton.Location = new System.Drawing.Point(6, 36);
            this.acisRadioButton.Name = "acisRadioButton";
            this.acisRadioButton.Size = new System.Drawing.Size(55, 18);
            this.acisRadioButton.TabIndex = 1;
            this.acisRadioButton.Text = "ACIS";
            // 
            // parasolidRadioButton
            // 
            this.parasolidRadioButton.AutoSize = true;
            this.parasolidRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.parasolidRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.parasolidRadioButton.Location = new System.Drawing.Point(6, 15);
            this.parasolidRadioButton.Name = "parasolidRadioButton";
            this.parasolidRadioButton.Size = new System.Drawing.Size(74, 18);
            this.parasolidRadioButton.TabIndex = 0;
            this.parasolidRadioButton.Text = "Parasolid";
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx2.Location = new System.Drawing.Point(3, 301);
            this.panelEx2.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx2.Size = new System.Drawing.Size(6187, 27);
            // 
            // 
            // 
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 14;
            this.panelEx2.Text = "Graphics";
            // 
            // enableNewSketchDragCheckbox
            // 
            this.enableNewSketchDragCheckbox.AutoSize = true;
            // 
            // 
            // 
            this.enableNewSketchDragCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableNewSketchDragCheckbox.Location = new System.Drawing.Point(0, 0);
            this.enableNewSketchDragCheckbox.Name = "enableNewSketchDragCheckbox";
            this.enableNewSketchDragCheckbox.Size = new System.Drawing.Size(0, 0);
            this.enableNewSketchDragCheckbox.TabIndex = 0;
            // 
            // incubatorPanelHeader
            // 
            this.incubatorPanelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.incubatorPanelHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.incubatorPanelHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.incubatorPanelHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.incubatorPanelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.incubatorPanelHeader.Location = new System.Drawing.Point(10, 1262);
            this.incubatorPanelHeader.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.incubatorPanelHeader.Name = "incubatorPanelHeader";
            this.incubatorPanelHeader.Padding = new System.Windows.Forms.Padding(5);
            this.incubatorPanelHeader.Size = new System.Drawing.Size(6189, 25);
            // 
            // 
            // 
            this.incubatorPanelHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.incubatorPanelHeader.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.incubatorPanelHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.incubatorPanelHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.incubatorPanelHeader.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.incubatorPanelHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.incubatorPanelHeader.Style.GradientAngle = 90;
            this.incubatorPanelHeader.TabIndex = 0;
            this.incubatorPanelHeader.Text = "Incubator";
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx4.Location = new System.Drawing.Point(10, 79);
            this.panelEx4.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx4.Size = new System.Drawing.Size(6188, 27);
            // 
            // 
            // 
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 2;
            this.panelEx4.Text = "General";
            // 
            // enableSnapResultDumpingCheckBox
            // 
            this.enableSnapResultDumpingCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.enableSnapResultDumpingCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableSnapResultDumpingCheckBox.Location = new System.Drawing.Point(20, 600);
            this.enableSnapResultDumpingCheckBox.Name = "enableSnapResultDumpingCheckBox";
            this.enableSnapResultDumpingCheckBox.Size = new System.Drawing.Size(148, 15);
            this.enableSnapResultDumpingCheckBox.TabIndex = 22;
            this.enableSnapResultDumpingCheckBox.Text = "Dump snap info to journal";
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx5.Location = new System.Drawing.Point(3, 535);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx5.Size = new System.Drawing.Size(6188, 27);
            // 
            // 
            // 
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 20;
            this.panelEx5.Text = "Miscellaneous";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 712);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Mini toolbar max opacity (0.0 - 1.0):";
            // 
            // miniToolbarOpacityTextbox
            // 
            this.miniToolbarOpacityTextbox.Location = new System.Drawing.Point(203, 703);
            this.miniToolbarOpacityTextbox.Name = "miniToolbarOpacityTextbox";
            this.miniToolbarOpacityTextbox.Size = new System.Drawing.Size(74, 20);
            this.miniToolbarOpacityTextbox.TabIndex = 32;
            // 
            // showDebugTooltipsCheckBox
            // 
            this.showDebugTooltipsCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.showDebugTooltipsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showDebugTooltipsCheckBox.Location = new System.Drawing.Point(20, 112);
            this.showDebugTooltipsCheckBox.Name = "showDebugTooltipsCheckBox";
            this.showDebugTooltipsCheckBox.Size = new System.Drawing.Size(121, 15);
            this.showDebugTooltipsCheckBox.TabIndex = 3;
            this.showDebugTooltipsCheckBox.Text = "Show debug tooltips";
            // 
            // labelZoomFactor
            // 
            this.labelZoomFactor.AutoSize = true;
            this.labelZoomFactor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelZoomFactor.Location = new System.Drawing.Point(23, 682);
            this.labelZoomFactor.Name = "labelZoomFactor";
            this.labelZoomFactor.Size = new System.Drawing.Size(67, 13);
            this.labelZoomFactor.TabIndex = 29;
            this.labelZoomFactor.Text = "Zoom factor:";
            // 
            // zoomFactorTextbox
            // 
            this.zoomFactorTextbox.Location = new System.Drawing.Point(108, 673);
            this.zoomFactorTextbox.Name = "zoomFactorTextbox";
            this.zoomFactorTextbox.Size = new System.Drawing.Size(45, 20);
            this.zoomFactorTextbox.TabIndex = 30;
            this.zoomFactorTextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // showPerformanceReportCheckBox
            // 
            this.showPerformanceReportCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.showPerformanceReportCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showPerformanceReportCheckBox.Location = new System.Drawing.Point(20, 338);
            this.showPerformanceReportCheckBox.Name = "showPerformanceReportCheckBox";
            this.showPerformanceReportCheckBox.Size = new System.Drawing.Size(152, 15);
            this.showPerformanceReportCheckBox.TabIndex = 15;
            this.showPerformanceReportCheckBox.Text = "Show Performance Report";
            // 
            // debugShowIntermediateSurfacesCheckBox
            // 
            this.debugShowIntermediateSurfacesCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.debugShowIntermediateSurfacesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.debugShowIntermediateSurfacesCheckBox.Location = new System.Drawing.Point(20, 577);
            this.debugShowIntermediateSurfacesCheckBox.Name = "debugShowIntermediateSurfacesCheckBox";
            this.debugShowIntermediateSurfacesCheckBox.Size = new System.Drawing.Size(163, 15);
            this.debugShowIntermediateSurfacesCheckBox.TabIndex = 21;
            this.debugShowIntermediateSurfacesCheckBox.Text = "Debug intermediate surfaces";
            // 
            // autoPreviewThresholdTextBox
            // 
            this.autoPreviewThresholdTextBox.Location = new System.Drawing.Point(203, 730);
            this.autoPreviewThresholdTextBox.Name = "autoPreviewThresholdTextBox";
            this.autoPreviewThresholdTextBox.Size = new System.Drawing.Size(65, 20);
            this.autoPreviewThresholdTextBox.TabIndex = 34;
            this.autoPreviewThresholdTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(24, 739);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Auto preview threshold:";
            // 
            // defaultComponentCheckBox
            // 
            this.defaultComponentCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.defaultComponentCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.defaultComponentCheckBox.Location = new System.Drawing.Point(20, 131);
            this.defaultComponentCheckBox.Name = "defaultComponentCheckBox";
            this.defaultComponentCheckBox.Size = new System.Drawing.Size(295, 15);
            this.defaultComponentCheckBox.TabIndex = 4;
            this.defaultComponentCheckBox.Text = "Create default transformed component (restart required)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 760);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 35;
            this.label4.Text = "JTOpen Option:";
            // 
            // jtOpenOptionComboBox
            // 
            this.jtOpenOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jtOpenOptionComboBox.FormattingEnabled = true;
            this.jtOpenOptionComboBox.Location = new System.Drawing.Point(203, 757);
            this.jtOpenOptionComboBox.Name = "jtOpenOptionComboBox";
            this.jtOpenOptionComboBox.Size = new System.Drawing.Size(121, 21);
            this.jtOpenOptionComboBox.TabIndex = 36;
            // 
            // useTaskDialogEmulationCheckBox
            // 
            this.useTaskDialogEmulationCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.useTaskDialogEmulationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useTaskDialogEmulationCheckBox.Location = new System.Drawing.Point(20, 617);
            this.useTaskDialogEmulationCheckBox.Name = "useTaskDialogEmulationCheckBox";
            this.useTaskDialogEmulationCheckBox.Size = new System.Drawing.Size(214, 15);
            this.useTaskDialogEmulationCheckBox.TabIndex = 25;
            this.useTaskDialogEmulationCheckBox.Text = "Use emulation mode for UITaskDialogs";
            // 
            // dragThresholdTextBox
            // 
            this.dragThresholdTextBox.Location = new System.Drawing.Point(107, 647);
            this.dragThresholdTextBox.Name = "dragThresholdTextBox";
            this.dragThresholdTextBox.Size = new System.Drawing.Size(46, 20);
            this.dragThresholdTextBox.TabIndex = 27;
            this.dragThresholdTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(23, 656);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Drag threshold:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(159, 656);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "ms";
            // 
            // groupBoxArccBall
            // 
            this.groupBoxArccBall.Controls.Add(this.label10);
            this.groupBoxArccBall.Controls.Add(this.arcBallShowRangeCheckBox);
            this.groupBoxArccBall.Controls.Add(this.label9);
            this.groupBoxArccBall.Controls.Add(this.arcBallDiameterTextBox);
            this.groupBoxArccBall.Location = new System.Drawing.Point(415, 335);
            this.groupBoxArccBall.Name = "groupBoxArccBall";
            this.groupBoxArccBall.Size = new System.Drawing.Size(136, 63);
            this.groupBoxArccBall.TabIndex = 19;
            this.groupBoxArccBall.TabStop = false;
            this.groupBoxArccBall.Text = "ArcBall";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(117, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "p";
            // 
            // arcBallShowRangeCheckBox
            // 
            this.arcBallShowRangeCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.arcBallShowRangeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.arcBallShowRangeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.arcBallShowRangeCheckBox.Location = new System.Drawing.Point(14, 38);
            this.arcBallShowRangeCheckBox.Name = "arcBallShowRangeCheckBox";
            this.arcBallShowRangeCheckBox.Size = new System.Drawing.Size(85, 15);
            this.arcBallShowRangeCheckBox.TabIndex = 3;
            this.arcBallShowRangeCheckBox.Text = "Show Range";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(14, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Diameter:";
            // 
            // arcBallDiameterTextBox
            // 
            this.arcBallDiameterTextBox.Location = new System.Drawing.Point(72, 16);
            this.arcBallDiameterTextBox.Name = "arcBallDiameterTextBox";
            this.arcBallDiameterTextBox.Size = new System.Drawing.Size(40, 20);
            this.arcBallDiameterTextBox.TabIndex = 1;
            // 
            // developerOptionPanelEx
            // 
            this.developerOptionPanelEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.developerOptionPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.developerOptionPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.developerOptionPanelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.developerOptionPanelEx.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.developerOptionPanelEx.Location = new System.Drawing.Point(10, 1735);
            this.developerOptionPanelEx.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.developerOptionPanelEx.Name = "developerOptionPanelEx";
            this.developerOptionPanelEx.Padding = new System.Windows.Forms.Padding(5);
            this.developerOptionPanelEx.Size = new System.Drawing.Size(6189, 25);
            // 
            // 
            // 
            this.developerOptionPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.developerOptionPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.developerOptionPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.developerOptionPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.developerOptionPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.developerOptionPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.developerOptionPanelEx.Style.GradientAngle = 90;
            this.developerOptionPanelEx.TabIndex = 0;
            this.developerOptionPanelEx.Text = "Developer Debug Options";
            // 
            // incubatorTablePanel
            // 
            this.incubatorTablePanel.AutoSize = true;
            this.incubatorTablePanel.ColumnCount = 3;
            this.incubatorTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.incubatorTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.incubatorTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.incubatorTablePanel.Location = new System.Drawing.Point(20, 1291);
            this.incubatorTablePanel.Name = "incubatorTablePanel";
            this.incubatorTablePanel.RowCount = 2;
            this.incubatorTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.incubatorTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.incubatorTablePanel.MinimumSize = new System.Drawing.Size(1000, 5);
            this.incubatorTablePanel.MaximumSize = new System.Drawing.Size(2000, 428);
            this.incubatorTablePanel.TabIndex = 38;
            this.incubatorTablePanel.AutoScroll = true;
            // 
            // debugOptionsTablePanel
            // 
            this.debugOptionsTablePanel.AutoSize = true;
            this.debugOptionsTablePanel.ColumnCount = 3;
            this.debugOptionsTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.debugOptionsTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.debugOptionsTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.debugOptionsTablePanel.Location = new System.Drawing.Point(20, 1767);
            this.debugOptionsTablePanel.Name = "debugOptionsTablePanel";
            this.debugOptionsTablePanel.RowCount = 2;
            this.debugOptionsTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.debugOptionsTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.debugOptionsTablePanel.MinimumSize = new System.Drawing.Size(1000, 5);
            this.debugOptionsTablePanel.MaximumSize = new System.Drawing.Size(2000, 528);
            this.debugOptionsTablePanel.TabIndex = 38;
            this.debugOptionsTablePanel.AutoScroll = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelEx6
            // 
            this.panelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx6.Location = new System.Drawing.Point(10, 2304);
            this.panelEx6.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx6.Size = new System.Drawing.Size(6172, 25);
            // 
            // 
            // 
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 0;
            this.panelEx6.Text = "ACIS Debug Options";
            // 
            // acisDebugOptionsPanel
            // 
            this.acisDebugOptionsPanel.AutoSize = true;
            this.acisDebugOptionsPanel.ColumnCount = 3;
            this.acisDebugOptionsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.acisDebugOptionsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.acisDebugOptionsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.acisDebugOptionsPanel.Location = new System.Drawing.Point(20, 2329);
            this.acisDebugOptionsPanel.Name = "acisDebugOptionsPanel";
            this.acisDebugOptionsPanel.RowCount = 2;
            this.acisDebugOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.acisDebugOptionsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.acisDebugOptionsPanel.MinimumSize = new System.Drawing.Size(1000, 5);
            this.acisDebugOptionsPanel.MaximumSize = new System.Drawing.Size(2000, 400);
            this.acisDebugOptionsPanel.TabIndex = 38;
            this.acisDebugOptionsPanel.AutoScroll = true;
            // 
            // repairToleranceLabel
            // 
            this.repairToleranceLabel.AutoSize = true;
            this.repairToleranceLabel.Location = new System.Drawing.Point(24, 788);
            this.repairToleranceLabel.Name = "repairToleranceLabel";
            this.repairToleranceLabel.Size = new System.Drawing.Size(88, 13);
            this.repairToleranceLabel.TabIndex = 39;
            this.repairToleranceLabel.Text = "Repair tolerance:";
            // 
            // repairToleranceTextBox
            // 
            this.repairToleranceTextBox.Location = new System.Drawing.Point(203, 785);
            this.repairToleranceTextBox.Name = "repairToleranceTextBox";
            this.repairToleranceTextBox.Size = new System.Drawing.Size(121, 20);
            this.repairToleranceTextBox.TabIndex = 40;
            // 
            // modelerInternalCheckLevelComboBox
            // 
            this.modelerInternalCheckLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modelerInternalCheckLevelComboBox.FormattingEnabled = true;
            this.modelerInternalCheckLevelComboBox.Location = new System.Drawing.Point(203, 812);
            this.modelerInternalCheckLevelComboBox.Name = "modelerInternalCheckLevelComboBox";
            this.modelerInternalCheckLevelComboBox.Size = new System.Drawing.Size(121, 21);
            this.modelerInternalCheckLevelComboBox.TabIndex = 41;
            // 
            // modelerInternalCheckLevelLabel
            // 
            this.modelerInternalCheckLevelLabel.AutoSize = true;
            this.modelerInternalCheckLevelLabel.Location = new System.Drawing.Point(24, 815);
            this.modelerInternalCheckLevelLabel.Name = "modelerInternalCheckLevelLabel";
            this.modelerInternalCheckLevelLabel.Size = new System.Drawing.Size(143, 13);
            this.modelerInternalCheckLevelLabel.TabIndex = 42;
            this.modelerInternalCheckLevelLabel.Text = "Modeler internal check level:";
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx3.Location = new System.Drawing.Point(10, 882);
            this.panelEx3.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx3.Size = new System.Drawing.Size(6188, 27);
            // 
            // 
            // 
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 20;
            this.panelEx3.Text = "Modeler faceting accuracy settings";
            // 
            // overrideDefaultFacetingParametersCheckBox
            // 
            this.overrideDefaultFacetingParametersCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.overrideDefaultFacetingParametersCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.overrideDefaultFacetingParametersCheckBox.Location = new System.Drawing.Point(20, 911);
            this.overrideDefaultFacetingParametersCheckBox.Name = "overrideDefaultFacetingParametersCheckBox";
            this.overrideDefaultFacetingParametersCheckBox.Size = new System.Drawing.Size(201, 15);
            this.overrideDefaultFacetingParametersCheckBox.TabIndex = 21;
            this.overrideDefaultFacetingParametersCheckBox.Text = "Override default faceting parameters";
            // 
            // surfaceDeviationFactorLabel
            // 
            this.surfaceDeviationFactorLabel.AutoSize = true;
            this.surfaceDeviationFactorLabel.Location = new System.Drawing.Point(20, 944);
            this.surfaceDeviationFactorLabel.Name = "surfaceDeviationFactorLabel";
            this.surfaceDeviationFactorLabel.Size = new System.Drawing.Size(170, 13);
            this.surfaceDeviationFactorLabel.TabIndex = 31;
            this.surfaceDeviationFactorLabel.Text = "Additional surface deviation factor:";
            // 
            // surfaceDeviationFactorCheckBox
            // 
            this.surfaceDeviationFactorCheckBox.Location = new System.Drawing.Point(198, 935);
            this.surfaceDeviationFactorCheckBox.Name = "surfaceDeviationFactorCheckBox";
            this.surfaceDeviationFactorCheckBox.Size = new System.Drawing.Size(116, 20);
            this.surfaceDeviationFactorCheckBox.TabIndex = 32;
            // 
            // curveDeviationFactorLabel
            // 
            this.curveDeviationFactorLabel.AutoSize = true;
            this.curveDeviationFactorLabel.Location = new System.Drawing.Point(20, 972);
            this.curveDeviationFactorLabel.Name = "curveDeviationFactorLabel";
            this.curveDeviationFactorLabel.Size = new System.Drawing.Size(162, 13);
            this.curveDeviationFactorLabel.TabIndex = 31;
            this.curveDeviationFactorLabel.Text = "Additional curve deviation factor:";
            // 
            // curveDeviationFactorCheckBox
            // 
            this.curveDeviationFactorCheckBox.Location = new System.Drawing.Point(198, 963);
            this.curveDeviationFactorCheckBox.Name = "curveDeviationFactorCheckBox";
            this.curveDeviationFactorCheckBox.Size = new System.Drawing.Size(116, 20);
            this.curveDeviationFactorCheckBox.TabIndex = 32;
            // 
            // renderingQualityDataGridView
            // 
            this.renderingQualityDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.renderingQualityDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.renderingQualityDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.renderingQualityDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.renderingQualityDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.renderingQualityDataGridView.Location = new System.Drawing.Point(18, 989);
            this.renderingQualityDataGridView.Name = "renderingQualityDataGridView";
            this.renderingQualityDataGridView.Size = new System.Drawing.Size(3011, 254);
            this.renderingQualityDataGridView.TabIndex = 44;
            // 
            // uiToleranceLabel
            // 
            this.uiToleranceLabel.AutoSize = true;
            this.uiToleranceLabel.Location = new System.Drawing.Point(23, 843);
            this.uiToleranceLabel.Name = "uiToleranceLabel";
            this.uiToleranceLabel.Size = new System.Drawing.Size(72, 13);
            this.uiToleranceLabel.TabIndex = 42;
            this.uiToleranceLabel.Text = "UI Tolerance:";
            // 
            // uiToleranceComboBox
            // 
            this.uiToleranceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiToleranceComboBox.FormattingEnabled = true;
            this.uiToleranceComboBox.Location = new System.Drawing.Point(203, 839);
            this.uiToleranceComboBox.Name = "uiToleranceComboBox";
            this.uiToleranceComboBox.Size = new System.Drawing.Size(121, 21);
            this.uiToleranceComboBox.TabIndex = 41;
            // 
            // fastMouseThresholdSlider
            // 
            // 
            // 
            // 
            this.fastMouseThresholdSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fastMouseThresholdSlider.LabelWidth = 120;
            this.fastMouseThresholdSlider.Location = new System.Drawing.Point(20, 408);
            this.fastMouseThresholdSlider.Maximum = 1000;
            this.fastMouseThresholdSlider.Minimum = 100;
            this.fastMouseThresholdSlider.Name = "fastMouseThresholdSlider";
            this.fastMouseThresholdSlider.Size = new System.Drawing.Size(531, 23);
            this.fastMouseThresholdSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.fastMouseThresholdSlider.TabIndex = 45;
            this.fastMouseThresholdSlider.Text = "Fast mouse threshold:";
            this.fastMouseThresholdSlider.Value = 0;
            // 
            // panelEx7
            // 
            this.panelEx7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx7.Location = new System.Drawing.Point(4, 445);
            this.panelEx7.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Padding = new System.Windows.Forms.Padding(5);
            this.panelEx7.Size = new System.Drawing.Size(6187, 27);
            // 
            // 
            // 
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            this.panelEx7.TabIndex = 14;
            this.panelEx7.Text = "Recovery";
            // 
            // recoverDocumentCheckBox
            // 
            this.recoverDocumentCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.recoverDocumentCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recoverDocumentCheckBox.HelpTooltip = "This option can be used to load a corrupted .scdoc file. Please note that the desi" +
                "gn should be checked thoroughly after loading with this option enabled.";
            this.recoverDocumentCheckBox.Location = new System.Drawing.Point(16, 477);
            this.recoverDocumentCheckBox.Name = "recoverDocumentCheckBox";
            this.recoverDocumentCheckBox.Size = new System.Drawing.Size(224, 15);
            this.recoverDocumentCheckBox.TabIndex = 21;
            this.recoverDocumentCheckBox.Text = "Attempt document recovery when loading";
            // 
            // LoadCheckCheckBox
            // 
            this.LoadCheckCheckBox.AutoSize = true;
            this.LoadCheckCheckBox.Location = new System.Drawing.Point(358, 477);
            this.LoadCheckCheckBox.Name = "LoadCheckCheckBox";
            this.LoadCheckCheckBox.Size = new System.Drawing.Size(102, 17);
            this.LoadCheckCheckBox.TabIndex = 46;
            this.LoadCheckCheckBox.Text = "Check load time";
            this.LoadCheckCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 507);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Lightweight load time threshold";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(358, 507);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "Full load time threshold";
            // 
            // FullLoadUpDown
            // 
            this.FullLoadUpDown.Location = new System.Drawing.Point(491, 503);
            this.FullLoadUpDown.Name = "FullLoadUpDown";
            this.FullLoadUpDown.Size = new System.Drawing.Size(50, 20);
            this.FullLoadUpDown.TabIndex = 49;
            // 
            // LightweightLoadUpDown
            // 
            this.LightweightLoadUpDown.Location = new System.Drawing.Point(195, 503);
            this.LightweightLoadUpDown.Name = "LightweightLoadUpDown";
            this.LightweightLoadUpDown.Size = new System.Drawing.Size(49, 20);
            this.LightweightLoadUpDown.TabIndex = 50;
            // 
            // meshIncludeMassPropsValidationCheckBox
            // 
            this.meshIncludeMassPropsValidationCheckBox.AutoSize = true;
            // 
            // 
            // 
            this.meshIncludeMassPropsValidationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.meshIncludeMassPropsValidationCheckBox.Location = new System.Drawing.Point(226, 197);
            this.meshIncludeMassPropsValidationCheckBox.Name = "meshIncludeMassPropsValidationCheckBox";
            this.meshIncludeMassPropsValidationCheckBox.Size = new System.Drawing.Size(242, 15);
            this.meshIncludeMassPropsValidationCheckBox.TabIndex = 3;
            this.meshIncludeMassPropsValidationCheckBox.Text = "Include meshes in mass properties validation";
            // 
            // DebugOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.LightweightLoadUpDown);
            this.Controls.Add(this.FullLoadUpDown);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LoadCheckCheckBox);
            this.Controls.Add(this.fastMouseThresholdSlider);
            this.Controls.Add(this.renderingQualityDataGridView);
            this.Controls.Add(this.uiToleranceLabel);
            this.Controls.Add(this.modelerInternalCheckLevelLabel);
            this.Controls.Add(this.uiToleranceComboBox);
            this.Controls.Add(this.modelerInternalCheckLevelComboBox);
            this.Controls.Add(this.repairToleranceTextBox);
            this.Controls.Add(this.repairToleranceLabel);
            this.Controls.Add(this.debugOptionsTablePanel);
            this.Controls.Add(this.acisDebugOptionsPanel);
            this.Controls.Add(this.incubatorTablePanel);
            this.Controls.Add(this.groupBoxArccBall);
            this.Controls.Add(this.useTaskDialogEmulationCheckBox);
            this.Controls.Add(this.jtOpenOptionComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.defaultComponentCheckBox);
            this.Controls.Add(this.overrideDefaultFacetingParametersCheckBox);
            this.Controls.Add(this.recoverDocumentCheckBox);
            this.Controls.Add(this.debugShowIntermediateSurfacesCheckBox);
            this.Controls.Add(this.showPerformanceReportCheckBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelZoomFactor);
            this.Controls.Add(this.autoPreviewThresholdTextBox);
            this.Controls.Add(this.dragThresholdTextBox);
            this.Controls.Add(this.zoomFactorTextbox);
            this.Controls.Add(this.meshIncludeMassPropsValidationCheckBox);
            this.Controls.Add(this.showDebugTooltipsCheckBox);
            this.Controls.Add(this.curveDeviationFactorCheckBox);
            this.Controls.Add(this.surfaceDeviationFactorCheckBox);
            this.Controls.Add(this.miniToolbarOpacityTextbox);
            this.Controls.Add(this.curveDeviationFactorLabel);
            this.Controls.Add(this.surfaceDeviationFactorLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx5);
            this.Controls.Add(this.enableSnapResultDumpingCheckBox);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.developerOptionPanelEx);
            this.Controls.Add(this.panelEx6);
            this.Controls.Add(this.incubatorPanelHeader);
            this.Controls.Add(this.panelEx7);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.groupBoxModeler);
            this.Controls.Add(this.validateDuringReplayCheckBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.areaAccuracyTextbox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lengthAccuracyTextbox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.meshStatisticsAccuracyTextbox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DebugOptionsControl";
            this.Size = new System.Drawing.Size(498, 2632);
            this.groupBoxModeler.ResumeLayout(false);
            this.groupBoxModeler.PerformLayout();
            this.groupBoxArccBall.ResumeLayout(false);
            this.groupBoxArccBall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.renderingQualityDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullLoadUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightweightLoadUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion
    }
}
