/*
 * Builds the fill tool's general options group on a dynamic options panel and keeps it in step
 * with the FillTool in both directions. Edits to the colour, the deviation scale and the UV slider
 * are written into the tool and followed by a scene redraw. The tool's UpdateOptionPanels event
 * pulls its values back into the controls through UpdatePanel. UI command Update handlers enable
 * or disable the nested patch and deviation containers from their checkbox states. The constructor
 * subscribes every handler and Dispose removes the same set, so an instance must be disposed to
 * stop receiving tool and command events.
 */
using System;
using System.Drawing;
using OblaLio;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class FillToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IFillToolOptionsPanel
	{
		protected override string HeaderImageKey
		{
			get
			{
				return "OptionsGear";
			}
		}

		protected override string HeaderText
		{
			get
			{
				return Resources.GeneralOptionsGroup;
			}
		}

		private readonly ISliderOption<int> uVScaleDropSlider;

		private readonly UICommand fillToolPatchBlend;

		private readonly UICommand fillToolShowDeviation;

		private readonly UICommand fillToolDeviationScale;

		private readonly UICommand fillToolDeviationScaleHint;

		private readonly IOptionGroup patchOptionsContainer;

		private readonly IOptionGroup deviationOptionsContainer;

		private readonly IColorOption colorDropdown;

		private readonly IInputOptionWithCheck scaleTextBox;

		private readonly IInteractionWindow window;

		private FillTool tool;

		/// <summary>
		/// Mirrors the tangent-to-all-sides command; it is written only by that command's handlers
		/// while the handler is active.
		/// </summary>
		private bool fillAllTangent;

		private FillHandler handler;

		/// <summary>
		/// When true, the deviation scale follows EstimatedDeviation and the scale command shows as
		/// unchecked.
		/// </summary>
		private bool _UseEstimatedDeviation;

		private double _EstimatedDeviation;

		/// <summary>
		/// UV scale captured as a slider drag begins; every step of the drag scales from this base
		/// rather than from the previous step's result.
		/// </summary>
		private double uvScale;

		private float _UVscale;

		/// <summary>
		/// Registers the deviation-scale and scale-hint commands; as a static constructor it runs
		/// before any instance constructor, so the GetUICommand lookups for these names can find
		/// them.
		/// </summary>
		static FillToolOptionsGroup()
		{
			UICommandHelper.CreateTemporaryCommand("FillToolDeviationScale", Resources.FillToolDeviationScaleLabel, null, null, null);
			UICommandHelper.CreateTemporaryCommand("FillToolDeviationScaleHint", null, null, null, "StatusInfo");
		}

		public FillToolOptionsGroup(IDynamicToolOptionsPanel panel, FillHandler handler, IInteractionWindow window, FillTool tool)
			: base(panel)
		{
			this.handler = handler;
			this.window = window;
			this.tool = tool;
			fillToolPatchBlend = UICommandManager.Instance.GetUICommand("FillToolPatchBlend");
			fillToolShowDeviation = UICommandManager.Instance.GetUICommand("FillToolShowDeviation");
			fillToolDeviationScale = UICommandManager.Instance.GetUICommand("FillToolDeviationScale");
			fillToolDeviationScaleHint = UICommandManager.Instance.GetUICommand("FillToolDeviationScaleHint");

			// The layout of the tool's expanded options (FillTool.InitializeExpandedOptions): patch
			// blend and its tangency, the UV grid with its scale slider, the deviation switch, and
			// under it the deviation colour and scale with the scale hint.
			SubItems.Add(CreateCheckBox("FillToolPatchBlend"));
			patchOptionsContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
			// Incremented as each value option is created, so the slider, colour dropdown and
			// scale input get 0, 1 and 2 in that order.
			int index = 0;
			patchOptionsContainer.SubItems.Add(CreateCheckBox("FillToolPatchBlendTangentAllSides"));
			IOptionGroup showUVcontainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
			showUVcontainer.SubItems.Add(CreateButton("PatchFillShowUVgrid", OptionButtonStyle.ImageSmall));
			uVScaleDropSlider = CreateSliderDropdownButton(handler, index++, null, 8, true);
			showUVcontainer.SubItems.Add(uVScaleDropSlider);
			patchOptionsContainer.SubItems.Add(showUVcontainer);
			patchOptionsContainer.SubItems.Add(CreateCheckBox("FillToolShowDeviation"));

			deviationOptionsContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
			colorDropdown = CreateColorDropdown(deviationOptionsContainer.SubItems, () => Resources.FillToolOptionsColorSelectionLabel, handler, index++, null);
			IOptionGroup scaleGroup = CreateItemContainer(OptionGroupOrientation.Horizontal);
			scaleTextBox = CreateSelfContainedCheckBoxTextInput(scaleGroup.SubItems, OptionValueType.Length, handler, index++, "FillToolDeviationScale");
			scaleGroup.SubItems.Add(CreateButton("FillToolDeviationScaleHint", OptionButtonStyle.Default, null));
			deviationOptionsContainer.SubItems.Add(scaleGroup);
			patchOptionsContainer.SubItems.Add(CreateIndentedContainer(deviationOptionsContainer));
			SubItems.Add(CreateIndentedContainer(patchOptionsContainer));

			// Seeds the controls and the cached mode and UV scale from the tool, so the panel
			// opens showing the tool's current settings; UpdateHint then sets the hint text for
			// that mode and scale.
			colorDropdown.Value = tool.ToolDeviationColor;
			scaleTextBox.SetValue(tool.ToolDeviation);
			_UseEstimatedDeviation = tool.ToolUseEstimatedDeviation;
			_UVscale = tool.ToolUVscale;
			UpdateHint();

			// Each of these is taken off again in Dispose.
			tool.UpdateOptionPanels += UpdatePanel;
			fillToolPatchBlend.Update += FillToolPatchBlend_Update;
			fillToolShowDeviation.Update += FillToolShowDeviation_Update;
			uVScaleDropSlider.ValueBeforeChange += UvScaleDropButtonItem_OnBeforeValueChange;
			uVScaleDropSlider.ValueChanging += UvScaleDropButtonItem_OnValueChanging;
			uVScaleDropSlider.ValueChanged += UvScaleDropButtonItem_OnValueChanged;
			fillToolDeviationScale.Execute += FillToolDeviationScale_Execute;
			fillToolDeviationScale.Update += FillToolDeviationScale_Update;
			UICommandHelper.SetCommandHandlers("FillToolPatchBlendTangentAllSides", FillToolPatchBlendTangentToAllSides_Execute, FillToolPatchBlendTangentToAllSides_Update, true);
		}

		/// <summary>
		/// Calls the base first, then removes exactly the handlers the constructor added; passing
		/// false turns off the tangent command handlers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			tool.UpdateOptionPanels -= UpdatePanel;
			fillToolPatchBlend.Update -= FillToolPatchBlend_Update;
			fillToolShowDeviation.Update -= FillToolShowDeviation_Update;
			uVScaleDropSlider.ValueBeforeChange -= UvScaleDropButtonItem_OnBeforeValueChange;
			uVScaleDropSlider.ValueChanging -= UvScaleDropButtonItem_OnValueChanging;
			uVScaleDropSlider.ValueChanged -= UvScaleDropButtonItem_OnValueChanged;
			fillToolDeviationScale.Execute -= FillToolDeviationScale_Execute;
			fillToolDeviationScale.Update -= FillToolDeviationScale_Update;
			UICommandHelper.SetCommandHandlers("FillToolPatchBlendTangentAllSides", FillToolPatchBlendTangentToAllSides_Execute, FillToolPatchBlendTangentToAllSides_Update, false);
		}

		/// <summary>
		/// The loop runs once and each break leaves it. A colour change is copied to the tool and
		/// redrawn. A scale change is copied to the tool, refreshes the hint and redraws. Any other
		/// source gets only the base handling.
		/// </summary>
		public override void OnValueChanged(IOption source)
		{
			while (true)
			{
				base.OnValueChanged(source);
				if (source == colorDropdown)
				{
					tool.ToolDeviationColor = colorDropdown.Value;
					window.UpdateScenes();
					break;
				}
				if (source != scaleTextBox)
				{
					break;
				}
				tool.ToolDeviation = scaleTextBox.Value;
				UpdateHint();
				window.UpdateScenes();
				break;
			}
		}

		/// <summary>
		/// Enables the deviation colour and scale controls only while the show-deviation command is
		/// checked.
		/// </summary>
		private void FillToolShowDeviation_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			deviationOptionsContainer.Enabled = uICommand.Checked;
		}

		/// <summary>
		/// Enables the nested patch options only while patch blend is checked; because the
		/// deviation container sits inside, it goes too.
		/// </summary>
		private void FillToolPatchBlend_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			patchOptionsContainer.Enabled = uICommand.Checked;
		}

		/// <summary>
		/// Ignored while the handler is inactive. The flag takes the opposite of the command's
		/// checked state as seen at execution, and then the handler recomputes with it.
		/// </summary>
		private void FillToolPatchBlendTangentToAllSides_Execute(object sender, UICommandEventArgs e)
		{
			if (!handler.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			fillAllTangent = !uICommand.Checked;
			handler.Update();
		}

		/// <summary>
		/// Keeps the flag equal to the command's checked state whenever the command is refreshed,
		/// again only while the handler is active.
		/// </summary>
		private void FillToolPatchBlendTangentToAllSides_Update(object sender, EventArgs e)
		{
			if (!handler.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			fillAllTangent = uICommand.Checked;
		}

		/// <summary>
		/// Does nothing until both the scale input and the hint command exist. In estimated mode
		/// the hint is the fixed auto-scale text; otherwise the current scale, formatted as a
		/// length in the default units, goes into the custom-scale format.
		/// </summary>
		private void UpdateHint()
		{
			while (true)
			{
				if (scaleTextBox != null && fillToolDeviationScaleHint != null)
				{
					string text = Length.Format(scaleTextBox.Value, Units.Default);
					fillToolDeviationScaleHint.Hint = UseEstimatedDeviation ? Resources.FillToolDeviationAutoScale : string.Format(Resources.FillToolDeviationCustomScaleFormat, 0, text);
				}
				break;
			}
		}

		/// <summary>
		/// Toggles between estimated and custom scale and stores the choice on the tool; the
		/// property setter refreshes the hint.
		/// </summary>
		private void FillToolDeviationScale_Execute(object sender, UICommandEventArgs e)
		{
			UseEstimatedDeviation = !UseEstimatedDeviation;
			tool.ToolUseEstimatedDeviation = UseEstimatedDeviation;
		}

		/// <summary>
		/// The command shows as checked for a custom scale, that is, when the estimated deviation
		/// is not in use.
		/// </summary>
		private void FillToolDeviationScale_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = !UseEstimatedDeviation;
		}

		public Color DeviationColor => colorDropdown.Value;

        /// <summary>
        /// The group is built on the dynamic panel in its constructor, so there is nothing more to set up.
        /// </summary>
        public void Initialize(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }

        public double Deviation => scaleTextBox.Value;

        public bool UseEstimatedDeviation
		{
			get
			{
				return _UseEstimatedDeviation;
			}
			private set
			{
				if (_UseEstimatedDeviation != value)
				{
					_UseEstimatedDeviation = value;
					UpdateHint();
				}
			}
		}

		/// <summary>
		/// Stores the value. While estimated mode is on, it also copies the value into the scale
		/// input and the hint, even when the value is unchanged; in custom mode the input keeps the
		/// user's scale.
		/// </summary>
		public double EstimatedDeviation
		{
			get
			{
				return _EstimatedDeviation;
			}
			set
			{
				if (_EstimatedDeviation != value)
				{
					_EstimatedDeviation = value;
				}
				if (UseEstimatedDeviation)
				{
					scaleTextBox.SetValue(value);
					UpdateHint();
				}
			}
		}

		public float UVscale
		{
			get
			{
				return _UVscale;
			}
			private set
			{
				if (_UVscale != value)
				{
					_UVscale = value;
				}
			}
		}

		/// <summary>
		/// Fired as a change starts; it remembers the current scale so that UpdateUVScale can apply
		/// the slider offset to it.
		/// </summary>
		private void UvScaleDropButtonItem_OnBeforeValueChange(object sender, EventArgs e)
		{
			uvScale = UVscale;
		}

		/// <summary>
		/// While dragging, a non-zero slider value rescales live; the active window is redrawn on
		/// every step, including at zero.
		/// </summary>
		private void UvScaleDropButtonItem_OnValueChanging(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (uVScaleDropSlider.Value != 0 && activeWindow != null)
			{
				UpdateUVScale(activeWindow);
			}
			if (activeWindow != null)
			{
				activeWindow.UpdateScenes();
			}
		}

		/// <summary>
		/// At the end of a change this applies the final slider value; a value of zero leaves the
		/// scale as it was.
		/// </summary>
		private void UvScaleDropButtonItem_OnValueChanged(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (uVScaleDropSlider.Value != 0 && activeWindow != null)
			{
				UpdateUVScale(activeWindow);
			}
		}

		/// <summary>
		/// Maps slider value v to a factor. For v above zero the factor is 1/(1+v/200), so v=100
		/// gives about 0.667. Otherwise it is 1-v/200, so v=-100 gives 1.5. The factor multiplies
		/// the scale captured at drag start: a base of 2.0 with v=100 gives about 1.333, which is
		/// stored here and on the tool before the redraw.
		/// </summary>
		private void UpdateUVScale(IInteractionWindow window)
		{
			while (true)
			{
				double scaleFactor = 0.0;
				if (uVScaleDropSlider.Value > 0)
				{
					scaleFactor = 1.0 / (1.0 + (double)uVScaleDropSlider.Value / 200.0);
				}
				else
				{
					scaleFactor = 1.0 - (double)uVScaleDropSlider.Value / 200.0;
				}
				UVscale = (float)(uvScale * scaleFactor);
				tool.ToolUVscale = UVscale;
				window.UpdateScenes();
				break;
			}
		}

		/// <summary>
		/// Handler for the tool's UpdateOptionPanels event. It pulls the tool's colour, deviation,
		/// mode and UV scale back into the panel, refreshes the hint and redraws the window given
		/// to the constructor.
		/// </summary>
		public void UpdatePanel(object sender, EventArgs e)
		{
			while (true)
			{
				colorDropdown.Value = tool.ToolDeviationColor;
				scaleTextBox.Value = tool.ToolDeviation;
				UseEstimatedDeviation = tool.ToolUseEstimatedDeviation;
				UVscale = tool.ToolUVscale;
				UpdateHint();
				window.UpdateScenes();
				break;
			}
		}

	    public bool FillAllTangent => fillAllTangent;
	}
}
