/*
 * Handler for the sheet metal complex flange form tool. It has two pick modes: end edges of sheet
 * metal, and faces of open form bodies that go into the secondary selection. An options panel
 * holds the height, the inside radius and an optional bend allowance override. Radius and height
 * are stored in static fields when the panel closes and restored when it opens again. Each face
 * pick recomputes the default bend allowance for a 90 degree bend. The tool guide Complete button
 * builds and runs the create command from the current selections.
 */
using System;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal partial class SmtComplexFlangeFormHandler : AbstractSmtBaseHandler
	{
		public enum ToolMode
		{
			SelectFaces,
			SelectEdges,
		}

		/// <summary>
		/// Static, so the last values entered carry over to the next time the tool is opened.
		/// Lengths are in model units.
		/// </summary>
		private static double persistentRadius = 0.004;
		private static double persistentHeight = 0.01;
		private ComplexFlangeFormOptionsGroup optionsGroup;

		/// <summary>
		/// On disable, the values are saved before the group is unhooked and disposed, because the
		/// inputs cannot be read after disposal.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				optionsGroup = new ComplexFlangeFormOptionsGroup(optionsPanel, this);
				optionsGroup.RadiusInput.SetValue(persistentRadius);
				optionsGroup.RadiusInput.MinimumValue = 0.0;
				optionsGroup.HeightInput.SetValue(persistentHeight);
				optionsGroup.HeightInput.MinimumValue = 0.0;
			}
			else
			{
                persistentRadius = optionsGroup.RadiusInput.Value;
                persistentHeight = optionsGroup.HeightInput.Value;
            }
			if (enable)
				optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
			else
				optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
			if (!enable)
				optionsGroup.Dispose();
		}

		private sealed partial class ComplexFlangeFormOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly INumericInputOption heightInput;
			private readonly INumericInputOption radiusInput;
			private readonly INumericInputOptionWithDefault bendAllowanceInput;

			/// <summary>
			/// The bend allowance input starts disabled; a face pick enables it.
			/// </summary>
			public ComplexFlangeFormOptionsGroup(IDynamicToolOptionsPanel panel, SmtComplexFlangeFormHandler handler)
				: base(panel)
			{
				// The index increments in step with the calls, which places height, radius and
				// bend allowance as the first, second and third items.
				int index = 0;
				heightInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtComplexFlangeFormHeightLabel, handler, index++);
				radiusInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtComplexFlangeFormRadiusLabel, handler, index++);
				bendAllowanceInput = CreateTextInputWithDefault(SubItems, OptionValueType.Length, () => Resources.SmtBendAllowanceLabel, handler, index++);
				bendAllowanceInput.Enabled = false;
			}

			protected override string HeaderText
			{
				get
				{
					return Resources.GeneralOptionsGroup;
				}
			}

			public INumericInputOption HeightInput
			{
				get
				{
					return heightInput;
				}
			}

			public INumericInputOption RadiusInput
			{
				get
				{
					return radiusInput;
				}
			}

			public INumericInputOptionWithDefault BendAllowanceInput
			{
				get
				{
					return bendAllowanceInput;
				}
			}

			public void ResetState()
			{
				bendAllowanceInput.Enabled = false;
			}
		}

		/// <summary>
		/// Only radius changes affect the bend allowance, and only after a face pick has enabled
		/// its input.
		/// </summary>
		private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
		{
			if (e.Source == optionsGroup.RadiusInput && optionsGroup.BendAllowanceInput.Enabled)
				UpdateBendAllowance();
		}

		private ToolMode mode = ToolMode.SelectEdges;

		public SmtComplexFlangeFormHandler(IInteractionWindow window) : base(window)
		{
		}

		/// <summary>
		/// Holding Alt forces face mode for the moment without changing the stored mode.
		/// </summary>
		public ToolMode Mode
		{
			get
			{
				if (ModifierKeyHelper.IsPressed(Keys.Alt))
					return ToolMode.SelectFaces;
				return mode;
			}
			private set
			{
				mode = value;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
				SetCommandHandlers(value);
			}
		}

		public override void StartClick(ILine cursorRay)
		{
			// A click on empty space with nothing preselected clears the secondary face selection
			// in face mode, or the whole selection in edge mode. This happens only when the
			// incubator option for clearing in true whitespace is off.
			if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CurrentContext.Preselection == null)
			{
				if (!IsOverObject())
				{
					if (Mode == ToolMode.SelectFaces)
						CurrentContext.ClearSecondarySelection();
					else
						Window.ResetSelection();
				}
			}
			else
			{
				Window.HandleSelection();
				// A face pick enables the bend allowance override and refreshes its default from
				// the radius now entered.
				if (Mode == ToolMode.SelectFaces)
				{
					optionsGroup.BendAllowanceInput.Enabled = true;
					UpdateBendAllowance();
				}
			}
		}

		public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			base.Render(graphics, pixelSize, highLight);
			return true;
		}

		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			// During initialization, faces and edges are both accepted whatever the mode.
			if (initializing)
				return IsValidFace(target) || IsValidEdge(target);
			switch (Mode)
			{
				case ToolMode.SelectFaces:
					return IsValidFace(target);
				case ToolMode.SelectEdges:
					return IsValidEdge(target);
				default:
					return false;
			}
		}

		private static bool IsValidFace(IEvaluation target)
		{
			INominalFace face = target as INominalFace;
			if (face == null)
				return false;
			// A face qualifies only if its body is an open form.
			return face.Parent.Type == DesignBodyType.OpenForm;
		}

		private bool IsValidEdge(IEvaluation target)
		{
			INominalEdge edge = target as INominalEdge;
			if (edge == null)
				return false;
			// An edge qualifies only if it is an end edge of a sheet and a sheet face can be found
			// for it.
			if (!global::OblaLio.SheetMetal.SheetMetalGeometry.IsEndEdge(edge))
				return false;
			return global::OblaLio.SheetMetal.SheetMetalGeometry.GetSheetFace(edge) != null;
		}

		/// <summary>
		/// Does nothing unless all selected items share one parent part that has sheet metal
		/// behavior. Only the default value is updated, so a value the user typed in stays in
		/// place.
		/// </summary>
		private void UpdateBendAllowance()
		{
			IPart commonParent;
			if (!NominalHelper.TryGetCommonParent(Window.RootContext.Selection, out commonParent))
				return;
			ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(commonParent);
			if (behavior == null)
				return;
			double bendAllowance;
			if (TryComputeBendAllowance(behavior, out bendAllowance))
				optionsGroup.BendAllowanceInput.DefaultValue = bendAllowance;
		}

		private bool TryComputeBendAllowance(ISheetMetalBehavior behavior, out double bendAllowance)
		{
			double thickness = behavior.Thickness;
			// The bend angle is fixed at pi / 2, which is 90 degrees. Thickness comes from the
			// part behavior and the inside radius from the panel. The k factor output is
			// discarded.
			double bendAngle = Math.PI / 2.0;
			double insideRadius = optionsGroup.RadiusInput.Value;
			double k;
            return SheetMetalBendGeometry.ComputeBendAllowance(behavior, bendAngle, null, insideRadius, thickness, out bendAllowance, out k);
		}

		public String GetHint()
		{
			if (Mode == ToolMode.SelectEdges)
				return HintResources.SmtComplexFlangeFormSelectEdges;
			return HintResources.SmtComplexFlangeFormSelectFaces;
		}

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtComplexFlangeFormSelectEdges"));
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtComplexFlangeFormSelectFaces"));
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtComplexFlangeFormComplete"));
		}

		/// <summary>
		/// Attaches or detaches all three tool guide command handlers together as the tool is
		/// enabled or disabled.
		/// </summary>
		private void SetCommandHandlers(Boolean add)
		{
			UICommandHelper.SetCommandHandlers("ToolGuideSmtComplexFlangeFormSelectEdges", ToolGuideSmtComplexFlangeFormSelectEdges_Execute, ToolGuideSmtComplexFlangeFormSelectEdges_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtComplexFlangeFormSelectFaces", ToolGuideSmtComplexFlangeFormSelectFaces_Execute, ToolGuideSmtComplexFlangeFormSelectFaces_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtComplexFlangeFormComplete", ToolGuideSmtComplexFlangeFormComplete_Execute, ToolGuideSmtComplexFlangeFormComplete_Update, add);
		}

		private void ToolGuideSmtComplexFlangeFormSelectEdges_Execute(Object sender, UICommandEventArgs e)
		{
			// Each tool guide handler returns at once while the tool is not active.
			if (!IsActive)
				return;
			Mode = ToolMode.SelectEdges;
		}

		private void ToolGuideSmtComplexFlangeFormSelectEdges_Update(Object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand) sender).Checked = Mode == ToolMode.SelectEdges;
		}

		private void ToolGuideSmtComplexFlangeFormSelectFaces_Execute(Object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			Mode = ToolMode.SelectFaces;
		}

		private void ToolGuideSmtComplexFlangeFormSelectFaces_Update(Object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand) sender).Checked = Mode == ToolMode.SelectFaces;
		}

		private void ToolGuideSmtComplexFlangeFormComplete_Execute(Object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			// Null is passed when the bend allowance input still shows its default, and the typed
			// value is passed otherwise.
			double? bendAllowance = null;
			if (!optionsGroup.BendAllowanceInput.IsDefault)
				bendAllowance = optionsGroup.BendAllowanceInput.Value;
			CreateSheetMetalComplexFlangeFormCommand command = new CreateSheetMetalComplexFlangeFormCommand(Window, Window.RootContext.Selection, Window.RootContext.SecondarySelection, optionsGroup.RadiusInput.Value, optionsGroup.HeightInput.Value, bendAllowance);
			// The mode returns to edge picking only if the command succeeds. The bend allowance
			// input is disabled in either case.
			if (Session.Current.ExecuteCommand(command))
				Mode = ToolMode.SelectEdges;
			optionsGroup.ResetState();
		}

		/// <summary>
		/// Complete is enabled only when the selection holds at least one edge and the secondary
		/// selection holds at least one face.
		/// </summary>
		private void ToolGuideSmtComplexFlangeFormComplete_Update(Object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand) sender).Enabled = CurrentContext.FilterSelection<INominalEdge>().Count > 0 && CurrentContext.FilterSecondarySelection<INominalFace>().Count > 0;
		}
	}
}
