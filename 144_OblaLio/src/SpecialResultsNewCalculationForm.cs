/*
 * A floating, borderless dialog owned by the main form collects the settings for a new
 * special-results calculator, or for editing an existing one, and hands them to a helper when it
 * closes with OK. ShowForm keeps a single instance and shows it modeless. OnLoad fills the combo
 * boxes, attaches handlers, then sizes and positions the form. After that, each selection change
 * runs UpdateControls, UpdateNameField and UpdateOkButtonText, with two Flag fields muting
 * re-entrant events. OK builds a NewCalculationFormResults, and the static FormClosed handler
 * turns it into a created or updated calculator. The form stores its offset from the main form so
 * it follows that form, and every placement is clamped into the active graphics window.
 */
namespace OblaLio
{
	#region Using directives

	using ApolloAdapter;

	using OblaLio.Collections;
	using OblaLio.Properties;
	using OblaLio.SpecialResultsFoundation;
	using OblaLio.SpecialResultsFoundation.Commands.Calculators;
	using OblaLio.UserInterface;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Numerics;
	using System.Text;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// Form display for entering information to assist in the creation of an <see cref="ISpecialResultsCalculation"/>.
	/// </summary>
	internal partial class SpecialResultsNewCalculationForm : Form
	{
		#region Public

		/// <summary>Sets up the New Special Results Calculation Form.
		/// </summary>
		/// <param name="centerOnParent">Even though the generic pattern has a Control for the parent, the form is always owned by the Main Form.</param>
		/// <param name="calc">ISpecialResultsCalculation</param>
		public static void ShowForm(bool centerOnParent = false, ISpecialResultsCalculation calc = null)
		{
			// Only one dialog exists at a time: an open one is disposed before the next is built,
			// and Dispose clears this static field.
			if (SpecialResultsNewCalculationForm.instance != null)
			{
				SpecialResultsNewCalculationForm.instance.Dispose();
			}
			SpecialResultsNewCalculationForm.instance = new SpecialResultsNewCalculationForm(centerOnParent, calc);
			// Show is modeless with the main form as owner, so ShowForm returns at once and the
			// outcome is handled later by FormClosedHander, not by a return value.
			SpecialResultsNewCalculationForm.instance.Show(MainForm.Instance);
			// The static handler acts only on an OK close; it reads CalculationFormResults and
			// editCalculator from the closing form.
			SpecialResultsNewCalculationForm.instance.FormClosed += SpecialResultsNewCalculationForm.FormClosedHander;

			// When the form is disposed, its subscription to the static close handler is removed;
			// the pattern variable is the form being disposed.
			SpecialResultsNewCalculationForm.instance.Disposed += (o, e) =>
			{
				if (o is SpecialResultsNewCalculationForm instance)
				{
					instance.FormClosed -= SpecialResultsNewCalculationForm.FormClosedHander;
				}
			};
		}

		/// <summary>
		/// calc is the calculator to edit, or null for a new one. The dialog is drawn at the default
		/// opacity, follows the main form when it moves or resizes, and is cancelled when another
		/// window becomes active, until it closes.
		/// </summary>
		private SpecialResultsNewCalculationForm(bool centerOnParent, ISpecialResultsCalculation calc)
		{
			// Both values are read later, in OnLoad and SetLocation, not in the constructor.
			this.centerOnParent = centerOnParent;
			this.editCalculator = calc;
			this.InitializeComponent();
			// Initialize only fills the option lists; PopulateAvailableResults copies them into
			// the combo boxes when the form loads.
			this.Initialize();
			// NoDomain is the "none" entry that UpdateDomainTypeComboBox puts first in the second
			// domain list, so it must exist before the form loads.
			this.NoDomain = new CalcInfo<CalculationDomainType>(Resources.SrCalcFormStatOpsNone, CalculationDomainType.None);
			this.Opacity = defaultOpacity;

			// These subscriptions are on long-lived objects; RemoveWindowHandlers detaches them
			// when the form closes, so a closed form is neither moved nor cancelled.
			MainForm.Instance.Move += this.MainFormMovedOrResized;
			MainForm.Instance.Resize += this.MainFormMovedOrResized;
			InteractionWindow.ActiveWindowChanged += this.InteractionWindow_ActiveWindowChanged;
			this.FormClosed += this.RemoveWindowHandlers;
		}

		/// <summary>
		/// Runs on every close; a close with any result other than OK, including Cancel and the
		/// cancel raised by a window change, does nothing.
		/// </summary>
		private static void FormClosedHander(object sender, FormClosedEventArgs args)
		{
			if (!(sender is SpecialResultsNewCalculationForm form))
			{
				return;
			}

			if (form.DialogResult != DialogResult.OK)
			{
				return;
			}

			// CalculationFormResults was filled by okButton_Click just before it called Close.
			SpecialResultsNewCalculationForm.CreateOrUpdateCalculator(form.CalculationFormResults, form.editCalculator);
		}

		/// <summary>
		/// A non-null editCalculator is updated in place; otherwise a new calculator is created in
		/// the interaction window that is active at close time.
		/// </summary>
		private static void CreateOrUpdateCalculator(NewCalculationFormResults calculationFormResults, ISpecialResultsCalculation editCalculator = null)
		{
			if (editCalculator != null)
			{
				SpecialResultsCalculatorHelper.UpdateCalculator(calculationFormResults, editCalculator);
			}
			else
			{
				SpecialResultsCalculatorHelper.CreateCalculator(InteractionWindow.ActiveWindow, calculationFormResults);
			}
		}
		/// <summary>Arguments used to create a new result.
		/// </summary>
		/// <param name="Arguments to create a new result.">CalculationFormResults</param>
		public NewCalculationFormResults CalculationFormResults => this.calculationFormResults;

		/// <summary>Gets whether the new calculation form is shown.
		/// </summary>
		/// <param name="Whether the new calculation form is shown.">IsFormShown</param>
		public static bool IsFormShown => SpecialResultsNewCalculationForm.instance != null && SpecialResultsNewCalculationForm.instance.Visible;

		/// <summary>New Calculation Name
		/// </summary>
		/// <param name="New calculation name">CalcName</param>
		public string CalcName => this.calcName;

		/// <summary>Is Custom UI on?
		/// </summary>
		/// <param name="Is Custom UI on?">IsCustom</param>
		public bool IsCustom => this.isCustom;

		#endregion

		#region Private

		private readonly bool centerOnParent;
		/// <summary>
		/// Set by ShowForm, cleared in Dispose; IsFormShown reads it.
		/// </summary>
		private static SpecialResultsNewCalculationForm instance;
		/// <summary>
		/// Null means a new calculator is being made; non-null switches many branches to edit mode:
		/// preselected values, locked result and domain combos, custom panel and "Update" button
		/// text.
		/// </summary>
		private ISpecialResultsCalculation editCalculator;

		/// <summary>
		/// Applied in the constructor; 0.8 leaves the dialog partly see-through.
		/// </summary>
		private const double defaultOpacity = 0.8;
		/// <summary>
		/// A shared item appended after the solution's results; CreateDialogResults and
		/// GetResultIndex recognise it by reference and by type respectively.
		/// </summary>
		private static CalcInfo<ResultType> calcInfoResultTypeUndefined = new CalcInfo<ResultType>(Properties.Resources.SrResultTypeUndefined, ResultType.Undefined);

		/// <summary>
		/// Copied from the name text box in okButton_Click, and from the edited calculator's name
		/// in PopulateAvailableResults.
		/// </summary>
		private string calcName;
		/// <summary>
		/// False means quick-calculator mode, true means the custom panel; only ToggleMoreLess
		/// changes it.
		/// </summary>
		private bool isCustom;

		/// <summary>
		/// Filled once in Initialize and copied into the matching combo boxes; selections are later
		/// found by value with GetItemIndex, so list order sets only display order.
		/// </summary>
		private readonly List<CalcInfo<StatisticalOperatorType>> statOperators = new List<CalcInfo<StatisticalOperatorType>>();
		private readonly List<CalcInfo<DiscreteOperatorType>> discreteOperators = new List<CalcInfo<DiscreteOperatorType>>();
		private readonly List<CalcInfo<CalculationDomainType>> domainTypes = new List<CalcInfo<CalculationDomainType>>();
		private readonly List<CalcInfo<IntegrantType>> integrantTypes = new List<CalcInfo<IntegrantType>>();
		private readonly List<CalcInfo<ComponentType>> componentTypes = new List<CalcInfo<ComponentType>>();
		private readonly List<CalcInfo<System.Numerics.Vector3>> directionTypes = new List<CalcInfo<System.Numerics.Vector3>>();
		/// <summary>
		/// Created in PopulateAvailableResults; each Tag holds a
		/// CalcInfo&lt;CalculatorDisplayType&gt; that SelectedDisplayType reads.
		/// </summary>
		private readonly List<RadioButton> displayTypes = new List<RadioButton>();

		private NewCalculationFormResults calculationFormResults;
		private CalcInfo<CalculationDomainType> NoDomain;

		/// <summary>
		/// Offset of this form's top-left from the main form's top-left, refreshed after each drag,
		/// resize or placement.
		/// </summary>
		private Point relativeLocation;

		/// <summary>
		/// Grab point in client coordinates, taken when the mouse enters or presses, so a drag
		/// keeps the cursor at the same spot on the form.
		/// </summary>
		private Point mousePointerRelativeLoc;

		/// <summary>
		/// While true, UpdateNameField leaves the name box alone instead of overwriting it with a
		/// generated name.
		/// </summary>
		private bool userChangedName;

		/// <summary>
		/// isInUpdate stops UpdateControls from re-entering itself; ignoreValueSet makes selection
		/// handlers skip their work while code changes selections.
		/// </summary>
		private Flag isInUpdate = new Flag();
		private Flag ignoreValueSet = new Flag();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ComboBox quickCalcCombobox;
		private System.Windows.Forms.Label quickCalcLabel;
		private System.Windows.Forms.Panel quickCalcPanel;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Panel calcPanel;
		private System.Windows.Forms.Panel displayTypePanel;
		private System.Windows.Forms.ComboBox resultComponentComboBox;
		private System.Windows.Forms.ComboBox discreteOperatorComboBox;
		private System.Windows.Forms.ComboBox resultComboBox;
		private System.Windows.Forms.Label discreteOperatorLabel;
		private System.Windows.Forms.Label resultLabel;
		private System.Windows.Forms.ComboBox integralComboBox;
		private System.Windows.Forms.ComboBox dirAxisComboBox;
		private System.Windows.Forms.ComboBox domainTypeComboBox;
		private System.Windows.Forms.ComboBox statisticalOperatorComboBox;
		private System.Windows.Forms.Label entityTypeLabel;
		private System.Windows.Forms.Label statisticalOperatorLabel;
		private System.Windows.Forms.Label resultComponentLabel;
		private System.Windows.Forms.Label directionLabel;
		private System.Windows.Forms.LinkLabel moreLessLinkLabel;
		private System.Windows.Forms.Label dsiplayTypeLabel;
		private System.Windows.Forms.TextBox calcNameTextBox;
		private System.Windows.Forms.Label calcNameLabel;
		private System.Windows.Forms.Panel namePanel;
		private System.Windows.Forms.Panel domainTypePanel;
		private System.Windows.Forms.ComboBox frequencyIndexComboBox;
		private System.Windows.Forms.Label frequencyIndexLabel;
		private System.Windows.Forms.ComboBox diffDomainTypeComboBox;
		private System.Windows.Forms.Label diffEntityTypeLabel;


		/// <summary>
		/// Builds the fixed option lists once per form; the combo boxes show the entries in this
		/// order.
		/// </summary>
		private void Initialize()
		{
			// Please see enumeration of the Apollo library calculator definitions
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsMin, StatisticalOperatorType.Min));
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsMax, StatisticalOperatorType.Max));
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsMean, StatisticalOperatorType.Mean));
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsStdDev, StatisticalOperatorType.StandardDeviation));
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsIntegral, StatisticalOperatorType.Integral));
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsHistogram, StatisticalOperatorType.Histogram));
			// PopulateAvailableResults may leave this entry out when editing, depending on the
			// calculator's domain types.
			this.statOperators.Add(new CalcInfo<StatisticalOperatorType>(Resources.SrCalcFormStatOpsNone, StatisticalOperatorType.NoOperator));

			// Please see enumeration of the Apollo library discrete operator definitions
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsValue, DiscreteOperatorType.Value));
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsGradient, DiscreteOperatorType.Gradient));
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsLaplacian, DiscreteOperatorType.Laplacian));
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsDivergence, DiscreteOperatorType.Divergence));
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsCurl, DiscreteOperatorType.Curl));
			this.discreteOperators.Add(new CalcInfo<DiscreteOperatorType>(Resources.SrCalcFormDiscreteOpsUnity, DiscreteOperatorType.Unity));

			// Please see enumeration of the Apollo library integrant types
			this.integrantTypes.Add(new CalcInfo<IntegrantType>(Resources.SrCalcFormIntegrantTypeNoDir, IntegrantType.Undefined));
			this.integrantTypes.Add(new CalcInfo<IntegrantType>(Resources.SrCalcFormIntegrantTypeDir, IntegrantType.Vector));
			this.integrantTypes.Add(new CalcInfo<IntegrantType>(Resources.SrCalcFormIntegrantTypeNormal, IntegrantType.ScalarXnDA));
			this.integrantTypes.Add(new CalcInfo<IntegrantType>(Resources.SrCalcFormIntegrantTypeNormalDotDir, IntegrantType.ScalarXnDotDADir));

			// Please see enumeration of the Apollo library supported component elements
			this.componentTypes.Add(new CalcInfo<ComponentType>(Resources.SrCalcFormComponentX, ComponentType.X));
			this.componentTypes.Add(new CalcInfo<ComponentType>(Resources.SrCalcFormComponentY, ComponentType.Y));
			this.componentTypes.Add(new CalcInfo<ComponentType>(Resources.SrCalcFormComponentZ, ComponentType.Z));
			this.componentTypes.Add(new CalcInfo<ComponentType>(Resources.SrCalcFormComponentSum, ComponentType.SUM));

			// Direction axes
			this.directionTypes.Add(new CalcInfo<System.Numerics.Vector3>(Resources.SrCalcFormDirectionX, System.Numerics.Vector3.UnitX));
			this.directionTypes.Add(new CalcInfo<System.Numerics.Vector3>(Resources.SrCalcFormDirectionY, System.Numerics.Vector3.UnitY));
			this.directionTypes.Add(new CalcInfo<System.Numerics.Vector3>(Resources.SrCalcFormDirectionZ, System.Numerics.Vector3.UnitZ));
		}

		/// <summary>
		/// False when there is no current solution, so the solution-kind check is only made when
		/// one exists; the five properties below work the same way and more than one may be true.
		/// </summary>
		private static bool IsFluid
		{
			get
			{
				var manager = MainForm.Instance.SpecialResults.SolutionManager;
				return manager.CurrentSolution != null && manager.IsFluidSolution();
			}
		}

		private static bool IsThermal
		{
			get
			{
				var manager = MainForm.Instance.SpecialResults.SolutionManager;
				return manager.CurrentSolution != null && manager.IsThermalSolution();
			}
		}

		private static bool IsStructural
		{
			get
			{
				var manager = MainForm.Instance.SpecialResults.SolutionManager;
				return manager.CurrentSolution != null && manager.IsStructuralSolution();
			}
		}

		private static bool IsModal
		{
			get
			{
				var manager = MainForm.Instance.SpecialResults.SolutionManager;
				return manager.CurrentSolution != null && manager.IsModalSolution();
			}
		}

		private static bool IsElectricalConduction
		{
			get
			{
				var manager = MainForm.Instance.SpecialResults.SolutionManager;
				return manager.CurrentSolution != null && manager.IsElectricalConductionSolution();
			}
		}

		/// <summary>
		/// Only read inside branches where editCalculator is non-null.
		/// </summary>
		private IApolloDataCalculator DataCalculator => this.editCalculator.Monitor.Calculator as IApolloDataCalculator;

		private IApolloMonitor Monitor => this.editCalculator.Monitor;

		/// <summary>
		/// The first checked display radio button's CalcInfo, or null before the radio buttons
		/// exist.
		/// </summary>
		private CalcInfo<CalculatorDisplayType> SelectedDisplayType =>
			this.displayTypes.Where(r => r.Checked)
			.Select(b => b.Tag as CalcInfo<CalculatorDisplayType>)
			.FirstOrDefault();

		/// <summary>
		/// Builds the domain choices fresh on each call. In quick mode, VolumeFlowRate and
		/// PressureDrop first get two extra entries, checked against the shared QuickCalcItem
		/// instances. The general entries from Point to Volume then follow. For example,
		/// PressureDrop gives BetweenInletAndOutlet, InletOutletFaces, then the eight general
		/// entries, ten in all. Custom mode gives only the eight.
		/// </summary>
		private ICollection<CalcInfo<CalculationDomainType>> GetDomainTypes()
		{
			var list = new List<CalcInfo<CalculationDomainType>>();
			if (!this.isCustom)
			{
				if (this.quickCalcCombobox.SelectedItem == QuickCalcItem.VolumeFlowRate)
				{
					list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainAllOutletFaces, CalculationDomainType.OutletFaces));
					list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainInletOutletFaces, CalculationDomainType.InletOutletFaces));
				}
				else if (this.quickCalcCombobox.SelectedItem == QuickCalcItem.PressureDrop)
				{
					list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainBetweenInletsAndOutlets, CalculationDomainType.BetweenInletAndOutlet));
					list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainInletOutletFaces, CalculationDomainType.InletOutletFaces));
				}
			}
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainPoint, CalculationDomainType.Point));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.Curve, CalculationDomainType.Curve));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainPlanarSurface, CalculationDomainType.PlanarSurface));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainFace, CalculationDomainType.Face));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainBodyFaces, CalculationDomainType.BodyFaces));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainBody, CalculationDomainType.Body));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainPlane, CalculationDomainType.Plane));
			list.Add(new CalcInfo<CalculationDomainType>(Resources.SrCalcFormDomainVolume, CalculationDomainType.Volume));
			return list;
		}

		/// <summary>
		/// Called from OnLoad after every list is filled, so the selection changes made while
		/// populating raise no handler work.
		/// </summary>
		private void AddComponentHandlers()
		{
			this.quickCalcCombobox.SelectedIndexChanged += this.quickCalcCombobox_SelectedIndexChanged;

			this.resultComboBox.SelectedIndexChanged += this.OptionChanged;
			foreach (var display in this.displayTypes)
			{
				display.Click += this.OptionChanged;
			}
			this.statisticalOperatorComboBox.SelectedIndexChanged += this.OptionChanged;
			this.discreteOperatorComboBox.SelectedIndexChanged += this.OptionChanged;
			this.domainTypeComboBox.SelectedIndexChanged += this.domainTypeComboBox_SelectedIndexChanged;
			this.diffDomainTypeComboBox.SelectedIndexChanged += this.diffDomainTypeComboBox_SelectedIndexChanged;
			this.integralComboBox.SelectedIndexChanged += this.OptionChanged;
			this.resultComponentComboBox.SelectedIndexChanged += this.OptionChanged;
			this.dirAxisComboBox.SelectedIndexChanged += this.OptionChanged;
			this.frequencyIndexComboBox.SelectedIndexChanged += this.OptionChanged;
			this.moreLessLinkLabel.Click += this.moreLessLinkLabel_Click;
			this.calcNameTextBox.KeyDown += this.calcNameTextBox_KeyDown;
			this.calcNameTextBox.TextChanged += this.calcNameTextBox_TextChanged;

			// Only the form's direct children are scanned; all six panels are direct children, so
			// dragging works anywhere on a panel's background.
			foreach (var c in this.Controls)
			{
				if (c is System.Windows.Forms.Panel panel)
				{
					panel.MouseEnter += this.panel_MouseEnter;
					panel.MouseDown += this.panel_MouseDown;
					panel.MouseMove += this.panel_MouseMove;

					// Detaches the drag handlers when that panel is disposed.
					panel.Disposed += (o, e) =>
									  {
										  panel.MouseEnter -= this.panel_MouseEnter;
										  panel.MouseDown -= this.panel_MouseDown;
										  panel.MouseMove -= this.panel_MouseMove;
									  };
				}
			}
		}

		/// <summary>
		/// For example, with the main form at (100,50) and this form at (400,300), the stored
		/// offset is (300,250).
		/// </summary>
		private void SetRelativeLocation()
		{
			Point p = MainForm.Instance.Location;
			this.relativeLocation = new Point(this.Location.X - p.X, this.Location.Y - p.Y);
		}

		/// <summary>
		/// Re-applies the stored offset to the main form's new location, then clamps.
		/// relativeLocation is not changed here, so the original offset comes back once there is
		/// room. For example, offset (300,250) and main form moved to (200,80) give (500,330)
		/// before clamping.
		/// </summary>
		private void MainFormMovedOrResized(object sender, EventArgs e)
		{
			// move form to new position
			Point screenPosition = MainForm.Instance.Location;
			var loc = new Point(screenPosition.X + this.relativeLocation.X, screenPosition.Y + this.relativeLocation.Y);
			this.Location = this.KeepInScene(loc);
		}

		/// <summary>
		/// Any change of active window cancels the dialog through the same path as the Cancel
		/// button.
		/// </summary>
		private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
		{
			if (e.WindowChanged)
			{
				this.cancelButton_Click(this.cancelButton, EventArgs.Empty);
			}
		}

		private void SetMousePointerRelativeLoc()
		{
			// MousePosition is in screen coordinates; PointToClient converts it to this form's
			// client coordinates.
			this.mousePointerRelativeLoc = this.PointToClient(MousePosition);
		}

		/// <summary>
		/// Only a left-button drag moves the form. The new top-left is the screen cursor minus the
		/// grab point: grab (20,10) and cursor (520,310) give (500,300), which is then clamped.
		/// Storing the new offset keeps the form at its dragged spot when the main form later
		/// moves.
		/// </summary>
		private void DragForm(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var newLoc = new Point(MousePosition.X - this.mousePointerRelativeLoc.X, MousePosition.Y - this.mousePointerRelativeLoc.Y);
				// keep within graph window
				this.Location = this.KeepInScene(newLoc);
				this.SetRelativeLocation();
			}
		}

		/// <summary>
		/// Taking the grab point on entry as well as on press gives a move with the button already
		/// held a starting point.
		/// </summary>
		private void panel_MouseEnter(object sender, EventArgs e)
		{
			this.SetMousePointerRelativeLoc();
		}

		private void panel_MouseDown(object sender, MouseEventArgs e)
		{
			this.SetMousePointerRelativeLoc();
		}

		private void panel_MouseMove(object sender, MouseEventArgs e)
		{
			this.DragForm(e);
		}

		/// <summary>
		/// The form has no border (FormBorderStyle.None), so pressing and moving on its own surface
		/// is the only way to drag it apart from the panels.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.SetMousePointerRelativeLoc();
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			this.DragForm(e);
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Pressing only Shift, Ctrl or Alt does not count as editing. Text is read before the key
		/// takes effect, so the flag follows whether the box held text when the key went down.
		/// </summary>
		private void calcNameTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
				return;

			this.userChangedName = !string.IsNullOrEmpty(this.calcNameTextBox.Text);
		}

		/// <summary>
		/// Clearing the box hands the name back to auto-generation. ParseCalculationText also sets
		/// Text, but its text is not empty, so the flag is kept.
		/// </summary>
		private void calcNameTextBox_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.calcNameTextBox.Text))
			{
				this.userChangedName = false;
			}
		}

		/// <summary>
		/// Skipped while code is changing selections; otherwise the domain list is rebuilt, because
		/// a quick calculator limits its allowed domains, and then the name and button text are
		/// refreshed.
		/// </summary>
		private void quickCalcCombobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ignoreValueSet)
			{
				return;
			}

			// false keeps the previous domain selection if it is still in the rebuilt list.
			this.UpdateDomainTypeComboBox(false);
			this.UpdateNameField();
			this.UpdateOkButtonText();
		}

		/// <summary>
		/// Skipped while code changes selections; a user change re-applies the enable rules, then
		/// refreshes the name and button text.
		/// </summary>
		private void domainTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ignoreValueSet)
			{
				return;
			}

			this.UpdateControls();
			this.UpdateNameField();
			this.UpdateOkButtonText();
		}

		private void diffDomainTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ignoreValueSet)
			{
				return;
			}

			this.UpdateControls();
			this.UpdateNameField();
			this.UpdateOkButtonText();
		}

		/// <summary>
		/// Chooses the OK button caption. "Update" is used when editing and the selected domain
		/// equals the calculator's domain. Otherwise, with both domains selected, "Create" is used
		/// when the main domain needs no reference and the second domain needs none either or is
		/// None; every other pair gets "Select". For example, main needing no reference with second
		/// None gives Create, and with second needing a reference gives Select. If no branch
		/// applies, the caption stays unchanged.
		/// </summary>
		internal void UpdateOkButtonText()
		{
			string updatedText = string.Empty;

			// Check that OK button should say "Update":
			if (this.editCalculator != null && this.domainTypeComboBox.SelectedItem != null && ((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value == this.editCalculator.DomainType)
			{
				updatedText = Resources.SrCalcFormUpdateButtonText;
			}
			else if (this.domainTypeComboBox.SelectedItem != null && this.diffDomainTypeComboBox.SelectedItem != null) // Check that OK button should say "Create":
			{
				var domainType = ((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value;
				var diffDomainType = ((CalcInfo<CalculationDomainType>)this.diffDomainTypeComboBox.SelectedItem).Value;

				if (CreateCalculatorCommandHelper.IsNoReferenceDomainType(domainType))
				{
					if (CreateCalculatorCommandHelper.IsNoReferenceDomainType(diffDomainType) || diffDomainType == CalculationDomainType.None)
					{
						updatedText = Resources.SrCalcFormCreateButtonText;
					}
					else
					{
						updatedText = Resources.SrCalcFormSelectButtonText;
					}
				}
				else
				{
					updatedText = Resources.SrCalcFormSelectButtonText;
				}
			}

			if (!string.IsNullOrEmpty(updatedText))
			{
				this.okButton.Text = updatedText;
			}
		}

		/// <summary>
		/// Called once from OnLoad. Order matters: results and discrete operators must be filled
		/// before the component default calls QueryNumberOfComponents, and statistical operators
		/// before UpdateDomainTypeComboBox, which can filter on them.
		/// </summary>
		internal void PopulateAvailableResults()
		{
			ICollection<QuickCalcItem> quickCalculators = new List<QuickCalcItem>();
			// The quick calculators of each matching solution kind are merged with AddUnique into
			// one list.
			if (IsFluid)
			{
				quickCalculators.AddUnique(QuickCalcItem.FluidQuickCalculators);
			}

			if (IsThermal)
			{
				quickCalculators.AddUnique(QuickCalcItem.ThermalQuickCalculators);
			}

			if (IsStructural)
			{
				quickCalculators.AddUnique(QuickCalcItem.StructuralQuickCalculators);
			}

			if (IsModal)
			{
				quickCalculators.AddUnique(QuickCalcItem.ModalQuickCalculators);
			}

			if (IsElectricalConduction)
			{
				quickCalculators.AddUnique(QuickCalcItem.ElecCondQuickCalculators);
			}

			foreach (var quickCalc in quickCalculators)
			{
				this.quickCalcCombobox.Items.Add(quickCalc);
			}

			// Selecting index 0 needs at least one quick calculator in the list; no handler is
			// attached yet, so this raises no work.
			this.quickCalcCombobox.SelectedIndex = 0;

			// result types
			this.resultComboBox.Items.Clear();
			// The current solution is dereferenced here, so the form expects one to exist.
			var results = SrResult.GetOrderedAvailableResults(MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution.SolutionType, true);
			// With no available results, the rest of the setup is skipped: no display radio
			// buttons, operators, domains or frequencies are filled.
			if (!results.Any())
			{
				return;
			}

			if (this.editCalculator != null)
			{
				// When editing, both the field and the text box start from the calculator's
				// current name.
				this.calcNameTextBox.Text = this.calcName = ((IHasName)this.editCalculator).Name;
			}

			foreach (var apolloResultMetadata in results)
			{
				this.resultComboBox.Items.Add(apolloResultMetadata);
			}

			// add undefined
			this.resultComboBox.Items.Add(SpecialResultsNewCalculationForm.calcInfoResultTypeUndefined);

			// -1 stays if the edited calculator's result type is not listed, and the selection
			// then falls back to the first item.
			int index = -1;

			if (this.editCalculator != null)
			{
				index = this.GetResultIndex(this.DataCalculator.ResultType);
			}

			this.resultComboBox.SelectedIndex = (this.editCalculator != null) && (index > -1) ? index : 0;

			// display types
			this.displayTypes.Add(new RadioButton { Text = Resources.SrCalcFormChartText, Tag = new CalcInfo<CalculatorDisplayType>(Resources.SrCalcFormChartText, CalculatorDisplayType.Chart) });
			this.displayTypes.Add(new RadioButton { Text = Resources.SrCalcFormProbeText, Tag = new CalcInfo<CalculatorDisplayType>(Resources.SrCalcFormProbeText, CalculatorDisplayType.Probe) });

			int disIndex = 0;
			foreach (var rb in this.displayTypes)
			{
				// Radio buttons stack 20 scaled pixels apart from y=20 at x=15: Chart at y=20 and
				// Probe at y=40 before DPI scaling.
				rb.Location = new Point(ApplicationHelper.Instance.ScaleDpiValue(15), ApplicationHelper.Instance.ScaleDpiValue(20) + (ApplicationHelper.Instance.ScaleDpiValue(20) * disIndex++));
				this.displayTypePanel.Controls.Add(rb);
			}

			// Exactly one radio button starts checked: Probe only for an edited calculator
			// displayed as a probe, Chart in every other case.
			if (this.editCalculator != null && this.Monitor.CalcDisplayType == CalculatorDisplayType.Probe)
			{
				this.displayTypes.FirstOrDefault(d => (d.Tag as CalcInfo<CalculatorDisplayType>).Value == CalculatorDisplayType.Probe).Checked = true;
			}
			else
			{
				this.displayTypes.FirstOrDefault(d => (d.Tag as CalcInfo<CalculatorDisplayType>).Value == CalculatorDisplayType.Chart).Checked = true;
			}

			this.statisticalOperatorComboBox.Items.Clear();

			// Populate statistical operator list: when editing, the "none" operator is skipped if the calculator's domain type,
			// or for a diffCalc either of its domain types, does not support it.
			foreach (var so in this.statOperators)
			{
				if (this.editCalculator != null && so.Value == StatisticalOperatorType.NoOperator)
				{
					if ((this.editCalculator is ISpecialResultsDiffCalculation diffCalc
						&& (!CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(this.editCalculator.DomainType)
						|| !CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(diffCalc.DiffDomainType)))
						|| !CreateCalculatorCommandBase.SupportNoneStatOperatorDomainTypes.Contains(this.editCalculator.DomainType))
					{
						continue;
					}
				}
				this.statisticalOperatorComboBox.Items.Add(so);
			}

			// Mean is the default for new calculators. GetItemIndex returns -1 when an edited
			// calculator's operator is not listed, and that leaves no item selected.
			var statisticalOperatorType = StatisticalOperatorType.Mean;
			if (this.editCalculator != null)
			{
				statisticalOperatorType = this.DataCalculator.StatisticalOperator;
			}

			this.statisticalOperatorComboBox.SelectedIndex = this.GetItemIndex(statisticalOperatorType, this.statisticalOperatorComboBox);

			this.discreteOperatorComboBox.Items.Clear();
			foreach (var item in this.discreteOperators)
			{
				this.discreteOperatorComboBox.Items.Add(item);
			}

			var discreteOperatorTypeType = DiscreteOperatorType.Value;
			if (this.editCalculator != null)
			{
				discreteOperatorTypeType = this.DataCalculator.DiscreteOperator;
			}
			this.discreteOperatorComboBox.SelectedIndex = this.GetItemIndex(discreteOperatorTypeType, this.discreteOperatorComboBox);

			// Builds the domain lists after the operators, because custom-mode filtering reads the
			// selected statistical operator.
			this.UpdateDomainTypeComboBox(isTogglingCustom: false);

			this.integralComboBox.Items.Clear();
			foreach (var item in this.integrantTypes)
			{
				this.integralComboBox.Items.Add(item);
			}
			var integrantType = IntegrantType.Undefined;
			if (this.editCalculator != null)
			{
				integrantType = this.DataCalculator.Integrant;
			}

			this.integralComboBox.SelectedIndex = this.GetItemIndex(integrantType, this.integralComboBox);

			this.resultComponentComboBox.Items.Clear();
			foreach (var item in this.componentTypes)
			{
				this.resultComponentComboBox.Items.Add(item);
			}

			// A new calculator defaults to SUM for a result with more than one component and to X
			// otherwise; QueryNumberOfComponents gives -1 when nothing is selected, which leads to
			// X.
			var componentType = this.QueryNumberOfComponents() > 1 ? ComponentType.SUM : ComponentType.X;
			if (this.editCalculator != null)
			{
				componentType = this.DataCalculator.Component;
			}

			this.resultComponentComboBox.SelectedIndex = this.GetItemIndex(componentType, this.resultComponentComboBox);

			this.dirAxisComboBox.Items.Clear();
			foreach (var item in this.directionTypes)
			{
				this.dirAxisComboBox.Items.Add(item);
			}
			var direction = Vector3.UnitX;
			if (this.editCalculator != null)
			{
				direction = this.DataCalculator.Direction;
			}

			this.dirAxisComboBox.SelectedIndex = this.GetItemIndex(direction, this.dirAxisComboBox);

			// Six mode numbers followed by an "all frequencies" entry. ParseCalculationText maps
			// indexes 0 to 5 to a mode number, and CreateDialogResults passes SelectedIndex + 1,
			// so 1 to 7.
			this.frequencyIndexComboBox.Items.AddRange(new object[] { 1, 2, 3, 4, 5, 6, Properties.Resources.SrCalcAllFrequencies });
			this.frequencyIndexComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Rebuilds both domain combos from GetDomainTypes, keeps the second list equal to the
		/// first with NoDomain in front, restores or defaults the selections, and sizes both combos
		/// to the longest main-list name.
		/// </summary>
		private void UpdateDomainTypeComboBox(bool isTogglingCustom)
		{
			// The current selections are captured before the lists are cleared, so they can be
			// found again by value afterwards.
			var selectedDomainType = this.domainTypeComboBox.SelectedItem as CalcInfo<CalculationDomainType>;
			var selectedDiffDomainType = this.diffDomainTypeComboBox.SelectedItem as CalcInfo<CalculationDomainType>;

			this.domainTypeComboBox.Items.Clear();
			this.diffDomainTypeComboBox.Items.Clear();

			var domainTypes = this.GetDomainTypes();
			foreach (var domainType in domainTypes)
			{
				// New quick calculators only offer the domains the selected quick item allows.
				if (!this.isCustom && this.editCalculator == null)
				{
					var quickCalcItem = this.quickCalcCombobox.SelectedItem as QuickCalcItem;
					if (!quickCalcItem.AllowableDomainTypes.Contains(domainType.Value))
					{
						continue;
					}
				}

				// In custom mode the "none" operator allows only Point and Curve, and any other
				// operator allows everything except Point.
				if (this.isCustom && this.statisticalOperatorComboBox.SelectedItem is CalcInfo<StatisticalOperatorType> statOperator)
				{
					if (statOperator.Value == StatisticalOperatorType.NoOperator)
					{
						if (domainType.Value != CalculationDomainType.Point && domainType.Value != CalculationDomainType.Curve)
						{
							continue;
						}
					}
					else
					{
						if (domainType.Value == CalculationDomainType.Point)
						{
							continue;
						}
					}
				}

				this.domainTypeComboBox.Items.Add(domainType);

				// NoDomain goes in once, ahead of the first kept entry, so the second list holds
				// one more item than the main list, or none when the main list is empty.
				if (this.diffDomainTypeComboBox.Items.Count == 0)
				{
					this.diffDomainTypeComboBox.Items.Add(this.NoDomain);
				}
				this.diffDomainTypeComboBox.Items.Add(domainType);
			}

			if (this.editCalculator == null)
			{
				// For new calculators a combo is usable only with more than one choice, so the
				// second list is enabled as soon as the main list has one entry.
				this.domainTypeComboBox.Enabled = this.domainTypeComboBox.Items.Count > 1;
				this.diffDomainTypeComboBox.Enabled = this.diffDomainTypeComboBox.Items.Count > 1;

				// default to volume or face unless there are none
				var faceIndex = this.GetItemIndex(CalculationDomainType.Face, this.domainTypeComboBox);
				var volumeIndex = this.GetItemIndex(CalculationDomainType.Volume, this.domainTypeComboBox);
				int defSel = 0;
				if (this.isCustom)
				{
					defSel = faceIndex < 0 ? volumeIndex < 0 ? 0 : volumeIndex : faceIndex;
				}
				else
				{
					defSel = volumeIndex < 0 ? faceIndex < 0 ? 0 : faceIndex : volumeIndex;
				}

				int sel = -1;
				// When toggling modes, the earlier choice is dropped and the default is used.
				// Otherwise the earlier value is looked up again and the default is used if it is
				// gone; the second list's default is index 0, the NoDomain entry.
				if (!isTogglingCustom)
				{
					sel = selectedDomainType == null ? defSel : this.GetItemIndex(selectedDomainType.Value, this.domainTypeComboBox);
				}
				this.domainTypeComboBox.SelectedIndex = sel < 0 ? defSel : sel;

				sel = -1;
				defSel = 0;
				if (!isTogglingCustom)
				{
					sel = selectedDiffDomainType == null ? defSel : this.GetItemIndex(selectedDiffDomainType.Value, this.diffDomainTypeComboBox);
				}
				this.diffDomainTypeComboBox.SelectedIndex = sel < 0 ? defSel : sel;
			}
			else
			{
				// When editing, the calculator's own domain is selected, or index 0 if it is not
				// listed; a calculator that is not a diff calculator keeps index 0 (NoDomain) in
				// the second list.
				var sel = this.GetItemIndex(this.editCalculator.DomainType, this.domainTypeComboBox);
				this.domainTypeComboBox.SelectedIndex = (sel < 0) || (sel > (this.domainTypeComboBox.Items.Count - 1)) ? 0 : sel;

				sel = 0;
				if (this.editCalculator is ISpecialResultsDiffCalculation diffCalc)
				{
					sel = this.GetItemIndex(diffCalc.DiffDomainType, this.diffDomainTypeComboBox);
				}
				this.diffDomainTypeComboBox.SelectedIndex = (sel < 0) || (sel > (this.diffDomainTypeComboBox.Items.Count - 1)) ? 0 : sel;
			}

			// Width is the widest measured main-list name plus 25 scaled pixels, and the second
			// combo copies it.
			int maxWidth = 0;
			using (var graphics = this.CreateGraphics())
			{
				foreach (CalcInfo<CalculationDomainType> item in this.domainTypeComboBox.Items)
				{
					if (item != null)
					{
						var width = graphics.MeasureString(item.Name, this.Font).Width;
						if (width > maxWidth)
						{
							maxWidth = (int)width;
						}
					}
				}
			}

			this.domainTypeComboBox.Width = maxWidth + ApplicationHelper.Instance.ScaleDpiValue(25);
			this.diffDomainTypeComboBox.Width = this.domainTypeComboBox.Width;
		}

		/// <summary>
		/// -1 means either the result or the discrete operator has no selection.
		/// </summary>
		private int QueryNumberOfComponents()
		{
			if (this.resultComboBox.SelectedItem is IApolloResultMetadata result && this.discreteOperatorComboBox.SelectedItem is CalcInfo<DiscreteOperatorType> discreteOperator)
			{
				return ApolloCalculatorHelper.QueryNumberOfComponents(result.Type, discreteOperator.Value);
			}

			return -1;
		}

		/// <summary>
		/// Applies the dependent enable rules. Integral enables the integrant combo; an integrant
		/// other than Undefined or ScalarXnDA enables the direction combo; an enabled direction or
		/// a result with more than one component enables the component combo. Each disabled combo
		/// resets to index 0. Those resets raise selection events that come back here, which
		/// isInUpdate turns away.
		/// </summary>
		private void UpdateControls()
		{
			if (this.isInUpdate)
			{
				return;
			}

			// The using block scopes the flag, so nested calls from the selection events raised
			// below return at once.
			using (new SetFlag(this.isInUpdate, true, true))
			{
				this.moreLessLinkLabel.Visible = !IsModal;
				// Frequency controls show only in quick mode with the Frequency quick item
				// selected.
				this.frequencyIndexLabel.Visible = this.frequencyIndexComboBox.Visible = !this.isCustom && (QuickCalcItem)this.quickCalcCombobox.SelectedItem == QuickCalcItem.Frequency;
				// The second domain combo shows only in custom mode, and when editing only for
				// diff calculators.
				this.diffEntityTypeLabel.Visible = this.diffDomainTypeComboBox.Visible = this.isCustom && (this.editCalculator == null || this.editCalculator is ISpecialResultsDiffCalculation);

				// The domain lists are rebuilt with their change handlers muted, so the rebuild
				// does not set off name and caption updates.
				using (new SetFlag(this.ignoreValueSet, true, true))
				{
					this.UpdateDomainTypeComboBox(isTogglingCustom: false);
				}

				// When editing with Point in either domain, the "none" operator is selected, if it
				// is listed, and the operator combo is locked; any other domain unlocks it.
				if (this.editCalculator != null)
				{
					// No Statistical Operator for Points in Existing Calculators
					if (((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value == CalculationDomainType.Point ||
						   ((CalcInfo<CalculationDomainType>)this.diffDomainTypeComboBox.SelectedItem).Value == CalculationDomainType.Point)
					{
						CalcInfo<StatisticalOperatorType> statMean = null;
						foreach (var stats in this.statisticalOperatorComboBox.Items)
						{
							if (((CalcInfo<StatisticalOperatorType>)stats).Value == StatisticalOperatorType.NoOperator)
							{
								statMean = (CalcInfo<StatisticalOperatorType>)stats;
								break;
							}
						}
						if (statMean != null)
						{
							this.statisticalOperatorComboBox.SelectedItem = statMean;
							this.statisticalOperatorComboBox.Enabled = false;
						}
					}
					else
					{
						this.statisticalOperatorComboBox.Enabled = true;
					}
				}

				// The cast expects an operator to be selected.
				this.integralComboBox.Enabled = ((CalcInfo<StatisticalOperatorType>)this.statisticalOperatorComboBox.SelectedItem).Value == StatisticalOperatorType.Integral;
				if (!this.integralComboBox.Enabled)
				{
					this.integralComboBox.SelectedIndex = 0;
				}

				this.dirAxisComboBox.Enabled = ((CalcInfo<IntegrantType>)this.integralComboBox.SelectedItem).Value != IntegrantType.Undefined && ((CalcInfo<IntegrantType>)this.integralComboBox.SelectedItem).Value != IntegrantType.ScalarXnDA;
				if (!this.dirAxisComboBox.Enabled)
				{
					this.dirAxisComboBox.SelectedIndex = 0;
				}

				this.resultComponentComboBox.Enabled = this.dirAxisComboBox.Enabled || this.QueryNumberOfComponents() > 1;
				if (!this.resultComponentComboBox.Enabled)
				{
					// Muted so the reset's OptionChanged call skips UpdateControls.
					using (new SetFlag(this.ignoreValueSet, true, true))
					{
						this.resultComponentComboBox.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Button text and name are refreshed on every change, even while ignoreValueSet mutes
		/// UpdateControls.
		/// </summary>
		private void OptionChanged(object sender, EventArgs eventArgs)
		{
			if (!this.ignoreValueSet)
			{
				this.UpdateControls();
			}

			this.UpdateOkButtonText();
			this.UpdateNameField();
		}

		/// <summary>
		/// The result combo holds two kinds of item, solution result metadata and the Undefined
		/// sentinel, so both are matched; -1 means not found.
		/// </summary>
		private int GetResultIndex(ResultType resultType)
		{
			int i = 0;
			int retVal = -1;
			foreach (var item in this.resultComboBox.Items)
			{
				if (item is CalcInfo<ResultType> res)
				{
					if (res.Value.Equals(resultType))
					{
						retVal = i;
						break;
					}
				}

				if (item is IApolloResultMetadata meta)
				{
					if (meta.Type.Equals(resultType))
					{
						retVal = i;
						break;
					}
				}

				i++;
			}
			return retVal;
		}

		/// <summary>
		/// Items that are not CalcInfo&lt;T&gt; are passed over but still counted, so the index
		/// returned matches the combo position. Values are compared with Equals, so a direction
		/// vector must equal an axis exactly. Returns -1 when nothing matches.
		/// </summary>
		private int GetItemIndex<T>(T obj, ComboBox comboBox)
		{
			int i = 0;
			int retVal = -1;
			foreach (var item in comboBox.Items)
			{
				var info = item as CalcInfo<T>;
				if (info != null)
				{
					if (info.Value.Equals(obj))
					{
						retVal = i;
						break;
					}
				}

				i++;
			}

			return retVal;
		}

		/// <summary>
		/// Builds the generated name and also writes it into the name box. Custom mode gives
		/// display name, colon, operator text, "(", discrete text, "(", result text, "(", domain
		/// text, ")))". Quick mode uses the command text, and for Frequency appends " (" plus
		/// either the mode label and SelectedIndex + 1, such as " 3" for index 2, or the
		/// all-frequencies entry, then ")".
		/// </summary>
		internal string ParseCalculationText()
		{
			var selectedDisplayType = this.SelectedDisplayType;
			if (selectedDisplayType == null)
			{
				// Empty before the display radio buttons exist, including after the early return
				// in PopulateAvailableResults.
				return string.Empty;
			}

			var calc = new StringBuilder();
			if (this.isCustom)
			{
				calc.Append(selectedDisplayType.Name);
				calc.Append(":");
				calc.Append(this.statisticalOperatorComboBox.Text);
				calc.Append("(");
				calc.Append(this.discreteOperatorComboBox.Text);
				calc.Append("(");
				calc.Append(this.resultComboBox.Text);
				calc.Append("(");
				calc.Append(this.domainTypeComboBox.Text);
				calc.Append(")))");
			}
			else
			{
				QuickCalcType type = ((QuickCalcItem)this.quickCalcCombobox.SelectedItem).Type;
				var resources = MainForm.Instance.SpecialResults.GetCalcCommandResources(type, ((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value);
				calc.Append(resources.Text);
				if (type == QuickCalcType.Frequency)
				{
					calc.Append(" (");
					if (this.frequencyIndexComboBox.SelectedIndex >= 0 && this.frequencyIndexComboBox.SelectedIndex <= 5)
					{
						calc.Append(Properties.Resources.SrResultsOptionLabelMode);
						calc.Append(" ");
						calc.Append(this.frequencyIndexComboBox.SelectedIndex + 1);
					}
					else
					{
						calc.Append(this.frequencyIndexComboBox.SelectedItem);
					}
					calc.Append(")");
				}
			}

			var calcString = calc.ToString();
			// Setting Text raises TextChanged, but the text is not empty, so userChangedName is
			// not reset.
			this.calcNameTextBox.Text = calcString;
			return calcString;
		}

		/// <summary>
		/// Returns -1 for an empty selection in the active window, otherwise the Id of the first
		/// IEvaluation master, or 0 when there is none.
		/// </summary>
		private int GetSelectionId()
		{
			int i = 0;
			var selection = (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection;
			if (selection.Count == 0)
			{
				return -1;
			}
			var masters = selection.GetMasters<IEvaluation>();
			foreach (var item in masters)
			{
				i = item.Id.Value;
				break;
			}
			return i;
		}

		/// <summary>
		/// On application exit, owner closing or shutdown, base.OnFormClosed is not called, so the
		/// FormClosed event is not raised and neither FormClosedHander nor RemoveWindowHandlers
		/// runs.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (e.CloseReason == CloseReason.ApplicationExitCall
				|| e.CloseReason == CloseReason.FormOwnerClosing
				|| e.CloseReason == CloseReason.WindowsShutDown)
			{
				return;
			}

			// focus does not return to the main form by itself, need to activate both
			MainForm.Instance.Focus();
			MainForm.Instance.Activate();
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Order matters: fill the lists, apply edit locks, attach handlers, apply colours and
		/// enable rules, then size the form and finally place it, since placement uses the final
		/// Height.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.PopulateAvailableResults();
			this.calcPanel.Visible = this.isCustom;

			// Edit mode locks the result, domains and display type, and hides the mode link and
			// display panel.
			if (this.editCalculator != null)
			{
				this.resultComboBox.Enabled = false;
				this.domainTypeComboBox.Enabled = false;
				this.diffDomainTypeComboBox.Enabled = false;
				this.moreLessLinkLabel.Visible = false;
				this.displayTypePanel.Visible = false;
				foreach (var display in this.displayTypes)
				{
					display.Enabled = false;
				}
				// isCustom starts false, so this switches an edit into custom mode and resizes the
				// form.
				this.ToggleMoreLess();
				this.calcNameTextBox.Text = ((IHasName)this.editCalculator).Name;
				// The existing name is protected from being overwritten by a generated name.
				this.userChangedName = true;
			}
			else
			{
				// A new calculator gets its generated name now, because no handlers are attached
				// yet to produce it.
				this.UpdateNameField();
			}

			this.AddComponentHandlers();

			MinimalHelper.Instance.SetMinimalControlColors(this, true, false);
			Button[] buttons = { this.okButton, this.cancelButton };
			MinimalHelper.Instance.SetButtonColors(buttons);

			this.UpdateControls();

			this.UpdateOkButtonText();

			// true skips moving the form to keep its bottom edge, since it has not been placed
			// yet.
			this.ResizeForm(true);

			this.SetLocation();

			base.OnLoad(e);
		}

		/// <summary>
		/// By default the form's bottom-left corner sits at the cursor. Only a new calculator with
		/// centerOnParent is centred horizontally on the graphics window, with its bottom 60 scaled
		/// pixels above the window's bottom. For example, a window at (0,0) of 1000×800 and a
		/// 300×200 form give (350,540) before scaling.
		/// </summary>
		private void SetLocation()
		{
			if (!this.centerOnParent || this.editCalculator != null)
			{
				var location = new Point(Cursor.Position.X, Cursor.Position.Y - this.Height);
				this.Location = this.KeepInScene(location);
			}
			else
			{
				//center on parent instead (picker to graphics window)
				var parent = (GraphicsWindow)InteractionWindow.ActiveWindow;
				var parentLoc = parent.PointToScreen(Point.Empty);
				this.Location = new Point(parentLoc.X + (parent.Width / 2) - (this.Width / 2), parentLoc.Y + parent.Height - this.Height - ApplicationHelper.Instance.ScaleDpiValue(60));
			}

			this.SetRelativeLocation();
		}

		/// <summary>
		/// Moves the form up if it runs past the window's bottom, then down to the top if above it,
		/// and likewise left then right, so the top-left edges win when the form is larger than the
		/// window. For example, a parent at (0,0) of 800×600 and a 300×200 form at (700,500) give
		/// (500,400).
		/// </summary>
		private Point KeepInScene(Point origLoc)
		{
			var parent = (GraphicsWindow)InteractionWindow.ActiveWindow;
			var parentLoc = parent.PointToScreen(Point.Empty);
			Point loc = origLoc;
			var bottom = loc.Y + this.Height;
			var right = loc.X + this.Width;
			var parentBottom = parentLoc.Y + parent.Height;
			var parentRight = parentLoc.X + parent.Width;

			// keep within graph window
			if (bottom > parentBottom)
			{
				loc = new Point(loc.X, loc.Y - (bottom - parentBottom));
			}

			if (loc.Y < parentLoc.Y)
			{
				loc = new Point(loc.X, parentLoc.Y);
			}

			if (right > parentRight)
			{
				loc = new Point(loc.X - (right - parentRight), loc.Y);
			}

			if (loc.X < parentLoc.X)
			{
				loc = new Point(parentLoc.X, loc.Y);
			}

			return loc;
		}

		/// <summary>
		/// Sets the quick combo to its longest item plus 15 scaled pixels. Form width becomes the
		/// rightmost visible control edge plus 10, leaving out panels, the link label and controls
		/// in the button and display panels. The name box then stretches to the right edge. Visible
		/// panels stack in fixed order and the form's height is their sum.
		/// </summary>
		private void ResizeForm(bool initial = false)
		{
			int maxWidth = 0;
			using (var graphics = this.CreateGraphics())
			{
				foreach (QuickCalcItem item in this.quickCalcCombobox.Items)
				{
					if (item != null)
					{
						var width = graphics.MeasureString(item.Text, this.Font).Width;
						if (width > maxWidth)
						{
							maxWidth = (int)width;
						}
					}
				}
			}
			this.quickCalcCombobox.Width = maxWidth + ApplicationHelper.Instance.ScaleDpiValue(15);
			this.calcNameTextBox.Width = this.quickCalcCombobox.Width;

			// if not initial resize, record height and readjust form bottom to match
			var oldHeight = 0;
			// Outside the first layout, the old height is kept so the bottom edge can stay where
			// it was.
			if (!initial)
			{
				oldHeight = this.Height;
			}

			Func<Control, IEnumerable<Control>> children = (Control c) =>
			{
				var list = new List<Control>();
				foreach (Control con in c.Controls)
				{
					list.Add(con);
				}
				return list;
			};

			// Walks all nested controls, not only the form's direct children.
			var controls = Walk.WalkRecursively<Control>(this, children)
				.OrderBy(i => i.TabIndex)
				.Where(c => c.Visible && !c.Parent.Equals(this.buttonPanel) && !c.Parent.Equals(this.displayTypePanel));

			// The frequency label and combo sit 10 scaled pixels right of the quick combo, so they
			// follow its new width.
			var dropDownRight = this.quickCalcCombobox.Right + ApplicationHelper.Instance.ScaleDpiValue(10);
			this.frequencyIndexLabel.Location = new Point(dropDownRight, this.frequencyIndexLabel.Location.Y);
			this.frequencyIndexComboBox.Location = new Point(dropDownRight, this.frequencyIndexComboBox.Location.Y);

			int right = 0;
			foreach (var item in controls)
			{
				if (item is System.Windows.Forms.Panel || item == this.moreLessLinkLabel)
				{
					continue;
				}

				if (item.Right > right)
				{
					right = item.Right;
				}
			}
			var padding = ApplicationHelper.Instance.ScaleDpiValue(10);
			this.Width = right + padding;
			this.calcNameTextBox.Width = this.Width - this.calcNameTextBox.Location.X - padding;

			var panels = new System.Windows.Forms.Panel[] { this.namePanel, this.quickCalcPanel, this.calcPanel, this.domainTypePanel, this.displayTypePanel, this.buttonPanel };

			// adjust height first, then readjust each panel's height
			int height = 0;
			int topPanel = 0;
			foreach (var panel in panels)
			{
				if (panel.Visible)
				{

					if (panel == this.domainTypePanel)
					{
						// Shrunk to 1 and then grown to the lowest visible child plus 4, so hiding
						// the second domain combo shrinks the panel; visible bottoms of 23 and 50
						// give 54.
						panel.Height = 1;
						foreach (var control in panel.Controls)
						{
							if (((Control)control).Visible && ((Control)control).Bottom > panel.Height)
							{
								panel.Height = ((Control)control).Bottom + 4;
							}
						}
					}

					// Each visible panel starts where the previous one ended; hidden panels take
					// no space.
					panel.Location = new Point(panel.Location.X, topPanel);
					topPanel = panel.Bottom;
					height += panel.Height;
				}
			}

			this.Height = height;

			if (!initial)
			{
				// For example, an old height of 200 and a new one of 300 move the form up by 100
				// so its bottom stays put, before clamping.
				this.Location = this.KeepInScene(new Point(this.Location.X, this.Location.Y - (this.Height - oldHeight)));
			}

			this.SetRelativeLocation();
		}

		/// <summary>
		/// Returns null unless DialogResult is already OK; otherwise packs the quick or custom
		/// selections into a NewCalculationFormResults.
		/// </summary>
		private NewCalculationFormResults CreateDialogResults()
		{
			if (this.DialogResult != DialogResult.OK)
			{
				return null;
			}

			// Default Calculator
			if (!this.isCustom)
			{
				CalculationDomainType domainType = ((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value;
				CalculationDomainType diffDomainType = ((CalcInfo<CalculationDomainType>)this.diffDomainTypeComboBox.SelectedItem).Value;
				var displayType = this.SelectedDisplayType.Value;
				QuickCalcType quickCalcType = ((QuickCalcItem)this.quickCalcCombobox.SelectedItem).Type;

				// If the user selects a planar surface only & a diff domain type of none, the diff domain is a planar surface as well.
				if (quickCalcType == QuickCalcType.PressureDrop && domainType == CalculationDomainType.PlanarSurface && diffDomainType == CalculationDomainType.None)
				{
					diffDomainType = CalculationDomainType.PlanarSurface;
				}

				// Frequency passes 1 to 7, from SelectedIndex + 1; other quick calculators pass
				// -1.
				int frequencyIndex = quickCalcType == QuickCalcType.Frequency ? this.frequencyIndexComboBox.SelectedIndex + 1 : -1;

				return NewCalculationFormResults.Create(this.calcName, quickCalcType, frequencyIndex, this.isCustom, domainType, diffDomainType, displayType, this.editCalculator != null);
			}
			else //Custom Calculator
			{
				// The result type comes from the sentinel or from result metadata; if the selected
				// item is neither, it stays null and reading Value throws.
				ResultType? resultType = null;
				if (this.resultComboBox.SelectedItem == calcInfoResultTypeUndefined)
				{
					resultType = SpecialResultsNewCalculationForm.calcInfoResultTypeUndefined.Value;
				}
				else if (this.resultComboBox.SelectedItem is IApolloResultMetadata metadata)
				{
					resultType = metadata.Type;
				}
				// Custom mode always passes AllModalFrequencies, and the direction falls back to
				// the first axis when none is selected.
				return NewCalculationFormResults.Create(
					calcName: this.calcName,
					quickCalcIndex: ((QuickCalcItem)this.quickCalcCombobox.SelectedItem).Type,
					frequencyIndex: ApolloCalculatorHelper.AllModalFrequencies,
					customSelected: this.isCustom,
					result: resultType.Value,
					domainType: ((CalcInfo<CalculationDomainType>)this.domainTypeComboBox.SelectedItem).Value,
					diffDomainType: ((CalcInfo<CalculationDomainType>)this.diffDomainTypeComboBox.SelectedItem).Value,
					statOperator: ((CalcInfo<StatisticalOperatorType>)this.statisticalOperatorComboBox.SelectedItem).Value,
					discreteOperator: ((CalcInfo<DiscreteOperatorType>)this.discreteOperatorComboBox.SelectedItem).Value,
					integrantType: ((CalcInfo<IntegrantType>)this.integralComboBox.SelectedItem).Value,
					componentType: ((CalcInfo<ComponentType>)this.resultComponentComboBox.SelectedItem).Value,
					direction: ((CalcInfo<System.Numerics.Vector3>)this.dirAxisComboBox.SelectedItem ?? (CalcInfo<System.Numerics.Vector3>)this.dirAxisComboBox.Items[0]).Value,
					calcDisplayType: this.SelectedDisplayType.Value,
					isEdit: editCalculator != null);
			}
		}

		#endregion

		#region Event Handlers

		private void okButton_Click(object sender, EventArgs e)
		{
			// build name just in case there is no name! (no need to parse if this is an existing calculator)
			this.UpdateNameField();
			this.calcName = this.calcNameTextBox.Text;

			// Set before CreateDialogResults, which returns null for any other result.
			this.DialogResult = DialogResult.OK;
			this.calculationFormResults = this.CreateDialogResults();

			if (this.calculationFormResults == null)
			{
				// A null result turns the close into a cancel, so the static close handler does
				// nothing.
				this.DialogResult = DialogResult.Cancel;
			}

			// Close raises FormClosed, so FormClosedHander creates or updates the calculator
			// before Dispose runs.
			this.Close();
			base.Dispose();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Cancel makes the static close handler skip calculator work.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
			base.Dispose();
		}

		private void moreLessLinkLabel_Click(object sender, EventArgs e)
		{
			this.ToggleMoreLess();
			this.UpdateNameField();
		}

		/// <summary>
		/// Flips between quick and custom mode and swaps their panels. It rebuilds the domain lists
		/// with default selections and re-applies the enable rules with handlers muted, then
		/// refreshes the caption and resizes while keeping the bottom edge fixed.
		/// </summary>
		private void ToggleMoreLess()
		{
			this.isCustom = !this.isCustom;
			this.calcPanel.Visible = !this.calcPanel.Visible;
			this.quickCalcPanel.Visible = !this.quickCalcPanel.Visible;
			this.moreLessLinkLabel.Text = this.calcPanel.Visible ? Resources.SrCalcFormLessLinkLabel : Resources.SrCalcFormMoreLinkLabel;

			using (new SetFlag(this.ignoreValueSet, true, true))
			{
				this.UpdateDomainTypeComboBox(isTogglingCustom: true);
				this.UpdateControls();
			}
			this.UpdateOkButtonText();

			this.ResizeForm();
		}
		#endregion

		/// <summary>
		/// Leaves a name the user typed in place; otherwise regenerates it.
		/// </summary>
		private void UpdateNameField()
		{
			if (this.userChangedName)
			{
				return;
			}

			this.ParseCalculationText();
		}

		/// <summary>
		/// Detaches the combo and link handlers, then clears the static instance so IsFormShown
		/// turns false and ShowForm has nothing to dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			this.quickCalcCombobox.SelectedIndexChanged -= this.quickCalcCombobox_SelectedIndexChanged;

			this.resultComboBox.SelectedIndexChanged -= this.OptionChanged;
			foreach (var display in this.displayTypes)
			{
				display.Click -= this.OptionChanged;
			}
			this.statisticalOperatorComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.discreteOperatorComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.domainTypeComboBox.SelectedIndexChanged -= this.domainTypeComboBox_SelectedIndexChanged;
			this.diffDomainTypeComboBox.SelectedIndexChanged -= this.diffDomainTypeComboBox_SelectedIndexChanged;
			this.integralComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.resultComponentComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.dirAxisComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.frequencyIndexComboBox.SelectedIndexChanged -= this.OptionChanged;
			this.moreLessLinkLabel.Click -= this.moreLessLinkLabel_Click;

			base.Dispose(disposing);

			SpecialResultsNewCalculationForm.instance = null;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and panels and applies their layout values from the form's
		/// resources; ResizeForm recomputes sizes and panel positions on load.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecialResultsNewCalculationForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.quickCalcCombobox = new System.Windows.Forms.ComboBox();
			this.quickCalcLabel = new System.Windows.Forms.Label();
			this.quickCalcPanel = new System.Windows.Forms.Panel();
			this.frequencyIndexComboBox = new System.Windows.Forms.ComboBox();
			this.frequencyIndexLabel = new System.Windows.Forms.Label();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.calcPanel = new System.Windows.Forms.Panel();
			this.integralComboBox = new System.Windows.Forms.ComboBox();
			this.dirAxisComboBox = new System.Windows.Forms.ComboBox();
			this.resultComponentComboBox = new System.Windows.Forms.ComboBox();
			this.statisticalOperatorComboBox = new System.Windows.Forms.ComboBox();
			this.discreteOperatorComboBox = new System.Windows.Forms.ComboBox();
			this.resultComboBox = new System.Windows.Forms.ComboBox();
			this.statisticalOperatorLabel = new System.Windows.Forms.Label();
			this.discreteOperatorLabel = new System.Windows.Forms.Label();
			this.directionLabel = new System.Windows.Forms.Label();
			this.resultComponentLabel = new System.Windows.Forms.Label();
			this.resultLabel = new System.Windows.Forms.Label();
			this.domainTypeComboBox = new System.Windows.Forms.ComboBox();
			this.entityTypeLabel = new System.Windows.Forms.Label();
			this.displayTypePanel = new System.Windows.Forms.Panel();
			this.dsiplayTypeLabel = new System.Windows.Forms.Label();
			this.moreLessLinkLabel = new System.Windows.Forms.LinkLabel();
			this.calcNameTextBox = new System.Windows.Forms.TextBox();
			this.calcNameLabel = new System.Windows.Forms.Label();
			this.namePanel = new System.Windows.Forms.Panel();
			this.domainTypePanel = new System.Windows.Forms.Panel();
			this.diffEntityTypeLabel = new System.Windows.Forms.Label();
			this.diffDomainTypeComboBox = new System.Windows.Forms.ComboBox();
			this.quickCalcPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.calcPanel.SuspendLayout();
			this.displayTypePanel.SuspendLayout();
			this.namePanel.SuspendLayout();
			this.domainTypePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// quickCalcCombobox
			// 
			this.quickCalcCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.quickCalcCombobox.FormattingEnabled = true;
			resources.ApplyResources(this.quickCalcCombobox, "quickCalcCombobox");
			this.quickCalcCombobox.Name = "quickCalcCombobox";
			// 
			// quickCalcLabel
			// 
			resources.ApplyResources(this.quickCalcLabel, "quickCalcLabel");
			this.quickCalcLabel.Name = "quickCalcLabel";
			// 
			// quickCalcPanel
			// 
			this.quickCalcPanel.Controls.Add(this.frequencyIndexComboBox);
			this.quickCalcPanel.Controls.Add(this.quickCalcCombobox);
			this.quickCalcPanel.Controls.Add(this.frequencyIndexLabel);
			this.quickCalcPanel.Controls.Add(this.quickCalcLabel);
			resources.ApplyResources(this.quickCalcPanel, "quickCalcPanel");
			this.quickCalcPanel.Name = "quickCalcPanel";
			// 
			// frequencyIndexComboBox
			// 
			this.frequencyIndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.frequencyIndexComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.frequencyIndexComboBox, "frequencyIndexComboBox");
			this.frequencyIndexComboBox.Name = "frequencyIndexComboBox";
			// 
			// frequencyIndexLabel
			// 
			resources.ApplyResources(this.frequencyIndexLabel, "frequencyIndexLabel");
			this.frequencyIndexLabel.Name = "frequencyIndexLabel";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.Name = "buttonPanel";
			// 
			// calcPanel
			// 
			this.calcPanel.Controls.Add(this.integralComboBox);
			this.calcPanel.Controls.Add(this.dirAxisComboBox);
			this.calcPanel.Controls.Add(this.resultComponentComboBox);
			this.calcPanel.Controls.Add(this.statisticalOperatorComboBox);
			this.calcPanel.Controls.Add(this.discreteOperatorComboBox);
			this.calcPanel.Controls.Add(this.resultComboBox);
			this.calcPanel.Controls.Add(this.statisticalOperatorLabel);
			this.calcPanel.Controls.Add(this.discreteOperatorLabel);
			this.calcPanel.Controls.Add(this.directionLabel);
			this.calcPanel.Controls.Add(this.resultComponentLabel);
			this.calcPanel.Controls.Add(this.resultLabel);
			resources.ApplyResources(this.calcPanel, "calcPanel");
			this.calcPanel.Name = "calcPanel";
			// 
			// integralComboBox
			// 
			this.integralComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.integralComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.integralComboBox, "integralComboBox");
			this.integralComboBox.Name = "integralComboBox";
			// 
			// dirAxisComboBox
			// 
			this.dirAxisComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dirAxisComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.dirAxisComboBox, "dirAxisComboBox");
			this.dirAxisComboBox.Name = "dirAxisComboBox";
			// 
			// resultComponentComboBox
			// 
			this.resultComponentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.resultComponentComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.resultComponentComboBox, "resultComponentComboBox");
			this.resultComponentComboBox.Name = "resultComponentComboBox";
			// 
			// statisticalOperatorComboBox
			// 
			this.statisticalOperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statisticalOperatorComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.statisticalOperatorComboBox, "statisticalOperatorComboBox");
			this.statisticalOperatorComboBox.Name = "statisticalOperatorComboBox";
			// 
			// discreteOperatorComboBox
			// 
			this.discreteOperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.discreteOperatorComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.discreteOperatorComboBox, "discreteOperatorComboBox");
			this.discreteOperatorComboBox.Name = "discreteOperatorComboBox";
			// 
			// resultComboBox
			// 
			this.resultComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.resultComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.resultComboBox, "resultComboBox");
			this.resultComboBox.Name = "resultComboBox";
			// 
			// statisticalOperatorLabel
			// 
			resources.ApplyResources(this.statisticalOperatorLabel, "statisticalOperatorLabel");
			this.statisticalOperatorLabel.Name = "statisticalOperatorLabel";
			// 
			// discreteOperatorLabel
			// 
			resources.ApplyResources(this.discreteOperatorLabel, "discreteOperatorLabel");
			this.discreteOperatorLabel.Name = "discreteOperatorLabel";
			// 
			// directionLabel
			// 
			resources.ApplyResources(this.directionLabel, "directionLabel");
			this.directionLabel.Name = "directionLabel";
			// 
			// resultComponentLabel
			// 
			resources.ApplyResources(this.resultComponentLabel, "resultComponentLabel");
			this.resultComponentLabel.Name = "resultComponentLabel";
			// 
			// resultLabel
			// 
			resources.ApplyResources(this.resultLabel, "resultLabel");
			this.resultLabel.Name = "resultLabel";
			// 
			// domainTypeComboBox
			// 
			this.domainTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.domainTypeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.domainTypeComboBox, "domainTypeComboBox");
			this.domainTypeComboBox.Name = "domainTypeComboBox";
			// 
			// entityTypeLabel
			// 
			resources.ApplyResources(this.entityTypeLabel, "entityTypeLabel");
			this.entityTypeLabel.Name = "entityTypeLabel";
			// 
			// displayTypePanel
			// 
			this.displayTypePanel.Controls.Add(this.dsiplayTypeLabel);
			resources.ApplyResources(this.displayTypePanel, "displayTypePanel");
			this.displayTypePanel.Name = "displayTypePanel";
			// 
			// dsiplayTypeLabel
			// 
			resources.ApplyResources(this.dsiplayTypeLabel, "dsiplayTypeLabel");
			this.dsiplayTypeLabel.Name = "dsiplayTypeLabel";
			// 
			// moreLessLinkLabel
			// 
			resources.ApplyResources(this.moreLessLinkLabel, "moreLessLinkLabel");
			this.moreLessLinkLabel.Name = "moreLessLinkLabel";
			this.moreLessLinkLabel.TabStop = true;
			// 
			// calcNameTextBox
			// 
			resources.ApplyResources(this.calcNameTextBox, "calcNameTextBox");
			this.calcNameTextBox.Name = "calcNameTextBox";
			// 
			// calcNameLabel
			// 
			resources.ApplyResources(this.calcNameLabel, "calcNameLabel");
			this.calcNameLabel.Name = "calcNameLabel";
			// 
			// namePanel
			// 
			this.namePanel.Controls.Add(this.calcNameLabel);
			this.namePanel.Controls.Add(this.calcNameTextBox);
			resources.ApplyResources(this.namePanel, "namePanel");
			this.namePanel.Name = "namePanel";
			// 
			// domainTypePanel
			// 
			this.domainTypePanel.Controls.Add(this.diffDomainTypeComboBox);
			this.domainTypePanel.Controls.Add(this.domainTypeComboBox);
			this.domainTypePanel.Controls.Add(this.diffEntityTypeLabel);
			this.domainTypePanel.Controls.Add(this.moreLessLinkLabel);
			this.domainTypePanel.Controls.Add(this.entityTypeLabel);
			resources.ApplyResources(this.domainTypePanel, "domainTypePanel");
			this.domainTypePanel.Name = "domainTypePanel";
			// 
			// diffEntityTypeLabel
			// 
			resources.ApplyResources(this.diffEntityTypeLabel, "diffEntityTypeLabel");
			this.diffEntityTypeLabel.Name = "diffEntityTypeLabel";
			// 
			// diffDomainTypeComboBox
			// 
			this.diffDomainTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.diffDomainTypeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.diffDomainTypeComboBox, "diffDomainTypeComboBox");
			this.diffDomainTypeComboBox.Name = "diffDomainTypeComboBox";
			// 
			// SpecialResultsNewCalculationForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.domainTypePanel);
			this.Controls.Add(this.namePanel);
			this.Controls.Add(this.displayTypePanel);
			this.Controls.Add(this.calcPanel);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.quickCalcPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SpecialResultsNewCalculationForm";
			this.quickCalcPanel.ResumeLayout(false);
			this.quickCalcPanel.PerformLayout();
			this.buttonPanel.ResumeLayout(false);
			this.calcPanel.ResumeLayout(false);
			this.calcPanel.PerformLayout();
			this.displayTypePanel.ResumeLayout(false);
			this.displayTypePanel.PerformLayout();
			this.namePanel.ResumeLayout(false);
			this.namePanel.PerformLayout();
			this.domainTypePanel.ResumeLayout(false);
			this.domainTypePanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Attached in the constructor to FormClosed, so it runs only when that event is raised.
		/// </summary>
		private void RemoveWindowHandlers(object o, EventArgs e)
		{
			MainForm.Instance.Move -= this.MainFormMovedOrResized;
			MainForm.Instance.Resize -= this.MainFormMovedOrResized;
			InteractionWindow.ActiveWindowChanged -= this.InteractionWindow_ActiveWindowChanged;
		}
	}
}
