/*
 * Shows the mesh, boundary-layer and blocking defaults from UserSettings.Default as an options
 * panel and writes them back when the panel is saved. The constructor only builds the controls.
 * OnLoad fills them from the settings, lays them out and hides rows, and the selection handlers
 * then keep dependent rows enabled or visible. Numeric text boxes are tied to the settings objects
 * through data binding, while combos, up-downs and check boxes are copied in SaveChanges. Four
 * sliders drive their paired text boxes through ValueChanging handlers, and a change to the
 * advanced-tools setting refreshes the active window and can recompute its blocking meshes.
 */
namespace OblaLio
{
	/// <summary>
	/// Acts as its own INumericTextBoxInfo, so each numeric text box initialized with this control
	/// reads its units from hasUnits and reports errors on errorProvider1.
	/// </summary>
	internal class AnalysisMeshOptionsControl : BaseOptionsPanelControl, INumericTextBoxInfo
	{
		/// <summary>
		/// Source of the units; CurrentUnits reads it anew on every access, so unit changes after
		/// construction are seen.
		/// </summary>
		private readonly global::OblaLio.Numeric.IHasUnits hasUnits;

		/// <summary>
		/// Set by the check-changed handler and true while the check box differs from the stored
		/// setting; SaveChanges reads it to decide whether the active window needs refreshing.
		/// </summary>
		private bool enableAdvancedToolsModified;

		/// <summary>
		/// Like enableAdvancedToolsModified, each of these flags is recomputed from the stored
		/// setting on every check change of its box.
		/// </summary>
		private bool normalProjectionModified;

		private bool associateInnerModified;

		private bool meshMethodModified;

		private bool useSplitAngleModified;

		/// <summary>
		/// Owns components created with it, such as errorProvider1, and is disposed in Dispose.
		/// </summary>
		private global::System.ComponentModel.IContainer components;

		private global::DevComponents.DotNetBar.PanelEx panelEx1;

		private global::System.Windows.Forms.Label lblCollisionAvoidance;

		private global::System.Windows.Forms.Label lblMaxAngle;

		private global::System.Windows.Forms.Label lblFilletRatio;

		private global::System.Windows.Forms.Label lblSmoothIter;

		/// <summary>
		/// Handed to the numeric text boxes through INumericTextBoxInfo.ErrorProvider.
		/// </summary>
		private global::System.Windows.Forms.ErrorProvider errorProvider1;

		private global::OblaLio.NumericTextBox txtTransitionRatio;

		private global::System.Windows.Forms.Label lblGrowthRate;

		private global::System.Windows.Forms.Label lblMaxLayers;

		private global::System.Windows.Forms.Label lblTransitionRatio;

		private global::OblaLio.Controls.SCComboBoxEx comboInflationOptions;

		private global::System.Windows.Forms.Label lblInflationOptions;

		private global::System.Windows.Forms.Label lblAspectRatio;

		private global::OblaLio.NumericTextBox txtAspectRatio;

		private global::System.Windows.Forms.Label lblFirstAspectRatio;

		private global::OblaLio.LengthNumericTextBox txtFirstLayerHeight;

		private global::System.Windows.Forms.Label lblFirstLayerHeight;

		private global::OblaLio.LengthNumericTextBox txtMaxThickness;

		private global::System.Windows.Forms.Label lblMaxThickness;

		private global::System.Windows.Forms.Label lblNumLayers;

		private global::OblaLio.Controls.SCComboBoxEx comboGrowthRateType;

		private global::System.Windows.Forms.Label lblGapFactor;

		private global::System.Windows.Forms.Label lblFixFirstLayer;

		private global::System.Windows.Forms.Label lblUseSmoothing;

		private global::System.Windows.Forms.Label lblGrowthRateType;

		private global::System.Windows.Forms.Label lblMaxHeightOverBase;

		private global::System.Windows.Forms.NumericUpDown updownMaxLayers;

		private global::OblaLio.NumericTextBox txtFirstAspectRatio;

		private global::System.Windows.Forms.NumericUpDown updownNumLayers;

		private global::System.Windows.Forms.ComboBox comboFixFirstLayer;

		private global::System.Windows.Forms.ComboBox comboCollisionAvoidance;

		private global::OblaLio.NumericTextBox txtGrowthRate;

		private global::System.Windows.Forms.NumericUpDown updownSmoothingIteration;

		private global::OblaLio.Controls.SCComboBoxEx comboUsePostSmoothing;

		private global::OblaLio.NumericTextBox txtFilletRatio;

		private global::OblaLio.AngleNumericTextBox txtMaxAngle;

		private global::OblaLio.NumericTextBox txtMaxHeightOverBase;

		private global::OblaLio.NumericTextBox txtGapFactor;

		/// <summary>
		/// Each slider is paired with the text box of the same row, for example barGapFactor with
		/// txtGapFactor, and pushes its mapped value into that box through its ValueChanging
		/// handler.
		/// </summary>
		private global::DevComponents.DotNetBar.Controls.Slider barFilletRatio;

		private global::DevComponents.DotNetBar.Controls.Slider barMaxAngle;

		private global::DevComponents.DotNetBar.Controls.Slider barMaxHeightOverBase;

		private global::DevComponents.DotNetBar.Controls.Slider barGapFactor;

		private global::System.Windows.Forms.GroupBox groupBox1;

		private global::DevComponents.DotNetBar.PanelEx panelEx2;

		private global::System.Windows.Forms.NumericUpDown threadsUpDown;

		private global::System.Windows.Forms.CheckBox multiThreadingCheckBox;

		private global::System.Windows.Forms.Label threadsLabel;

		private global::System.Windows.Forms.CheckBox parallelBlkCheckBox;

		private global::System.Windows.Forms.CheckBox enableAdvancedCheckBox;

		private global::System.Windows.Forms.CheckBox normalProjectionCheckBox;

		private global::System.Windows.Forms.CheckBox associateInnerCheckBox;

		private global::System.Windows.Forms.CheckBox meshMethodCheckBox;

		private global::System.Windows.Forms.CheckBox useSplitAngleCheckBox;

		private global::OblaLio.AngleNumericTextBox splitAngleTextBox;

		private global::DevComponents.DotNetBar.PanelEx panelEx3;

		private global::DevComponents.DotNetBar.PanelEx panelEx4;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.CheckBox curvatureCheckBox;

		private global::System.Windows.Forms.CheckBox proximityCheckBox;

		private global::OblaLio.Controls.SCComboBoxEx scComboBoxEx1;

		private global::System.Windows.Forms.CheckBox biasEdgeSizesCheckBox;

		private global::System.Windows.Forms.Label label2;

		private global::OblaLio.Controls.SCComboBoxEx scComboBoxEx2;

		/// <summary>
		/// Stores the unit source before InitializeComponent runs; no setting values are loaded
		/// here, only in OnLoad.
		/// </summary>
		public AnalysisMeshOptionsControl(global::OblaLio.Numeric.IHasUnits hasUnits)
		{
			this.hasUnits = hasUnits;
			InitializeComponent();
		}

		/// <summary>
		/// Returns early in the designer, so no settings are read and no layout changes at design
		/// time. Values are loaded first, AlignControls then positions the rows, and
		/// SetControlsVisibility moves panels using those aligned positions.
		/// </summary>
		protected override void OnLoad(global::System.EventArgs e)
		{
			base.OnLoad(e);
			if (base.DesignMode)
			{
				return;
			}
			InitializeMeshOptions();
			InitializeBoundaryLayersControls();
			// Must run after InitializeBoundaryLayersControls. Selecting the inflation option
			// there raises comboInflationOptions_SelectedIndexChanged, which sets the state of
			// threadsUpDown and splitAngleTextBox from check boxes not yet loaded. The assignments
			// in this method put their state back from the settings.
			InitializeBlockingControls();
			AlignControls();
			SetControlsVisibility();
			DisableControlsIfNecessary();
		}

		/// <summary>
		/// labels and fields are parallel arrays: the label at index i belongs to the field at
		/// index i, so both must keep the same order and length of 18. Four of the fields are
		/// sliders whose text boxes sit beside them, paired by index in sliders and
		/// sliderTextBoxes.
		/// </summary>
		private void AlignControls()
		{
			global::System.Windows.Forms.Control[] labels = new global::System.Windows.Forms.Control[18] { lblInflationOptions, lblTransitionRatio, lblFirstAspectRatio, lblFirstLayerHeight, lblMaxLayers, lblNumLayers, lblGrowthRate, lblMaxThickness, lblAspectRatio, lblCollisionAvoidance,
				lblFixFirstLayer, lblGapFactor, lblMaxHeightOverBase, lblGrowthRateType, lblMaxAngle, lblFilletRatio, lblUseSmoothing, lblSmoothIter };
			global::System.Windows.Forms.Control[] fields = new global::System.Windows.Forms.Control[18] { comboInflationOptions, txtTransitionRatio, txtFirstAspectRatio, txtFirstLayerHeight, updownMaxLayers, updownNumLayers, txtGrowthRate, txtMaxThickness, txtAspectRatio, comboCollisionAvoidance,
				comboFixFirstLayer, barGapFactor, barMaxHeightOverBase, comboGrowthRateType, barMaxAngle, barFilletRatio, comboUsePostSmoothing, updownSmoothingIteration };
			global::System.Windows.Forms.Control[] sliders = new global::System.Windows.Forms.Control[4] { barGapFactor, barMaxHeightOverBase, barMaxAngle, barFilletRatio };
			global::System.Windows.Forms.Control[] sliderTextBoxes = new global::System.Windows.Forms.Control[4] { txtGapFactor, txtMaxHeightOverBase, txtMaxAngle, txtFilletRatio };
			// Shifts the inflation-option row and the smoothing-iteration row by 8 before the
			// spacing calls below run.
			FormHelper.ShiftControlsVertically(new global::System.Windows.Forms.Control[4] { lblInflationOptions, comboInflationOptions, lblSmoothIter, updownSmoothingIteration }, 8);
			FormHelper.SetEqualVerticalLocationIncrements(labels, -1);
			FormHelper.SetEqualVerticalLocationIncrements(fields, -1);
			FormHelper.PositionControlsToRight(labels, fields, 10);
			// Gives each slider's text box the slider's Y, pairing sliders and text boxes by
			// index.
			foreach (global::OblaLio.Collections.Pair<global::System.Windows.Forms.Control, global::System.Windows.Forms.Control> item in global::OblaLio.Collections.Walk.InParallel(sliders, sliderTextBoxes))
			{
				item.Second.Location = new global::System.Drawing.Point(item.Second.Location.X, item.First.Location.Y);
			}
			// Every field takes the width of the widest one, so widths of 120, 150 and 90 all
			// become 150. The slider text boxes are placed to the right only afterwards, so they
			// follow the sliders' final widths.
			int width = global::System.Linq.Enumerable.Max(fields, (global::System.Windows.Forms.Control c) => c.Width);
			foreach (global::System.Windows.Forms.Control control in fields)
			{
				control.Width = width;
			}
			FormHelper.PositionControlsToRight(sliders, sliderTextBoxes, 10);
			// Lines up each of the five blocking check boxes with groupBox1 on the left side.
			FormHelper.AlignControls(groupBox1, enableAdvancedCheckBox, FormHelper.Alignment.LeftSide);
			FormHelper.AlignControls(groupBox1, normalProjectionCheckBox, FormHelper.Alignment.LeftSide);
			FormHelper.AlignControls(groupBox1, associateInnerCheckBox, FormHelper.Alignment.LeftSide);
			FormHelper.AlignControls(groupBox1, meshMethodCheckBox, FormHelper.Alignment.LeftSide);
			FormHelper.AlignControls(groupBox1, useSplitAngleCheckBox, FormHelper.Alignment.LeftSide);
			FormHelper.PositionControlsToRight(new global::System.Windows.Forms.Control[1] { threadsLabel }, new global::System.Windows.Forms.Control[1] { threadsUpDown }, 10);
			// The group box grows to fit its lowest and rightmost child, plus a 10 px margin.
			// Example: Width 300 and maxRight 320 add 30 to the width. It is never shrunk.
			int maxRight = 0;
			int maxBottom = 0;
			foreach (global::System.Windows.Forms.Control child in groupBox1.Controls)
			{
				if (child.Right > maxRight)
				{
					maxRight = child.Right;
				}
				if (child.Bottom > maxBottom)
				{
					maxBottom = child.Bottom;
				}
			}
			if (groupBox1.Width < maxRight)
			{
				groupBox1.Size = new global::System.Drawing.Size(groupBox1.Size.Width + maxRight - groupBox1.Width + 10, groupBox1.Size.Height);
			}
			if (groupBox1.Height < maxBottom)
			{
				groupBox1.Size = new global::System.Drawing.Size(groupBox1.Size.Width, groupBox1.Size.Height + maxBottom - groupBox1.Height + 10);
			}
		}

		/// <summary>
		/// When MelmedexAutoMeshing is off, hides every advanced inflation row (label, field,
		/// slider and slider text box) and moves panelEx2, enableAdvancedCheckBox and groupBox1 up
		/// by the same offset to close the gap.
		/// </summary>
		private void SetControlsVisibility()
		{
			if (!IncubatorOptions.MelmedexAutoMeshing)
			{
				lblCollisionAvoidance.Visible = false;
				lblFixFirstLayer.Visible = false;
				lblGapFactor.Visible = false;
				lblMaxHeightOverBase.Visible = false;
				lblGrowthRateType.Visible = false;
				lblMaxAngle.Visible = false;
				lblFilletRatio.Visible = false;
				lblUseSmoothing.Visible = false;
				lblSmoothIter.Visible = false;
				comboCollisionAvoidance.Visible = false;
				comboFixFirstLayer.Visible = false;
				barGapFactor.Visible = false;
				barMaxHeightOverBase.Visible = false;
				comboGrowthRateType.Visible = false;
				barMaxAngle.Visible = false;
				barFilletRatio.Visible = false;
				comboUsePostSmoothing.Visible = false;
				updownSmoothingIteration.Visible = false;
				barGapFactor.Visible = false;
				barMaxHeightOverBase.Visible = false;
				barMaxAngle.Visible = false;
				barFilletRatio.Visible = false;
				txtGapFactor.Visible = false;
				txtMaxHeightOverBase.Visible = false;
				txtMaxAngle.Visible = false;
				txtFilletRatio.Visible = false;
				// The offset leaves panelEx2 10 px below the top of the hidden collision-avoidance
				// row. With panelEx2 at Y 400 and the label at Y 250, the offset is 140 and
				// panelEx2 moves to 260.
				int offset = panelEx2.Location.Y - lblCollisionAvoidance.Location.Y - 10;
				panelEx2.Location = new global::System.Drawing.Point(panelEx2.Location.X, panelEx2.Location.Y - offset);
				enableAdvancedCheckBox.Location = new global::System.Drawing.Point(enableAdvancedCheckBox.Location.X, enableAdvancedCheckBox.Location.Y - offset);
				groupBox1.Location = new global::System.Drawing.Point(groupBox1.Location.X, groupBox1.Location.Y - offset);
			}
		}

		/// <summary>
		/// Copies combo, up-down and check-box states into the settings objects. The numeric text
		/// boxes are not copied, because their NumericValue bindings already write into
		/// InflationSettings and BlockingSettings.
		/// </summary>
		public override bool SaveChanges()
		{
			// Each cast from SelectedIndex to an enum holds only while that enum's values run 0,
			// 1, 2 and so on in declaration order, because the combos were filled in
			// Enum.GetValues order and selected by the (int) value.
			UserSettings.Default.InflationSettings.DefaultUsePostSmoothing = (InflationSettings.YesNoType)comboUsePostSmoothing.SelectedIndex;
			UserSettings.Default.InflationSettings.DefaultGrowthRateType = (InflationSettings.InflationGrowthRateType)comboGrowthRateType.SelectedIndex;
			UserSettings.Default.InflationSettings.DefaultInflationOption = (InflationSettings.InflationOptions)comboInflationOptions.SelectedIndex;
			UserSettings.Default.InflationSettings.DefaultFixFirstLayer = (InflationSettings.YesNoType)comboFixFirstLayer.SelectedIndex;
			UserSettings.Default.InflationSettings.DefaultCollisionAvoidance = (InflationSettings.CollisionAvoidance)comboCollisionAvoidance.SelectedIndex;
			// The uint casts take up-down values that the controls' Minimum and Maximum keep in
			// range; threadsUpDown stays between 1 and 1000.
			UserSettings.Default.InflationSettings.DefaultMaxLayers = (uint)updownMaxLayers.Value;
			UserSettings.Default.InflationSettings.DefaultNumLayers = (uint)updownNumLayers.Value;
			UserSettings.Default.InflationSettings.DefaultSmoothIteration = (uint)updownSmoothingIteration.Value;
			UserSettings.Default.InflationSettings.DefaultMaxLayers = (uint)updownMaxLayers.Value;
			UserSettings.Default.InflationSettings.DefaultNumLayers = (uint)updownNumLayers.Value;
			UserSettings.Default.InflationSettings.DefaultSmoothIteration = (uint)updownSmoothingIteration.Value;
			UserSettings.Default.BlockingSettings.AutomaticMultiThreading = multiThreadingCheckBox.Checked;
			UserSettings.Default.BlockingSettings.UseParallelPartBlocking = parallelBlkCheckBox.Checked;
			UserSettings.Default.BlockingSettings.NumberOfThreads = (uint)threadsUpDown.Value;
			UserSettings.Default.BlockingSettings.EnableAdvancedTools = enableAdvancedCheckBox.Checked;
			UserSettings.Default.BlockingSettings.NormalProjection = normalProjectionCheckBox.Checked;
			UserSettings.Default.BlockingSettings.AssociateInner = associateInnerCheckBox.Checked;
			// MeshMethod is stored as 1 or 0, and the load code reads any nonzero value as
			// checked.
			UserSettings.Default.BlockingSettings.MeshMethod = (meshMethodCheckBox.Checked ? 1 : 0);
			UserSettings.Default.BlockingSettings.UseSplitAngle = useSplitAngleCheckBox.Checked;
			UserSettings.Default.AmiMeshSettings.ElementOrderOption = (AmiMeshSettings.ElementOrderType)scComboBoxEx1.SelectedIndex;
			UserSettings.Default.AmiMeshSettings.FreeMeshTypeOption = (AmiMeshSettings.FreeMeshType)scComboBoxEx2.SelectedIndex;
			UserSettings.Default.AmiMeshSettings.CurvatureFlag = curvatureCheckBox.Checked;
			UserSettings.Default.AmiMeshSettings.ProximityFlag = proximityCheckBox.Checked;
			UserSettings.Default.AmiMeshSettings.BiasEdgeSizesFlag = biasEdgeSizesCheckBox.Checked;
			// The flag was computed against the stored setting before the assignment above
			// overwrote it, so it still reports a change made while this panel was open.
			if (enableAdvancedToolsModified)
			{
				global::OblaLio.UserInterface.IInteractionWindow activeWindow = global::OblaLio.UserInterface.InteractionWindow.ActiveWindow;
				if (activeWindow != null)
				{
					global::System.Collections.Generic.ICollection<IBlocking> blockings = global::OblaLio.Commands.BlockingHelper.GetBlockings(activeWindow.Document as global::OblaLio.Document, false);
					// A recompute command is issued only when the active document has blockings
					// and advanced tools are now off.
					if (global::System.Linq.Enumerable.Any(blockings) && !UserSettings.Default.BlockingSettings.EnableAdvancedTools)
					{
						global::OblaLio.UserInterface.Session.Current.ExecuteCommand(new global::OblaLio.Commands.ComputeBlockingMeshCommand(activeWindow, blockings, true, true, true));
					}
				}
				// The mesh display panel is refreshed whenever the setting changed, with or
				// without an active window; the null-conditional calls below skip the window
				// filter and the tree when either is absent.
				if (MainForm.Instance.GetPanelItem(Panel.MeshDisplay) is MeshingDisplayOptionsDockItem meshingDisplayOptionsDockItem)
				{
					meshingDisplayOptionsDockItem.BlockMeshGroup.UpdateVisibility();
				}
				activeWindow?.FilterSettings.UpdateBlockingFiltering(UserSettings.Default.BlockingSettings.EnableAdvancedTools);
				ApplicationHelper.Instance.IMainForm.IStructureView?.ForceUpdateTree();
			}
			// Returns the base result unchanged.
			return base.SaveChanges();
		}

		/// <summary>
		/// Fills the two mesh combos and the mesh check boxes. Assigning Checked can raise the
		/// CheckedChanged handlers wired in InitializeComponent, but each Modified flag stays false
		/// because the box then equals the stored setting.
		/// </summary>
		private void InitializeMeshOptions()
		{
			InitializeElementOrderCombo(scComboBoxEx1, UserSettings.Default.AmiMeshSettings.ElementOrderOption);
			InitializeFreeMeshTypeCombo(scComboBoxEx2, UserSettings.Default.AmiMeshSettings.FreeMeshTypeOption);
			enableAdvancedCheckBox.Checked = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
			normalProjectionCheckBox.Checked = UserSettings.Default.BlockingSettings.NormalProjection;
			associateInnerCheckBox.Checked = UserSettings.Default.BlockingSettings.AssociateInner;
			meshMethodCheckBox.Checked = UserSettings.Default.BlockingSettings.MeshMethod != 0;
			curvatureCheckBox.Checked = UserSettings.Default.AmiMeshSettings.CurvatureFlag;
			proximityCheckBox.Checked = UserSettings.Default.AmiMeshSettings.ProximityFlag;
			biasEdgeSizesCheckBox.Checked = UserSettings.Default.AmiMeshSettings.BiasEdgeSizesFlag;
		}

		/// <summary>
		/// Each numeric text box gets this control as its INumericTextBoxInfo, a validation test
		/// and a binding to the matching InflationSettings property. The ValidationTest set here
		/// replaces the one set in InitializeComponent: txtMaxThickness goes from Positive to
		/// NonNegative, for example.
		/// </summary>
		private void InitializeBoundaryLayersControls()
		{
			txtAspectRatio.Initialize(this);
			txtAspectRatio.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtAspectRatio.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultAspectRatio");
			InitializeYesNoCombo(comboFixFirstLayer, UserSettings.Default.InflationSettings.DefaultFixFirstLayer);
			// Selecting the stored option raises comboInflationOptions_SelectedIndexChanged, and
			// the collision-avoidance and post-smoothing combos raise their handlers the same way,
			// so the enabled and visible states are first set here.
			InitializeInflationOptionCombo(comboInflationOptions, UserSettings.Default.InflationSettings.DefaultInflationOption);
			InitializeCollisionAvoidanceCombo(comboCollisionAvoidance, UserSettings.Default.InflationSettings.DefaultCollisionAvoidance);
			InitializeGrowthRateTypeCombo(comboGrowthRateType, UserSettings.Default.InflationSettings.DefaultGrowthRateType);
			InitializePostSmoothingCombo(comboUsePostSmoothing, UserSettings.Default.InflationSettings.DefaultUsePostSmoothing);
			txtTransitionRatio.Initialize(this);
			txtTransitionRatio.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtTransitionRatio.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultTransitionRatio");
			txtFirstAspectRatio.Initialize(this);
			txtFirstAspectRatio.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtFirstAspectRatio.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultFirstAspectRatio");
			txtFirstLayerHeight.Initialize(this);
			txtFirstLayerHeight.ValidationTest = LengthNumericTextBox.ValidationTests.Positive;
			txtFirstLayerHeight.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultFirstLayerHeight");
			txtGrowthRate.Initialize(this);
			txtGrowthRate.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtGrowthRate.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultGrowthRate");
			txtMaxThickness.Initialize(this);
			txtMaxThickness.ValidationTest = LengthNumericTextBox.ValidationTests.NonNegative;
			txtMaxThickness.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultMaxThickness");
			// NumericUpDown.Value throws ArgumentOutOfRangeException for a stored value outside
			// the control's range, such as more than 20 smoothing iterations or more than 1000
			// layers.
			updownSmoothingIteration.Value = UserSettings.Default.InflationSettings.DefaultSmoothIteration;
			updownMaxLayers.Value = UserSettings.Default.InflationSettings.DefaultMaxLayers;
			updownNumLayers.Value = UserSettings.Default.InflationSettings.DefaultNumLayers;
			txtGapFactor.Initialize(this);
			txtGapFactor.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtGapFactor.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultGapFactor");
			txtFilletRatio.Initialize(this);
			txtFilletRatio.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtFilletRatio.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultFilletRatio");
			txtMaxAngle.Initialize(this);
			txtMaxAngle.ValidationTest = AngleNumericTextBox.ValidationTests.AngleDegrees;
			txtMaxAngle.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultMaxAngle");
			txtMaxHeightOverBase.Initialize(this);
			txtMaxHeightOverBase.ValidationTest = NumericTextBox.ValidationTests.NonNegative;
			txtMaxHeightOverBase.DataBindings.Add("NumericValue", UserSettings.Default.InflationSettings, "DefaultMaxHeightOverBase");
			// Runs after the bindings, so the sliders start from the settings' values.
			SetUpSliders();
		}

		/// <summary>
		/// Loads the thread and blocking options. Automatic threading disables the thread count and
		/// its label, and the parallel-blocking check box is hidden.
		/// </summary>
		private void InitializeBlockingControls()
		{
			// threadsUpDown has Minimum 1 and Maximum 1000, so a stored count of 0 makes this
			// assignment throw ArgumentOutOfRangeException.
			threadsUpDown.Value = (decimal)UserSettings.Default.BlockingSettings.NumberOfThreads;
			multiThreadingCheckBox.Checked = UserSettings.Default.BlockingSettings.AutomaticMultiThreading;
			parallelBlkCheckBox.Checked = UserSettings.Default.BlockingSettings.UseParallelPartBlocking;
			threadsUpDown.Enabled = !UserSettings.Default.BlockingSettings.AutomaticMultiThreading;
			threadsLabel.Enabled = !UserSettings.Default.BlockingSettings.AutomaticMultiThreading;
			parallelBlkCheckBox.Visible = false;
			enableAdvancedCheckBox.Checked = UserSettings.Default.BlockingSettings.EnableAdvancedTools;
			normalProjectionCheckBox.Checked = UserSettings.Default.BlockingSettings.NormalProjection;
			associateInnerCheckBox.Checked = UserSettings.Default.BlockingSettings.AssociateInner;
			meshMethodCheckBox.Checked = UserSettings.Default.BlockingSettings.MeshMethod != 0;
			useSplitAngleCheckBox.Checked = UserSettings.Default.BlockingSettings.UseSplitAngle;
			splitAngleTextBox.Initialize(this);
			splitAngleTextBox.ValidationTest = AngleNumericTextBox.ValidationTests.AngleDegrees;
			splitAngleTextBox.DataBindings.Add("NumericValue", UserSettings.Default.BlockingSettings, "SplitAngle");
		}

		/// <summary>
		/// Sets the starting positions from the settings before attaching the ValueChanging
		/// handlers, so these assignments cannot reach the handlers and the bound text boxes keep
		/// their stored values. Gap factor, fillet ratio and height-over-base use a factor of 100,
		/// so a gap factor of 1.5 gives position 150.
		/// </summary>
		private void SetUpSliders()
		{
			barGapFactor.Value = (int)(UserSettings.Default.InflationSettings.DefaultGapFactor * 100.0);
			// The angle in radians is scaled so that π/2 fills the slider range; with a range of 0
			// to 100, π/4 gives position 50.
			barMaxAngle.Value = (int)(UserSettings.Default.InflationSettings.DefaultMaxAngle * ((double)(barMaxAngle.Maximum - barMaxAngle.Minimum) / (global::System.Math.PI / 2.0)));
			barFilletRatio.Value = (int)(UserSettings.Default.InflationSettings.DefaultFilletRatio * 100.0);
			barMaxHeightOverBase.Value = (int)(UserSettings.Default.InflationSettings.DefaultMaxHeightOverBase * 100.0);
			barGapFactor.ValueChanging += new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barGapFactor_ValueChaning);
			// Removing a new delegate with the same target and method detaches the one added
			// above, since delegates compare by target and method.
			barGapFactor.Disposed += delegate
			{
				barGapFactor.ValueChanging -= new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barGapFactor_ValueChaning);
			};
			barMaxAngle.ValueChanging += new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barMaxAngle_ValueChaning);
			barMaxAngle.Disposed += delegate
			{
				barMaxAngle.ValueChanging -= new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barMaxAngle_ValueChaning);
			};
			barFilletRatio.ValueChanging += new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barFilletRatio_ValueChaning);
			barFilletRatio.Disposed += delegate
			{
				barFilletRatio.ValueChanging -= new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barFilletRatio_ValueChaning);
			};
			barMaxHeightOverBase.ValueChanging += new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barMaxHeightOverBase_ValueChaning);
			barMaxHeightOverBase.Disposed += delegate
			{
				barMaxHeightOverBase.ValueChanging -= new global::DevComponents.DotNetBar.CancelIntValueEventHandler(barMaxHeightOverBase_ValueChaning);
			};
		}

		/// <summary>
		/// Adds every enum value as an item in Enum.GetValues order and selects index
		/// (int)initialValue. SelectedIndex throws ArgumentOutOfRangeException when that index is
		/// past the last item. The other Initialize…Combo methods work the same way for their
		/// enums.
		/// </summary>
		private static void InitializeGrowthRateTypeCombo(global::System.Windows.Forms.ComboBox comboBox, InflationSettings.InflationGrowthRateType initialValue)
		{
			foreach (InflationSettings.InflationGrowthRateType value in global::System.Enum.GetValues(typeof(InflationSettings.InflationGrowthRateType)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializePostSmoothingCombo(global::System.Windows.Forms.ComboBox comboBox, InflationSettings.YesNoType initialValue)
		{
			foreach (InflationSettings.YesNoType value in global::System.Enum.GetValues(typeof(InflationSettings.YesNoType)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializeInflationOptionCombo(global::System.Windows.Forms.ComboBox comboBox, InflationSettings.InflationOptions initialValue)
		{
			foreach (InflationSettings.InflationOptions value in global::System.Enum.GetValues(typeof(InflationSettings.InflationOptions)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializeCollisionAvoidanceCombo(global::System.Windows.Forms.ComboBox comboBox, InflationSettings.CollisionAvoidance initialValue)
		{
			foreach (InflationSettings.CollisionAvoidance value in global::System.Enum.GetValues(typeof(InflationSettings.CollisionAvoidance)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializeYesNoCombo(global::System.Windows.Forms.ComboBox comboBox, InflationSettings.YesNoType initialValue)
		{
			foreach (InflationSettings.YesNoType value in global::System.Enum.GetValues(typeof(InflationSettings.YesNoType)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializeElementOrderCombo(global::System.Windows.Forms.ComboBox comboBox, AmiMeshSettings.ElementOrderType initialValue)
		{
			foreach (object value in global::System.Enum.GetValues(typeof(AmiMeshSettings.ElementOrderType)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		private static void InitializeFreeMeshTypeCombo(global::System.Windows.Forms.ComboBox comboBox, AmiMeshSettings.FreeMeshType initialValue)
		{
			foreach (object value in global::System.Enum.GetValues(typeof(AmiMeshSettings.FreeMeshType)))
			{
				comboBox.Items.Add(value);
			}
			comboBox.SelectedIndex = (int)initialValue;
		}

		/// <summary>
		/// RefreshUnits runs each time the control becomes visible, not when it is hidden.
		/// </summary>
		protected override void OnVisibleChanged(global::System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (base.Visible)
			{
				RefreshUnits();
			}
		}

		public override bool AutoValidateControls => true;

		/// <summary>
		/// Read through hasUnits on each call, so the text boxes see the current units rather than
		/// the units at construction.
		/// </summary>
		private global::OblaLio.Numeric.IUnits CurrentUnits => hasUnits.Units;

		/// <summary>
		/// These explicit INumericTextBoxInfo members give the text boxes the current units and
		/// errorProvider1.
		/// </summary>
		global::OblaLio.Numeric.IUnits INumericTextBoxInfo.Units => CurrentUnits;

		global::System.Windows.Forms.ErrorProvider INumericTextBoxInfo.ErrorProvider => errorProvider1;

		public global::System.Windows.Forms.ErrorProvider ErrorProvider { get; private set; }

		/// <summary>
		/// Maps a slider position to a gap factor from 0 to 2 as (position − Minimum) / Maximum ×
		/// 2, plus 0.08 when the result is positive, capped at 2. With Minimum −1 and Maximum 200,
		/// position 99 gives 100/200 × 2 = 1.0, then 1.08. Position −1 gives 0, and position 200
		/// gives 2.09, capped to 2.
		/// </summary>
		private double GetGapFactorSliderValue(int newValue)
		{
			double result = (double)(newValue - barGapFactor.Minimum) / (double)barGapFactor.Maximum * 2.0;
			if (result > 0.0)
			{
				result += 0.08;
			}
			if (result > 2.0)
			{
				result = 2.0;
			}
			return result;
		}

		/// <summary>
		/// Has the same shape as the gap-factor mapping, with 5 as scale and cap. With Minimum −1
		/// and Maximum 500, position 99 gives 100/500 × 5 = 1.0, then 1.08, and position 500 gives
		/// 5.09, capped to 5.
		/// </summary>
		private double GetMaxHeightOverBaseSliderValue(int newValue)
		{
			double result = (double)(newValue - barMaxHeightOverBase.Minimum) / (double)barMaxHeightOverBase.Maximum * 5.0;
			if (result > 0.0)
			{
				result += 0.08;
			}
			if (result > 5.0)
			{
				result = 5.0;
			}
			return result;
		}

		/// <summary>
		/// Maps a position to radians as position × (π − π/2) / range, with no offset. With a range
		/// of 0 to 100, position 50 gives 50 × π/2 / 100 = π/4, which is the inverse of the scaling
		/// in SetUpSliders. The result is capped at π.
		/// </summary>
		private double GetMaxAngleSliderValue(int newValue)
		{
			double halfPi = global::System.Math.PI / 2.0;
			double maxAngle = global::System.Math.PI;
			double angle = (double)newValue * (maxAngle - halfPi) / (double)(barMaxAngle.Maximum - barMaxAngle.Minimum);
			if (angle > maxAngle)
			{
				angle = maxAngle;
			}
			return angle;
		}

		/// <summary>
		/// Maps a position to a ratio from 0 to 1 as (position − Minimum) / Maximum, plus 0.08 when
		/// positive, capped at 1. Minimum is −1, and Maximum is the slider's own.
		/// </summary>
		private double GetFilletRatioSliderValue(int newValue)
		{
			double result = (double)(newValue - barFilletRatio.Minimum) / (double)barFilletRatio.Maximum;
			if (result > 0.0)
			{
				result += 0.08;
			}
			if (result > 1.0)
			{
				result = 1.0;
			}
			return result;
		}

		/// <summary>
		/// Like the max-angle handler, this handler takes its value from e.NewValue, not from the
		/// slider itself. The same holds for the height and fillet handlers.
		/// </summary>
		private void barGapFactor_ValueChaning(object sender, global::DevComponents.DotNetBar.CancelIntValueEventArgs e)
		{
			double gapFactorSliderValue = GetGapFactorSliderValue(e.NewValue);
			txtGapFactor.NumericValue = gapFactorSliderValue;
		}

		private void barMaxHeightOverBase_ValueChaning(object sender, global::DevComponents.DotNetBar.CancelIntValueEventArgs e)
		{
			double maxHeightOverBaseSliderValue = GetMaxHeightOverBaseSliderValue(e.NewValue);
			txtMaxHeightOverBase.NumericValue = maxHeightOverBaseSliderValue;
		}

		/// <summary>
		/// Besides setting NumericValue, writes the formatted angle into Text, using the current
		/// units from hasUnits.
		/// </summary>
		private void barMaxAngle_ValueChaning(object sender, global::DevComponents.DotNetBar.CancelIntValueEventArgs e)
		{
			double maxAngleSliderValue = GetMaxAngleSliderValue(e.NewValue);
			txtMaxAngle.NumericValue = maxAngleSliderValue;
			txtMaxAngle.Text = global::OblaLio.Numeric.Angle.Format(maxAngleSliderValue, hasUnits.Units);
		}

		private void barFilletRatio_ValueChaning(object sender, global::DevComponents.DotNetBar.CancelIntValueEventArgs e)
		{
			double filletRatioSliderValue = GetFilletRatioSliderValue(e.NewValue);
			txtFilletRatio.NumericValue = filletRatioSliderValue;
		}

		/// <summary>
		/// Cases follow the CollisionAvoidance enum order. Case 0 disables the fix-first-layer and
		/// gap-factor rows, 1 enables both, and 2 enables only the gap-factor row. Any other index,
		/// such as −1, leaves the states as they are.
		/// </summary>
		private void comboCollisionAvoidance_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			switch (comboCollisionAvoidance.SelectedIndex)
			{
			case 0:
				lblFixFirstLayer.Enabled = false;
				comboFixFirstLayer.Enabled = false;
				txtGapFactor.Enabled = false;
				barGapFactor.Enabled = false;
				lblGapFactor.Enabled = false;
				break;
			case 1:
				lblFixFirstLayer.Enabled = true;
				comboFixFirstLayer.Enabled = true;
				txtGapFactor.Enabled = true;
				barGapFactor.Enabled = true;
				lblGapFactor.Enabled = true;
				break;
			case 2:
				lblFixFirstLayer.Enabled = false;
				comboFixFirstLayer.Enabled = false;
				txtGapFactor.Enabled = true;
				barGapFactor.Enabled = true;
				lblGapFactor.Enabled = true;
				break;
			}
		}

		/// <summary>
		/// Index 0 shows the smoothing-iteration row and index 1 hides it. On load this runs before
		/// SetControlsVisibility, which hides the row again when MelmedexAutoMeshing is off.
		/// </summary>
		private void comboUsePostSmoothing_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			switch (comboUsePostSmoothing.SelectedIndex)
			{
			case 0:
				lblSmoothIter.Visible = true;
				updownSmoothingIteration.Visible = true;
				break;
			case 1:
				lblSmoothIter.Visible = false;
				updownSmoothingIteration.Visible = false;
				break;
			}
		}

		/// <summary>
		/// Resets every option-dependent row to disabled, except the growth-rate row, which it
		/// enables. The inflation-option handler then enables only the rows that the selected
		/// option uses.
		/// </summary>
		private void EnableControls()
		{
			lblNumLayers.Enabled = false;
			updownNumLayers.Enabled = false;
			lblMaxThickness.Enabled = false;
			txtMaxThickness.Enabled = false;
			lblMaxLayers.Enabled = false;
			updownMaxLayers.Enabled = false;
			lblFirstLayerHeight.Enabled = false;
			txtFirstLayerHeight.Enabled = false;
			lblTransitionRatio.Enabled = false;
			txtTransitionRatio.Enabled = false;
			lblFirstAspectRatio.Enabled = false;
			txtFirstAspectRatio.Enabled = false;
			lblAspectRatio.Enabled = false;
			txtAspectRatio.Enabled = false;
			threadsUpDown.Enabled = !multiThreadingCheckBox.Checked;
			splitAngleTextBox.Enabled = useSplitAngleCheckBox.Checked;
			txtGrowthRate.Enabled = true;
			lblGrowthRate.Enabled = true;
		}

		/// <summary>
		/// The cases follow the InflationOptions enum order. Option 4 also disables the growth-rate
		/// row, which EnableControls enables again.
		/// </summary>
		private void comboInflationOptions_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			EnableControls();
			// An index outside 0 to 4 matches no case, leaving every option row disabled by
			// EnableControls.
			switch (comboInflationOptions.SelectedIndex)
			{
			case 0:
				lblNumLayers.Enabled = true;
				updownNumLayers.Enabled = true;
				lblMaxThickness.Enabled = true;
				txtMaxThickness.Enabled = true;
				break;
			case 1:
				lblMaxLayers.Enabled = true;
				updownMaxLayers.Enabled = true;
				lblFirstLayerHeight.Enabled = true;
				txtFirstLayerHeight.Enabled = true;
				break;
			case 2:
				lblTransitionRatio.Enabled = true;
				txtTransitionRatio.Enabled = true;
				lblMaxLayers.Enabled = true;
				updownMaxLayers.Enabled = true;
				break;
			case 3:
				lblMaxLayers.Enabled = true;
				updownMaxLayers.Enabled = true;
				lblFirstAspectRatio.Enabled = true;
				txtFirstAspectRatio.Enabled = true;
				break;
			case 4:
				lblMaxLayers.Enabled = true;
				updownMaxLayers.Enabled = true;
				lblFirstLayerHeight.Enabled = true;
				txtFirstLayerHeight.Enabled = true;
				lblAspectRatio.Enabled = true;
				txtAspectRatio.Enabled = true;
				txtGrowthRate.Enabled = false;
				lblGrowthRate.Enabled = false;
				break;
			}
		}

		/// <summary>
		/// The thread count and its label are editable only while automatic threading is off;
		/// SaveChanges stores the count either way.
		/// </summary>
		private void multiThreadingCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			threadsUpDown.Enabled = !multiThreadingCheckBox.Checked;
			threadsLabel.Enabled = !multiThreadingCheckBox.Checked;
		}

		/// <summary>
		/// Compares against the stored setting rather than toggling, so returning the box to the
		/// stored value clears the flag. With a stored true, unchecking sets the flag and checking
		/// again clears it.
		/// </summary>
		private void enableAdvancedCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			enableAdvancedToolsModified = UserSettings.Default.BlockingSettings.EnableAdvancedTools != enableAdvancedCheckBox.Checked;
		}

		private void normalProjectionCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			normalProjectionModified = UserSettings.Default.BlockingSettings.NormalProjection != normalProjectionCheckBox.Checked;
		}

		private void associateInnerCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			associateInnerModified = UserSettings.Default.BlockingSettings.AssociateInner != associateInnerCheckBox.Checked;
		}

		/// <summary>
		/// Reduces the stored int to 0 or 1 first, so a stored 2 with the box checked counts as
		/// unchanged.
		/// </summary>
		private void meshMethodCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			meshMethodModified = ((UserSettings.Default.BlockingSettings.MeshMethod == 0) ? 0 : 1) != (meshMethodCheckBox.Checked ? 1 : 0);
		}

		private void comboElementOrderOptions_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
		}

		/// <summary>
		/// Also keeps the split-angle text box enabled only while this box is checked.
		/// </summary>
		private void useSplitAngleCheckBox_CheckedChanged(object sender, global::System.EventArgs e)
		{
			useSplitAngleModified = UserSettings.Default.BlockingSettings.UseSplitAngle != useSplitAngleCheckBox.Checked;
			splitAngleTextBox.Enabled = useSplitAngleCheckBox.Checked;
		}

		/// <summary>
		/// Disposes the components container, which owns errorProvider1, before the base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls from the resource file, and wires the handlers for the
		/// inflation-option, collision-avoidance and post-smoothing combos and for the blocking
		/// check boxes. It fills no items or setting values; OnLoad does that, and its assignments
		/// raise the handlers wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(OblaLio.AnalysisMeshOptionsControl));
			this.panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
			this.lblCollisionAvoidance = new global::System.Windows.Forms.Label();
			this.lblMaxAngle = new global::System.Windows.Forms.Label();
			this.lblFilletRatio = new global::System.Windows.Forms.Label();
			this.lblSmoothIter = new global::System.Windows.Forms.Label();
			this.errorProvider1 = new global::System.Windows.Forms.ErrorProvider(this.components);
			this.lblInflationOptions = new global::System.Windows.Forms.Label();
			this.comboInflationOptions = new global::OblaLio.Controls.SCComboBoxEx();
			this.lblTransitionRatio = new global::System.Windows.Forms.Label();
			this.lblMaxLayers = new global::System.Windows.Forms.Label();
			this.lblGrowthRate = new global::System.Windows.Forms.Label();
			this.txtTransitionRatio = new global::OblaLio.NumericTextBox();
			this.lblMaxHeightOverBase = new global::System.Windows.Forms.Label();
			this.lblGrowthRateType = new global::System.Windows.Forms.Label();
			this.lblUseSmoothing = new global::System.Windows.Forms.Label();
			this.lblFixFirstLayer = new global::System.Windows.Forms.Label();
			this.lblGapFactor = new global::System.Windows.Forms.Label();
			this.comboGrowthRateType = new global::OblaLio.Controls.SCComboBoxEx();
			this.lblNumLayers = new global::System.Windows.Forms.Label();
			this.lblMaxThickness = new global::System.Windows.Forms.Label();
			this.txtMaxThickness = new global::OblaLio.LengthNumericTextBox();
			this.txtFirstLayerHeight = new global::OblaLio.LengthNumericTextBox();
			this.lblFirstLayerHeight = new global::System.Windows.Forms.Label();
			this.txtAspectRatio = new global::OblaLio.NumericTextBox();
			this.lblFirstAspectRatio = new global::System.Windows.Forms.Label();
			this.lblAspectRatio = new global::System.Windows.Forms.Label();
			this.updownMaxLayers = new global::System.Windows.Forms.NumericUpDown();
			this.comboUsePostSmoothing = new global::OblaLio.Controls.SCComboBoxEx();
			this.updownSmoothingIteration = new global::System.Windows.Forms.NumericUpDown();
			this.txtGrowthRate = new global::OblaLio.NumericTextBox();
			this.comboCollisionAvoidance = new global::OblaLio.Controls.SCComboBoxEx();
			this.comboFixFirstLayer = new global::OblaLio.Controls.SCComboBoxEx();
			this.updownNumLayers = new global::System.Windows.Forms.NumericUpDown();
			this.txtFirstAspectRatio = new global::OblaLio.NumericTextBox();
			this.txtGapFactor = new global::OblaLio.NumericTextBox();
			this.txtMaxHeightOverBase = new global::OblaLio.NumericTextBox();
			this.txtMaxAngle = new global::OblaLio.AngleNumericTextBox();
			this.txtFilletRatio = new global::OblaLio.NumericTextBox();
			this.barGapFactor = new global::DevComponents.DotNetBar.Controls.Slider();
			this.barMaxHeightOverBase = new global::DevComponents.DotNetBar.Controls.Slider();
			this.barMaxAngle = new global::DevComponents.DotNetBar.Controls.Slider();
			this.barFilletRatio = new global::DevComponents.DotNetBar.Controls.Slider();
			this.panelEx2 = new global::DevComponents.DotNetBar.PanelEx();
			this.groupBox1 = new global::System.Windows.Forms.GroupBox();
			this.parallelBlkCheckBox = new global::System.Windows.Forms.CheckBox();
			this.threadsLabel = new global::System.Windows.Forms.Label();
			this.threadsUpDown = new global::System.Windows.Forms.NumericUpDown();
			this.multiThreadingCheckBox = new global::System.Windows.Forms.CheckBox();
			this.enableAdvancedCheckBox = new global::System.Windows.Forms.CheckBox();
			this.normalProjectionCheckBox = new global::System.Windows.Forms.CheckBox();
			this.associateInnerCheckBox = new global::System.Windows.Forms.CheckBox();
			this.meshMethodCheckBox = new global::System.Windows.Forms.CheckBox();
			this.useSplitAngleCheckBox = new global::System.Windows.Forms.CheckBox();
			this.splitAngleTextBox = new global::OblaLio.AngleNumericTextBox();
			this.panelEx3 = new global::DevComponents.DotNetBar.PanelEx();
			this.panelEx4 = new global::DevComponents.DotNetBar.PanelEx();
			this.proximityCheckBox = new global::System.Windows.Forms.CheckBox();
			this.curvatureCheckBox = new global::System.Windows.Forms.CheckBox();
			this.label1 = new global::System.Windows.Forms.Label();
			this.scComboBoxEx1 = new global::OblaLio.Controls.SCComboBoxEx();
			this.biasEdgeSizesCheckBox = new global::System.Windows.Forms.CheckBox();
			this.label2 = new global::System.Windows.Forms.Label();
			this.scComboBoxEx2 = new global::OblaLio.Controls.SCComboBoxEx();
			((global::System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownMaxLayers).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownSmoothingIteration).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownNumLayers).BeginInit();
			this.groupBox1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.threadsUpDown).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.Color = global::System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			resources.ApplyResources(this.lblCollisionAvoidance, "lblCollisionAvoidance");
			this.lblCollisionAvoidance.Name = "lblCollisionAvoidance";
			resources.ApplyResources(this.lblMaxAngle, "lblMaxAngle");
			this.lblMaxAngle.Name = "lblMaxAngle";
			resources.ApplyResources(this.lblFilletRatio, "lblFilletRatio");
			this.lblFilletRatio.Name = "lblFilletRatio";
			resources.ApplyResources(this.lblSmoothIter, "lblSmoothIter");
			this.lblSmoothIter.Name = "lblSmoothIter";
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.lblInflationOptions, "lblInflationOptions");
			this.lblInflationOptions.Name = "lblInflationOptions";
			this.comboInflationOptions.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboInflationOptions.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboInflationOptions.FormattingEnabled = true;
			resources.ApplyResources(this.comboInflationOptions, "comboInflationOptions");
			this.comboInflationOptions.Name = "comboInflationOptions";
			this.comboInflationOptions.SelectedIndexChanged += new global::System.EventHandler(comboInflationOptions_SelectedIndexChanged);
			resources.ApplyResources(this.lblTransitionRatio, "lblTransitionRatio");
			this.lblTransitionRatio.Name = "lblTransitionRatio";
			resources.ApplyResources(this.lblMaxLayers, "lblMaxLayers");
			this.lblMaxLayers.Name = "lblMaxLayers";
			resources.ApplyResources(this.lblGrowthRate, "lblGrowthRate");
			this.lblGrowthRate.Name = "lblGrowthRate";
			resources.ApplyResources(this.txtTransitionRatio, "txtTransitionRatio");
			this.txtTransitionRatio.Name = "txtTransitionRatio";
			resources.ApplyResources(this.lblMaxHeightOverBase, "lblMaxHeightOverBase");
			this.lblMaxHeightOverBase.Name = "lblMaxHeightOverBase";
			resources.ApplyResources(this.lblGrowthRateType, "lblGrowthRateType");
			this.lblGrowthRateType.Name = "lblGrowthRateType";
			resources.ApplyResources(this.lblUseSmoothing, "lblUseSmoothing");
			this.lblUseSmoothing.Name = "lblUseSmoothing";
			resources.ApplyResources(this.lblFixFirstLayer, "lblFixFirstLayer");
			this.lblFixFirstLayer.Name = "lblFixFirstLayer";
			resources.ApplyResources(this.lblGapFactor, "lblGapFactor");
			this.lblGapFactor.Name = "lblGapFactor";
			this.comboGrowthRateType.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboGrowthRateType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGrowthRateType.FormattingEnabled = true;
			resources.ApplyResources(this.comboGrowthRateType, "comboGrowthRateType");
			this.comboGrowthRateType.Name = "comboGrowthRateType";
			resources.ApplyResources(this.lblNumLayers, "lblNumLayers");
			this.lblNumLayers.Name = "lblNumLayers";
			resources.ApplyResources(this.lblMaxThickness, "lblMaxThickness");
			this.lblMaxThickness.Name = "lblMaxThickness";
			resources.ApplyResources(this.txtMaxThickness, "txtMaxThickness");
			this.txtMaxThickness.Name = "txtMaxThickness";
			this.txtMaxThickness.ValidationTest = LengthNumericTextBox.ValidationTests.Positive;
			resources.ApplyResources(this.txtFirstLayerHeight, "txtFirstLayerHeight");
			this.txtFirstLayerHeight.Name = "txtFirstLayerHeight";
			this.txtFirstLayerHeight.ValidationTest = LengthNumericTextBox.ValidationTests.None;
			resources.ApplyResources(this.lblFirstLayerHeight, "lblFirstLayerHeight");
			this.lblFirstLayerHeight.Name = "lblFirstLayerHeight";
			resources.ApplyResources(this.txtAspectRatio, "txtAspectRatio");
			this.txtAspectRatio.Name = "txtAspectRatio";
			resources.ApplyResources(this.lblFirstAspectRatio, "lblFirstAspectRatio");
			this.lblFirstAspectRatio.Name = "lblFirstAspectRatio";
			resources.ApplyResources(this.lblAspectRatio, "lblAspectRatio");
			this.lblAspectRatio.Name = "lblAspectRatio";
			resources.ApplyResources(this.updownMaxLayers, "updownMaxLayers");
			this.updownMaxLayers.Maximum = new decimal(new int[4] { 1000, 0, 0, 0 });
			this.updownMaxLayers.Name = "updownMaxLayers";
			this.comboUsePostSmoothing.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboUsePostSmoothing.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUsePostSmoothing.FormattingEnabled = true;
			resources.ApplyResources(this.comboUsePostSmoothing, "comboUsePostSmoothing");
			this.comboUsePostSmoothing.Name = "comboUsePostSmoothing";
			this.comboUsePostSmoothing.SelectedIndexChanged += new global::System.EventHandler(comboUsePostSmoothing_SelectedIndexChanged);
			resources.ApplyResources(this.updownSmoothingIteration, "updownSmoothingIteration");
			this.updownSmoothingIteration.Maximum = new decimal(new int[4] { 20, 0, 0, 0 });
			this.updownSmoothingIteration.Name = "updownSmoothingIteration";
			resources.ApplyResources(this.txtGrowthRate, "txtGrowthRate");
			this.txtGrowthRate.Name = "txtGrowthRate";
			this.comboCollisionAvoidance.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboCollisionAvoidance.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCollisionAvoidance.FormattingEnabled = true;
			resources.ApplyResources(this.comboCollisionAvoidance, "comboCollisionAvoidance");
			this.comboCollisionAvoidance.Name = "comboCollisionAvoidance";
			this.comboCollisionAvoidance.SelectedIndexChanged += new global::System.EventHandler(comboCollisionAvoidance_SelectedIndexChanged);
			this.comboFixFirstLayer.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboFixFirstLayer.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFixFirstLayer.FormattingEnabled = true;
			resources.ApplyResources(this.comboFixFirstLayer, "comboFixFirstLayer");
			this.comboFixFirstLayer.Name = "comboFixFirstLayer";
			resources.ApplyResources(this.updownNumLayers, "updownNumLayers");
			this.updownNumLayers.Maximum = new decimal(new int[4] { 1000, 0, 0, 0 });
			this.updownNumLayers.Name = "updownNumLayers";
			resources.ApplyResources(this.txtFirstAspectRatio, "txtFirstAspectRatio");
			this.txtFirstAspectRatio.Name = "txtFirstAspectRatio";
			resources.ApplyResources(this.txtGapFactor, "txtGapFactor");
			this.txtGapFactor.Name = "txtGapFactor";
			resources.ApplyResources(this.txtMaxHeightOverBase, "txtMaxHeightOverBase");
			this.txtMaxHeightOverBase.Name = "txtMaxHeightOverBase";
			resources.ApplyResources(this.txtMaxAngle, "txtMaxAngle");
			this.txtMaxAngle.Name = "txtMaxAngle";
			resources.ApplyResources(this.txtFilletRatio, "txtFilletRatio");
			this.txtFilletRatio.Name = "txtFilletRatio";
			resources.ApplyResources(this.barGapFactor, "barGapFactor");
			this.barGapFactor.LabelVisible = false;
			this.barGapFactor.Maximum = 200;
			this.barGapFactor.Minimum = -1;
			this.barGapFactor.Name = "barGapFactor";
			resources.ApplyResources(this.barMaxHeightOverBase, "barMaxHeightOverBase");
			this.barMaxHeightOverBase.LabelVisible = false;
			this.barMaxHeightOverBase.Maximum = 500;
			this.barMaxHeightOverBase.Minimum = -1;
			this.barMaxHeightOverBase.Name = "barMaxHeightOverBase";
			resources.ApplyResources(this.barMaxAngle, "barMaxAngle");
			this.barMaxAngle.LabelVisible = false;
			this.barMaxAngle.Maximum = 100;
			this.barMaxAngle.Minimum = 0;
			this.barMaxAngle.Name = "barMaxAngle";
			resources.ApplyResources(this.barFilletRatio, "barFilletRatio");
			this.barFilletRatio.LabelVisible = false;
			this.barFilletRatio.Minimum = -1;
			this.barFilletRatio.Name = "barFilletRatio";
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx2.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.Color = global::System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx2.Style.Border = global::DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.panelEx2.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx2.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.groupBox1.Controls.Add(this.parallelBlkCheckBox);
			this.groupBox1.Controls.Add(this.threadsLabel);
			this.groupBox1.Controls.Add(this.threadsUpDown);
			this.groupBox1.Controls.Add(this.multiThreadingCheckBox);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.parallelBlkCheckBox, "parallelBlkCheckBox");
			this.parallelBlkCheckBox.Name = "parallelBlkCheckBox";
			this.parallelBlkCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.threadsLabel, "threadsLabel");
			this.threadsLabel.Name = "threadsLabel";
			resources.ApplyResources(this.threadsUpDown, "threadsUpDown");
			this.threadsUpDown.Maximum = new decimal(new int[4] { 1000, 0, 0, 0 });
			this.threadsUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.threadsUpDown.Name = "threadsUpDown";
			this.threadsUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
			resources.ApplyResources(this.multiThreadingCheckBox, "multiThreadingCheckBox");
			this.multiThreadingCheckBox.Name = "multiThreadingCheckBox";
			this.multiThreadingCheckBox.UseVisualStyleBackColor = true;
			this.multiThreadingCheckBox.CheckedChanged += new global::System.EventHandler(multiThreadingCheckBox_CheckedChanged);
			resources.ApplyResources(this.enableAdvancedCheckBox, "enableAdvancedCheckBox");
			this.enableAdvancedCheckBox.Name = "enableAdvancedCheckBox";
			this.enableAdvancedCheckBox.UseVisualStyleBackColor = true;
			this.enableAdvancedCheckBox.CheckedChanged += new global::System.EventHandler(enableAdvancedCheckBox_CheckedChanged);
			resources.ApplyResources(this.normalProjectionCheckBox, "normalProjectionCheckBox");
			this.normalProjectionCheckBox.Name = "normalProjectionCheckBox";
			this.normalProjectionCheckBox.UseVisualStyleBackColor = true;
			this.normalProjectionCheckBox.CheckedChanged += new global::System.EventHandler(normalProjectionCheckBox_CheckedChanged);
			resources.ApplyResources(this.associateInnerCheckBox, "associateInnerCheckBox");
			this.associateInnerCheckBox.Name = "associateInnerCheckBox";
			this.associateInnerCheckBox.UseVisualStyleBackColor = true;
			this.associateInnerCheckBox.CheckedChanged += new global::System.EventHandler(associateInnerCheckBox_CheckedChanged);
			resources.ApplyResources(this.meshMethodCheckBox, "meshMethodCheckBox");
			this.meshMethodCheckBox.Name = "meshMethodCheckBox";
			this.meshMethodCheckBox.UseVisualStyleBackColor = true;
			this.meshMethodCheckBox.CheckedChanged += new global::System.EventHandler(meshMethodCheckBox_CheckedChanged);
			resources.ApplyResources(this.useSplitAngleCheckBox, "useSplitAngleCheckBox");
			this.useSplitAngleCheckBox.Name = "useSplitAngleCheckBox";
			this.useSplitAngleCheckBox.UseVisualStyleBackColor = true;
			this.useSplitAngleCheckBox.CheckedChanged += new global::System.EventHandler(useSplitAngleCheckBox_CheckedChanged);
			resources.ApplyResources(this.splitAngleTextBox, "splitAngleTextBox");
			this.splitAngleTextBox.Name = "splitAngleTextBox";
			resources.ApplyResources(this.panelEx3, "panelEx3");
			this.panelEx3.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelEx3.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx3.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelEx3.Name = "panelEx1";
			this.panelEx3.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx3.Style.BackColor2.Color = global::System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx3.Style.Border = global::DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.panelEx3.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx3.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx3.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx3.Style.GradientAngle = 90;
			resources.ApplyResources(this.panelEx4, "panelEx4");
			this.panelEx4.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.panelEx4.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx4.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.panelEx4.Name = "panelEx1";
			this.panelEx4.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx4.Style.BackColor2.Color = global::System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx4.Style.Border = global::DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.panelEx4.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx4.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx4.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx4.Style.GradientAngle = 90;
			resources.ApplyResources(this.proximityCheckBox, "proximityCheckBox");
			this.proximityCheckBox.Name = "proximityCheckBox";
			this.proximityCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.curvatureCheckBox, "curvatureCheckBox");
			this.curvatureCheckBox.Name = "curvatureCheckBox";
			this.curvatureCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.scComboBoxEx1.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.scComboBoxEx1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.scComboBoxEx1, "scComboBoxEx1");
			this.scComboBoxEx1.FormattingEnabled = true;
			this.scComboBoxEx1.Name = "comboInflationOptions";
			resources.ApplyResources(this.biasEdgeSizesCheckBox, "biasEdgeSizesCheckBox");
			this.biasEdgeSizesCheckBox.Name = "biasEdgeSizesCheckBox";
			this.biasEdgeSizesCheckBox.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.scComboBoxEx2.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.scComboBoxEx2.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.scComboBoxEx2, "scComboBoxEx2");
			this.scComboBoxEx2.FormattingEnabled = true;
			this.scComboBoxEx2.Name = "comboInflationOptions";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.enableAdvancedCheckBox);
			base.Controls.Add(this.normalProjectionCheckBox);
			base.Controls.Add(this.associateInnerCheckBox);
			base.Controls.Add(this.meshMethodCheckBox);
			base.Controls.Add(this.useSplitAngleCheckBox);
			base.Controls.Add(this.splitAngleTextBox);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.panelEx2);
			base.Controls.Add(this.barFilletRatio);
			base.Controls.Add(this.barMaxAngle);
			base.Controls.Add(this.barMaxHeightOverBase);
			base.Controls.Add(this.barGapFactor);
			base.Controls.Add(this.txtFilletRatio);
			base.Controls.Add(this.txtMaxAngle);
			base.Controls.Add(this.txtMaxHeightOverBase);
			base.Controls.Add(this.txtGapFactor);
			base.Controls.Add(this.txtFirstAspectRatio);
			base.Controls.Add(this.updownNumLayers);
			base.Controls.Add(this.comboFixFirstLayer);
			base.Controls.Add(this.updownMaxLayers);
			base.Controls.Add(this.lblAspectRatio);
			base.Controls.Add(this.txtAspectRatio);
			base.Controls.Add(this.lblFirstAspectRatio);
			base.Controls.Add(this.txtFirstLayerHeight);
			base.Controls.Add(this.lblFirstLayerHeight);
			base.Controls.Add(this.txtMaxThickness);
			base.Controls.Add(this.lblMaxThickness);
			base.Controls.Add(this.lblNumLayers);
			base.Controls.Add(this.comboGrowthRateType);
			base.Controls.Add(this.comboCollisionAvoidance);
			base.Controls.Add(this.lblGapFactor);
			base.Controls.Add(this.lblFixFirstLayer);
			base.Controls.Add(this.lblUseSmoothing);
			base.Controls.Add(this.lblGrowthRateType);
			base.Controls.Add(this.lblMaxHeightOverBase);
			base.Controls.Add(this.txtGrowthRate);
			base.Controls.Add(this.txtTransitionRatio);
			base.Controls.Add(this.lblGrowthRate);
			base.Controls.Add(this.lblMaxLayers);
			base.Controls.Add(this.lblTransitionRatio);
			base.Controls.Add(this.comboInflationOptions);
			base.Controls.Add(this.lblInflationOptions);
			base.Controls.Add(this.updownSmoothingIteration);
			base.Controls.Add(this.comboUsePostSmoothing);
			base.Controls.Add(this.lblSmoothIter);
			base.Controls.Add(this.lblFilletRatio);
			base.Controls.Add(this.lblMaxAngle);
			base.Controls.Add(this.lblCollisionAvoidance);
			base.Controls.Add(this.panelEx1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.biasEdgeSizesCheckBox);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.curvatureCheckBox);
			base.Controls.Add(this.proximityCheckBox);
			base.Controls.Add(this.panelEx3);
			base.Controls.Add(this.panelEx4);
			base.Controls.Add(this.scComboBoxEx1);
			base.Controls.Add(this.scComboBoxEx2);
			base.Name = "AnalysisMeshOptionsControl";
			base.Controls.SetChildIndex(this.panelEx1, 0);
			base.Controls.SetChildIndex(this.lblCollisionAvoidance, 0);
			base.Controls.SetChildIndex(this.lblMaxAngle, 0);
			base.Controls.SetChildIndex(this.lblFilletRatio, 0);
			base.Controls.SetChildIndex(this.lblSmoothIter, 0);
			base.Controls.SetChildIndex(this.comboUsePostSmoothing, 0);
			base.Controls.SetChildIndex(this.updownSmoothingIteration, 0);
			base.Controls.SetChildIndex(this.lblInflationOptions, 0);
			base.Controls.SetChildIndex(this.comboInflationOptions, 0);
			base.Controls.SetChildIndex(this.lblTransitionRatio, 0);
			base.Controls.SetChildIndex(this.lblMaxLayers, 0);
			base.Controls.SetChildIndex(this.lblGrowthRate, 0);
			base.Controls.SetChildIndex(this.txtTransitionRatio, 0);
			base.Controls.SetChildIndex(this.txtGrowthRate, 0);
			base.Controls.SetChildIndex(this.lblMaxHeightOverBase, 0);
			base.Controls.SetChildIndex(this.lblGrowthRateType, 0);
			base.Controls.SetChildIndex(this.lblUseSmoothing, 0);
			base.Controls.SetChildIndex(this.lblFixFirstLayer, 0);
			base.Controls.SetChildIndex(this.lblGapFactor, 0);
			base.Controls.SetChildIndex(this.comboCollisionAvoidance, 0);
			base.Controls.SetChildIndex(this.comboGrowthRateType, 0);
			base.Controls.SetChildIndex(this.lblNumLayers, 0);
			base.Controls.SetChildIndex(this.lblMaxThickness, 0);
			base.Controls.SetChildIndex(this.txtMaxThickness, 0);
			base.Controls.SetChildIndex(this.lblFirstLayerHeight, 0);
			base.Controls.SetChildIndex(this.txtFirstLayerHeight, 0);
			base.Controls.SetChildIndex(this.lblFirstAspectRatio, 0);
			base.Controls.SetChildIndex(this.txtAspectRatio, 0);
			base.Controls.SetChildIndex(this.lblAspectRatio, 0);
			base.Controls.SetChildIndex(this.updownMaxLayers, 0);
			base.Controls.SetChildIndex(this.comboFixFirstLayer, 0);
			base.Controls.SetChildIndex(this.updownNumLayers, 0);
			base.Controls.SetChildIndex(this.txtFirstAspectRatio, 0);
			base.Controls.SetChildIndex(this.txtGapFactor, 0);
			base.Controls.SetChildIndex(this.txtMaxHeightOverBase, 0);
			base.Controls.SetChildIndex(this.txtMaxAngle, 0);
			base.Controls.SetChildIndex(this.txtFilletRatio, 0);
			base.Controls.SetChildIndex(this.barGapFactor, 0);
			base.Controls.SetChildIndex(this.barMaxHeightOverBase, 0);
			base.Controls.SetChildIndex(this.barMaxAngle, 0);
			base.Controls.SetChildIndex(this.barFilletRatio, 0);
			base.Controls.SetChildIndex(this.panelEx2, 0);
			base.Controls.SetChildIndex(this.groupBox1, 0);
			base.Controls.SetChildIndex(this.enableAdvancedCheckBox, 0);
			base.Controls.SetChildIndex(this.normalProjectionCheckBox, 0);
			base.Controls.SetChildIndex(this.associateInnerCheckBox, 0);
			base.Controls.SetChildIndex(this.meshMethodCheckBox, 0);
			base.Controls.SetChildIndex(this.useSplitAngleCheckBox, 0);
			base.Controls.SetChildIndex(this.splitAngleTextBox, 0);
			((global::System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownMaxLayers).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownSmoothingIteration).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.updownNumLayers).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.threadsUpDown).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.threadsUpDown).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
