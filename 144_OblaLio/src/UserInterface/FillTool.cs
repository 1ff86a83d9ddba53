/*
 * Runs the interactive Fill tool and connects its option controls, selection filtering, hints,
 * preview drawing and command execution around one FillHandler created in the constructor.
 * Deviation color, deviation length, estimated-deviation flag and UV scale live here as
 * properties; a real change raises UpdateOptionPanels, which while extended options are enabled
 * calls UpdatePanel to push values back into the controls and hint and force a redraw. Enabling
 * the tool enables the handler, pushes this tool as a selection post filter and listens for device
 * loss; disabling reverses this and disposes previews. The static TryObjectAction picks and runs a
 * single-face replacement, a sheet-metal fill or a plain fill.
 */
#pragma warning disable 1591

using DxWrapper;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OblaLio.UserInterface
{
	internal class FillTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ITreeHandler, IToolGuide, IHasToolOptions, ISelectionPostFilter, OblaLio.IMiniToolbar, IHasToolHints, ICustomRender, ISupportToolComplete, IHasMinimalInfo
	{
        public string CommandName { get { return "Fill"; } }

        public string ToolState
        {
            get
            {
                // The state text follows only the PatchBlend flag of a freshly built FillOptions;
                // AutoExtend has no effect on it.
                if (GetFillOptions().PatchBlend)
                {
                    return SubToolHintResources.FillToolStatePatchBlend;
                }
                else
                {
                    return SubToolHintResources.FillToolStateExtendFill;
                }
            }
        }

		private void InitGestureHints(bool enable)
		{
			// The list is rebuilt on every call, so repeated enables replace it rather than add to
			// it.
			UICommand command = UICommandManager.Instance.GetUICommand("GestureHintCtrl");
			UICommand command2 = UICommandManager.Instance.GetUICommand("ToolGuideFillSelectGuideCurves");
			UICommand command3 = UICommandManager.Instance.GetUICommand("GestureHintEsc");
			UICommand command4 = UICommandManager.Instance.GetUICommand("ToolGuideFillComplete");
			// Hints are listed as Ctrl, guide curves, complete, then Esc; the order differs from
			// the order the commands were looked up.
			GestureHints = new List<UICommand>();
			GestureHints.Add(command);
			GestureHints.Add(command2);
			GestureHints.Add(command4);
			GestureHints.Add(command3);
		}

		/// <summary>
		/// Pickbox plugin that turns a box selection into a quick fill of edges when every picked
		/// item maps to a quick-fill edge.
		/// </summary>
		private class FillToolPickboxPlugin : PickboxPlugin
		{
			private readonly FillHandler handler;
			public FillToolPickboxPlugin(FillTool tool, FillHandler handler, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
			{
				this.handler = handler;
			}
			/// <summary>
			/// A single non-empty point with no quick-fill edge sends the whole box to normal
			/// selection, so quick fill is all or nothing; empty points are skipped, and a box
			/// holding only empty points also falls through to normal selection.
			/// </summary>
			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				// A set, so two picked points that map to the same edge pass that edge to
				// QuickFillEdges once.
				Set<INominalEdge> set = new Set<INominalEdge>();
				foreach (SelectionPoint current in pickboxSelection)
				{
					if (!current.IsEmpty)
					{
						INominalEdge quickFillEdge = handler.GetQuickFillEdge(current.Target);
						if (quickFillEdge == null)
						{
							base.Select(pickBox, originalSelection, pickboxSelection);
							return;
						}
						set.Add(quickFillEdge);
					}
				}
				if (set.Count > 0)
				{
					handler.QuickFillEdges(set);
					return;
				}
				base.Select(pickBox, originalSelection, pickboxSelection);
			}
		}

        public IList<UICommand> GestureHints { get; private set; }
		private bool _isExpanded;
		/// <summary>
		/// Only stores the flag; nothing else reacts to a change here.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				if (this._isExpanded == value)
				{
					return;
				}
				this._isExpanded = value;

			}
		}

        private readonly UICommand fillToolPatchBlend;
        private readonly UICommand fillToolShowDeviation;
        private readonly UICommand fillToolDeviationScaleHint;

		private IOptionGroup patchOptionsContainer;
        private IOptionGroup showUVcontainer;
        private IOptionGroup showDeviationcontainer;
		private IOptionGroup deviationOptionsContainer;
        internal ISliderOption<int> uvSliderDropDown;
		private double uvScale;
        private IColorOption colorDropdown;
		private IInputOptionWithCheck scaleTextBox;
		private readonly FillHandler handler;

		/// <summary>
		/// The three UI commands are looked up before the handler exists; their Update events are
		/// hooked later, in InitializeExtendedOptions.
		/// </summary>
		public FillTool(IInteractionWindow window)
			: base(window)
		{
			fillToolPatchBlend = UICommandManager.Instance.GetUICommand("FillToolPatchBlend");
			fillToolShowDeviation = UICommandManager.Instance.GetUICommand("FillToolShowDeviation");
			fillToolDeviationScaleHint = UICommandManager.Instance.GetUICommand("FillToolDeviationScaleHint");
			handler = new FillHandler(window, this);
			// Box picking is limited to edges and sketches, the inputs the quick-fill path works
			// with.
			RegisterPlugin(new FillToolPickboxPlugin(this, handler, PickBoxFilter.Edges | PickBoxFilter.Sketches, null));
		}

        /// <summary>
        /// Must be called with enable true before false: the false branch removes exactly the
        /// handlers the true branch added.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // While this subscription exists, every real change to the deviation or UV
                // properties refreshes the controls through UpdatePanel.
                UpdateOptionPanels += UpdatePanel;
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                group.SubItems.Add(group.CreateButton("FillToolPatchBlendHud", OptionButtonStyle.ImageSmall, null));
                fillToolPatchBlend.Update += FillToolPatchBlend_Update;
                fillToolShowDeviation.Update += FillToolShowDeviation_Update;                
            }
            else
            {
                UpdateOptionPanels -= UpdatePanel;
                fillToolPatchBlend.Update -= FillToolPatchBlend_Update;
                fillToolShowDeviation.Update -= FillToolShowDeviation_Update;
            }
        }

        /// <summary>
        /// Builds a vertical patch container holding the UV-grid row, the deviation toggle row and
        /// the deviation settings, and shows it only while patch blending is on. The disable branch
        /// unsubscribes from the controls, so it needs a prior enabling call.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                var optionsPanelGroup = expandedOptionsPanel.CreateGroup(true);
                patchOptionsContainer = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Each created option takes the next number, so the slider, color dropdown and
                // scale input get 100, 101 and 102.
                int index = 100;

                showUVcontainer = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                IButtonOption showUVgridButton = optionsPanelGroup.CreateButton("PatchFillShowUVgrid", OptionButtonStyle.ImageSmall);
                // The slider fires ValueBeforeChange, ValueChanging and ValueChanged; together
                // they capture a base UV scale and rescale it live while the slider moves.
                uvSliderDropDown = optionsPanelGroup.CreateSliderDropdownButton(handler, index++, null, 8, true);
                uvSliderDropDown.ValueBeforeChange += UvSliderDropDown_ValueBeforeChange;
                uvSliderDropDown.ValueChanging += UvSliderDropDown_ValueChanging;
                uvSliderDropDown.ValueChanged += UvSliderDropDown_ValueChanged;
                showUVcontainer.SubItems.Add(showUVgridButton);
                showUVcontainer.SubItems.Add(uvSliderDropDown);
                patchOptionsContainer.SubItems.Add(showUVcontainer);

                showDeviationcontainer = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                IButtonOption showDeviationButton = optionsPanelGroup.CreateButton("FillToolShowDeviation", OptionButtonStyle.ImageSmall);
                showDeviationcontainer.SubItems.Add(showDeviationButton);
                patchOptionsContainer.SubItems.Add(showDeviationcontainer);

                deviationOptionsContainer = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                // Options
                colorDropdown = optionsPanelGroup.CreateColorDropdown(deviationOptionsContainer.SubItems, () => Resources.FillToolOptionsColorSelectionLabel, handler, index++, null);
                IOptionGroup scaleGroup = optionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                scaleTextBox = optionsPanelGroup.CreateSelfContainedCheckBoxTextInput(scaleGroup.SubItems, OptionValueType.Length, handler, index++, "FillToolDeviationScale");

                colorDropdown.ValueChanged += ColorDropdown_ValueChanged;
                scaleTextBox.ValueChanged += ScaleTextBox_ValueChanged;

                scaleGroup.SubItems.Add(optionsPanelGroup.CreateButton("FillToolDeviationScaleHint", OptionButtonStyle.Default, null));
                deviationOptionsContainer.SubItems.Add(scaleGroup);
                patchOptionsContainer.SubItems.Add(deviationOptionsContainer);

                if (fillToolPatchBlend != null)
                {
                    // Visible and Enabled follow handler.PatchBlend together, so the patch options
                    // vanish entirely when patch blending is off.
                    patchOptionsContainer.Visible = patchOptionsContainer.Enabled = handler.PatchBlend;
                }
                optionsPanelGroup.SubItems.Add(patchOptionsContainer);
            }
            else
            {
                uvSliderDropDown.ValueBeforeChange -= UvSliderDropDown_ValueBeforeChange;
                uvSliderDropDown.ValueChanging -= UvSliderDropDown_ValueChanging;
                uvSliderDropDown.ValueChanged -= UvSliderDropDown_ValueChanged;
                colorDropdown.ValueChanged -= ColorDropdown_ValueChanged;
                scaleTextBox.ValueChanged -= ScaleTextBox_ValueChanged;
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // No primary options panel items
        }

        /// <summary>
        /// Re-syncs patch option visibility when the PatchBlend command updates; returns early if
        /// the expanded panel has not been built yet.
        /// </summary>
        private void FillToolPatchBlend_Update(object sender, EventArgs e)
        {
            if (patchOptionsContainer == null)
            {
                return;
            }
            patchOptionsContainer.Visible = patchOptionsContainer.Enabled = handler.PatchBlend;
        }

        private void FillToolShowDeviation_Update(object sender, EventArgs e)
        {
            if (deviationOptionsContainer == null)
            {
                return;
            }
            // Only Enabled is tied to ShowDeviation, so deviation settings stay visible but greyed
            // out when deviation display is off.
            deviationOptionsContainer.Enabled = handler.ShowDeviation;
        }

		/// <summary>
		/// Records the UV scale in effect before the slider moves, so UpdateUVScale always scales
		/// from that base instead of compounding its own earlier results.
		/// </summary>
		private void UvSliderDropDown_ValueBeforeChange(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow.ActiveTool is FillTool)
			{
				this.uvScale = ToolUVscale;
			}
		}

		private void UvSliderDropDown_ValueChanging(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow.ActiveTool is FillTool)
			{
				// A slider value of 0 leaves the UV scale unchanged here rather than recomputing
				// it.
				if (uvSliderDropDown.Value == 0)
				{ 
				    return;	
                }
				this.UpdateUVScale(InteractionWindow.ActiveWindow);
			}
		}

		private void UvSliderDropDown_ValueChanged(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow.ActiveTool is FillTool)
			{
				if (uvSliderDropDown.Value == 0)
				{
					return;
				}
				this.UpdateUVScale(InteractionWindow.ActiveWindow);
			}
		 }

		/// <summary>
		/// Maps the slider value to a factor on the captured base scale: positive values shrink it
		/// as 1 / (1 + v/200), others grow it as 1 - v/200. For v = 100 the factor is 1/1.5 ≈
		/// 0.667; for v = -100 it is 1.5; v = 0 would give 1.0.
		/// </summary>
		private void UpdateUVScale(IInteractionWindow window)
		{
			double scaleFactor = 0.0;
			if (uvSliderDropDown.Value > 0)
			{
				scaleFactor = 1.0 / (1.0 + (double)uvSliderDropDown.Value / 200.0);
			}
			else
			{
				scaleFactor = 1.0 - (double)uvSliderDropDown.Value / 200.0;
			}
			// Setting ToolUVscale may raise UpdateOptionPanels; the explicit ForceRender below
			// redraws the preview whether or not that happens.
			ToolUVscale = (float)(this.uvScale * scaleFactor);
			window.UpdateScenes(UpdateSceneType.ForceRender, false, false);
		}

		/// <summary>
		/// Copies the chosen color into ToolDeviationColor; if UpdatePanel later writes the same
		/// color back into the dropdown, the equality check in that setter stops the round trip.
		/// </summary>
		public void ColorDropdown_ValueChanged(object sender, EventArgs e)
		{
			ToolDeviationColor = this.colorDropdown.Value;
			base.Window.UpdateScenes(UpdateSceneType.ForceRender, false, false);
		}

		public void ScaleTextBox_ValueChanged(object sender, EventArgs e)
		{
			// The setter ignores values that Accuracy.EqualLengths treats as equal to the current
			// one, so tiny edits raise no UpdateOptionPanels.
			ToolDeviation = scaleTextBox.Value;
			UpdateHint();
			base.Window.UpdateScenes(UpdateSceneType.ForceRender, false, false);
		}

		/// <summary>
		/// Does nothing until both the scale input and the hint command exist. With estimated
		/// deviation on, the hint is the fixed auto-scale text; otherwise the format string gets 0
		/// as its first argument and the formatted length as its second.
		/// </summary>
		private void UpdateHint()
		{
			if (scaleTextBox != null && fillToolDeviationScaleHint != null)
			{
				string str = Length.Format(scaleTextBox.Value, Units.Default, false);
			    fillToolDeviationScaleHint.Hint = ToolUseEstimatedDeviation ? Resources.FillToolDeviationAutoScale : String.Format(Resources.FillToolDeviationCustomScaleFormat, 0, str); 
			}
		}

		/// <summary>
		/// Handler for UpdateOptionPanels: pushes the stored color and deviation into the controls,
		/// skipping controls not built yet, then refreshes the hint and forces a redraw.
		/// </summary>
		public void UpdatePanel(object sender, EventArgs e)
		{
			if (colorDropdown != null)
			{
				colorDropdown.Value = ToolDeviationColor;
			}
			if (scaleTextBox != null)
			{
				scaleTextBox.Value = ToolDeviation;
			}
			UpdateHint();
			base.Window.UpdateScenes(UpdateSceneType.ForceRender, false, false);
		}

		/// <summary>
		/// Set only by InitializeToolOptions and null until then; Render reads its UVscale and
		/// passes it on for deviation drawing.
		/// </summary>
		private IFillToolOptionsPanel optionsPanel;
		public IFillToolOptionsPanel FillToolOptionsPanel
		{
			get
			{
				return this.optionsPanel;
			}
		}

		/// <summary>
		/// Owned by this tool: replaced values, tool disable and Render when the info is found
		/// deleted all dispose it.
		/// </summary>
		private OblaLio.Commands.ReplaceFaceAccuracyInfo replaceFaceAccuracyInfo;
		private Color deviationColor;
		private double deviation;
		private bool useEstimatedDeviation;
		private float uVscale;
		public event EventHandler UpdateOptionPanels;
		/// <summary>
		/// This property and the three after it share one pattern: an unchanged value returns
		/// silently, and a real change raises UpdateOptionPanels if anyone listens.
		/// </summary>
		public Color ToolDeviationColor
		{
			get
			{
				return deviationColor;
			}
			set
			{
				if (this.deviationColor == value)
				{
					return;
				}
				this.deviationColor = value;
				if (this.UpdateOptionPanels != null)
				{
					this.UpdateOptionPanels(this, EventArgs.Empty);
				}
			}
		}
		public double ToolDeviation
		{
			get
			{
				return this.deviation;
			}
			set
			{
				if (Accuracy.EqualLengths(this.deviation, value))
				{
					return;
				}
				this.deviation = value;
				if (this.UpdateOptionPanels != null)
				{
					this.UpdateOptionPanels(this, EventArgs.Empty);
				}
			}
		}
		public bool ToolUseEstimatedDeviation
		{
			get
			{
				return this.useEstimatedDeviation;
			}
			set
			{
				if (this.useEstimatedDeviation == value)
				{
					return;
				}
				this.useEstimatedDeviation = value;
				if (this.UpdateOptionPanels != null)
				{
					this.UpdateOptionPanels(this, EventArgs.Empty);
				}
			}
		}

		public float ToolUVscale
		{
			get
			{
				return this.uVscale;
			}
			set
			{
				// The float UV scale is compared with the length tolerance, so changes smaller
				// than that tolerance are dropped.
				if (Accuracy.EqualLengths((double)this.uVscale, (double)value))
				{
					return;
				}
				this.uVscale = value;
				if (this.UpdateOptionPanels != null)
				{
					this.UpdateOptionPanels(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Built from the handler's current AutoExtend and PatchBlend flags on every call, with the
		/// third option always false.
		/// </summary>
		public OblaLio.Commands.FillOptions GetFillOptions()
		{
			return new OblaLio.Commands.FillOptions(handler.AutoExtend, handler.PatchBlend, false);
		}
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			// Setting the current value again returns early, so handler enabling, filter push and
			// event subscription happen once per real change.
			set
			{
				if (value == this.IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				base.EnableHandler(handler, value);

                if (value)
                {
                    // Pushing this tool as post filter routes candidate selections through
                    // ISelectionPostFilter.IsValid while the tool is active; the disable branch
                    // pops it.
                    this.Window.PushSelectionPostFilter(this, true);
                    Device.DeviceLost += Device_DeviceLost;
                }
                else
                {
                    // Previews are released before the filter is popped, so no cached preview
                    // bodies outlive the active tool.
                    ResetPreviewFillDisplay();
                    if (this.replaceFaceAccuracyInfo != null)
                    {
                        this.replaceFaceAccuracyInfo.Dispose();
                        this.replaceFaceAccuracyInfo = null;
                    }
                    this.Window.PopSelectionPostFilter(this, true);
                    {
                        // The deviation cleanup only applies when the panel is the WinForms
                        // FillToolOptionsPanel; with the WPF options group the cast yields null
                        // and it is skipped.
                        FillToolOptionsPanel panel = this.optionsPanel as FillToolOptionsPanel;
                        if (panel != null)
                        {
                            panel.CleanUpDeviationGui();
                        }
                    }
                    Device.DeviceLost -= Device_DeviceLost;
                }

				this.InitGestureHints(value);
			}
		}
		/// <summary>
		/// On device loss only the accuracy info's graphics are released; the info itself is kept
		/// for later drawing.
		/// </summary>
		private void Device_DeviceLost(DeviceResetType resetType)
		{
			if (this.replaceFaceAccuracyInfo != null)
			{
				this.replaceFaceAccuracyInfo.DisposeGraphics();
			}
		}
		public override ToolSectionRequirement SectionRequirement
		{
			get
			{
				return ToolSectionRequirement.None;
			}
		}
		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Enabled;
			}
		}
		/// <summary>
		/// The base cancel runs first, and the handler's escape handling then runs every time, so
		/// both get the Escape; the result is true if either one used it.
		/// </summary>
		public override bool CancelInteraction()
		{
			bool result = base.CancelInteraction();
			if (this.handler.ProcessEscape())
			{
				result = true;
			}
			return result;
		}
		public OblaLio.Commands.ReplaceFaceAccuracyInfo ReplaceFaceAccuracyInfo
		{
			get
			{
				return this.replaceFaceAccuracyInfo;
			}
			// Disposes the info being replaced, then forces a redraw so the new accuracy display
			// appears at once.
			set
			{
				if (this.replaceFaceAccuracyInfo != null)
				{
					this.replaceFaceAccuracyInfo.Dispose();
				}
				this.replaceFaceAccuracyInfo = value;
				base.Window.UpdateScenes(UpdateSceneType.ForceRender, false, false);
			}
		}
		public bool TreeClicked(IEvaluation obj)
		{
			return false;
		}
		/// <summary>
		/// Null or deleted selections are rejected before the handler is asked, so
		/// FillHandler.IsValid only sees live objects.
		/// </summary>
		bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
		{
			return !(selection == null || selection.IsDeleted) && handler.IsValid(selection);
		}
		void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			// Forwards the guide dialog set-up to the current interaction handler, and only when
			// that handler also implements IToolGuide.
			IToolGuide toolGuide = base.InteractionHandler as IToolGuide;
			if (toolGuide != null)
			{
				toolGuide.InitializeToolGuideDialog(dialog);
			}
		}
		bool IToolGuide.Locked
		{
			get
			{
				return false;
			}
		}
		public event EventHandler Reset;
		/// <summary>
		/// Raises Reset for any listeners; with none attached it does nothing.
		/// </summary>
		public void OnReset()
		{
			if (this.Reset != null)
			{
				this.Reset(this, EventArgs.Empty);
			}
		}
        UserControl IHasToolOptions.OptionsPanel
        {
            // Yields null when the WPF options group is in use, since only the WinForms panel is a
            // UserControl.
            get { return this.optionsPanel as FillToolOptionsPanel; }
        }
        string IHasToolOptions.OptionsPanelName
        {
            get { return Resources.FillToolOptionsTitle; }
        }

        public event EventHandler PanelChanged;
		private void OnPanelChanged(EventArgs e)
		{
			if (this.PanelChanged != null)
			{
				this.PanelChanged(this, e);
			}
		}
		/// <summary>
		/// Runs a single-face replacement whenever one can be built and returns its outcome;
		/// otherwise the fill below runs.
		/// </summary>
		public static bool TryObjectAction(IInteractionWindow window, IInteractionContext context)
		{
            ICollection<SelectionPoint> selection;
            ICollection<SelectionPoint> boundary;

            // Tried first, so a selection that suits single-face replacement never reaches the
            // fill logic.
            ReplaceWithSingleFaceCommand command = ReplaceWithSingleFaceCommand.TryCreate(window.RootContext, context.Selection, context.SecondarySelection, true, false);
            if (command != null)
            {
                return Session.Current.ExecuteCommand(command);
            }

            if (!FillCommand.TryGetArguments(window, context, out selection, out boundary))
            {
                return false;
            }
            // With sectioning on, an empty selection is refused instead of running a fill with
            // nothing selected.
            if ((selection.Count == 0) && (window.SectionMode != SectionMode.Disabled))
            {
                return false;
            }
            // Defaults apply when the fill is started while another tool is active.
            OblaLio.Commands.FillOptions fillOptions = OblaLio.Commands.FillOptions.Default;
            FillTool activeTool = window.ActiveTool as FillTool;
            if (activeTool != null)
            {
                fillOptions = activeTool.GetFillOptions();
            }

            bool executed = false;
            bool currentPartIsUnfoldedSheetMetal = false;
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();
            if (designContext != null)
                currentPartIsUnfoldedSheetMetal = designContext.CurrentPart.IsUnfoldedSheetMetalPart();
            if (currentPartIsUnfoldedSheetMetal)
            {
		        IInteractionWindow interactionWindow;
                ICollection<IEvaluation> foldedSelection, bends;
                // The folded-geometry lookup only decides which command runs; its out values are
                // not used, and the sheet-metal command gets the plain selection and boundary
                // targets.
                if (UnfoldedSheetMetalFillCommand.GetFoldedFillInforms(window, selection.Select(p => p.Target).ToList(), boundary.Select(p => p.Target).ToList(), out interactionWindow, out foldedSelection, out bends))
                {
                    executed = Session.Current.ExecuteCommand(new UnfoldedSheetMetalFillCommand(window, selection.Select(p => p.Target).ToList(), boundary.Select(p => p.Target).ToList(), fillOptions));
                }
                else
                {
                    // An unfolded sheet-metal part whose folded information cannot be found falls
                    // back to a plain FillCommand.
                    executed = Session.Current.ExecuteCommand(new FillCommand(window, selection, boundary, fillOptions));
                }
            }
            else
            {
                executed = Session.Current.ExecuteCommand(new FillCommand(window, selection, boundary, fillOptions));
            }
                return executed;
		}
		/// <summary>
		/// Asks FillHelper which action the current selection and boundary would trigger and shows
		/// the matching hint text; if the arguments cannot be gathered, or the action has no case
		/// here, the handler's status hint is shown.
		/// </summary>
		string IHasToolHints.Hint
		{
			get
			{
                ICollection<IEvaluation> selection, boundary;
                if (FillCommand.TryGetArguments(this.Window, this.CurrentContext, out selection, out boundary))
                {
                    switch (OblaLio.Commands.FillHelper.DecideFillAction(selection, boundary, this.GetFillOptions()))
                    {
                        case OblaLio.Commands.FillAction.None:
                            return HintResources.FillNoAction;

                        case OblaLio.Commands.FillAction.CreatePlanarFace:
                            return HintResources.FillCreatePlanarFace;

                        case OblaLio.Commands.FillAction.DeleteEdge:
                            return HintResources.FillDeleteEdge;

                        case OblaLio.Commands.FillAction.MergeCurve:
                            return HintResources.FillMergeCurve;

                        case OblaLio.Commands.FillAction.MergeLaminarEdge:
                            return HintResources.FillMergeLaminarEdge;

                        case OblaLio.Commands.FillAction.MergeManifoldEdge:
                            return HintResources.FillMergeManifoldEdge;

                        case OblaLio.Commands.FillAction.Patch:
                            return HintResources.FillPatch;

                        case OblaLio.Commands.FillAction.PatchWithGuideNoTangent:
                            return HintResources.FillPatchWithGuideNoTangent;

                        case OblaLio.Commands.FillAction.PatchNoTangent:
                            return HintResources.FillPatchNoTangent;

                        case OblaLio.Commands.FillAction.PatchHole:
                            return HintResources.FillPatchHole;

                        case OblaLio.Commands.FillAction.PatchOrSimplify:
                            return HintResources.FillPatchOrSimplify;

                        case OblaLio.Commands.FillAction.PatchPlane:
                            return HintResources.FillPatchPlane;

                        case OblaLio.Commands.FillAction.RemoveAndPatch:
                            return HintResources.FillRemoveAndPatch;

                        case OblaLio.Commands.FillAction.RemoveFillet:
                            return HintResources.FillRemoveFillet;

                        case OblaLio.Commands.FillAction.ShrinkRemoveFillet:
                            return HintResources.FillShrinkRemoveFillet;

                        case OblaLio.Commands.FillAction.SimplifyEdge:
                            return HintResources.FillSimplifyEdge;

                        case OblaLio.Commands.FillAction.SimplifyFace:
                            return HintResources.FillSimplifyFace;
                    }
                }
                return this.handler.GetStatusHint();
			}
		}

        /// <summary>
        /// Each access builds a new toolbar instance; nothing is cached.
        /// </summary>
        OblaLio.MiniToolbarBase OblaLio.IMiniToolbar.MiniToolbarInstance
        {
            get
            {
                return new FillToolMiniToolbar();
            }
        }
        /// <summary>
        /// Always false, so the mini toolbar is never shown just because something is selected.
        /// </summary>
        bool OblaLio.IMiniToolbar.DisplayedOnSelection(object selectedObject)
        {
            return false;
        }

        /// <summary>
        /// Disposes each preview's copied body and then its display, and clears the cache so the
        /// next Render rebuilds previews from handler.previewBodyList.
        /// </summary>
        internal void ResetPreviewFillDisplay()
        {
            if (patchFillPreview != null)
            {
                foreach (BodyDisplayTmp fillPreview in patchFillPreview)
                {
                    fillPreview.SolidBody.Dispose();
                    fillPreview.Dispose();
                }
                patchFillPreview = null;
            }
        }

        /// <summary>
        /// Cached preview displays built from copies of the handler's preview bodies; stays set
        /// until ResetPreviewFillDisplay, so changed preview bodies only appear after a reset.
        /// </summary>
        private BodyDisplayTmp[] patchFillPreview;

        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);
            // Base rendering runs first, then patch previews, open-end markers and deviation
            // display are drawn over it.
            if (handler.previewBodyList != null)
            {
                if (patchFillPreview == null)
                {
                    List<BodyDisplayTmp> fills = new List<BodyDisplayTmp>();
                    foreach (Tuple<ISolidBody, IList<object>, OblaLio.Geometry.Matrix> face in handler.previewBodyList)
                    {
                        ISolidBody body = face.Item1;
                        if ((body != null) && !body.IsDeleted)
                        {
                            // The body is copied before transforming, so the handler's preview
                            // body is never moved; null and deleted bodies are skipped.
                            ISolidBody body2 = body.Copy();
                            body2.Transform(face.Item3);

                            BodyDisplayTmp patchDisplay = new BodyDisplayTmp(body2);
                            patchDisplay.EnsureBodyFaceting();
                            // Faceting and mesh checks happen once at cache time, not every frame.
                            patchDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                            fills.Add(patchDisplay);
                        }
                    }

                    patchFillPreview = fills.ToArray();
                }

                Color filet = handler.PreviewColor;
                // The grid color is used only when ShowUVgrid is on; otherwise an empty color is
                // passed.
                ColorValue uvGridColor = this.handler.ShowUVgrid ? new ColorValue(255, 0, 0, 0) : ColorValue.Empty;

                foreach (BodyDisplayTmp fillPreview in patchFillPreview)
                {
                    if (!fillPreview.BoundingBox.IsEmpty)
                    {
                        // Grid frequency scales inversely with preview size: for a bounding-box
                        // diameter of 0.1 and a UV scale of 1 it is 30 / 0.1 × 1 = 300; empty
                        // bounding boxes are skipped so the division never sees an empty box.
                        float uvGridFrequency = (float)(30 / fillPreview.BoundingBox.Diameter * optionsPanel.UVscale);

                        GraphicsScene.DrawPatchFillPreview(graphics, fillPreview, filet, uvGridFrequency, uvGridColor);
                    }
                }
            }

            if (handler.OpenEndsPreview.open)
            {
                // The radius scales with pixel size, so the red end markers stay about five pixels
                // across at any zoom.
                double radius = pixelSize * 5;
                graphics.DrawSphere(handler.OpenEndsPreview.start, radius, Color.Red, DepthBuffer.ForceFront);
                graphics.DrawSphere(handler.OpenEndsPreview.end, radius, Color.Red, DepthBuffer.ForceFront);
            }

            if (replaceFaceAccuracyInfo != null)
            {
                // Accuracy info found deleted during rendering is disposed and dropped here, so
                // later frames stop trying to draw it.
                if (replaceFaceAccuracyInfo.IsDeleted)
                {
                    replaceFaceAccuracyInfo.Dispose();
                    replaceFaceAccuracyInfo = null;
                }
                else if (handler.ShowDeviation)
                {
                    (graphics as GraphicsScene).DrawReplaceFaceAccuracy(replaceFaceAccuracyInfo, optionsPanel);
                }
            }
            return true;
        }

        /// <summary>
        /// The complete action runs through the named UI command, so it is available exactly when
        /// that command is enabled.
        /// </summary>
        private string completeCommandName = "ToolGuideFillComplete";
        bool ISupportToolComplete.CanComplete
        {
            get { return UICommandManager.Instance.IsUICommandEnabled(completeCommandName); }
        }
        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(completeCommandName);
        }
        string ISupportToolComplete.CompleteCommandName { get { return completeCommandName; } }

        Image IHasMinimalInfo.MinimalToolImage
        {
            get
            {
                return ImageResources.x_RemoveFace32;
            }
        }

        /// <summary>
        /// Built on first access and then cached, so the same three guide commands are returned on
        /// later calls.
        /// </summary>
        private IList<UICommand> minimalToolGuideCommands = null;
        IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands
        {
            get
            {
                if (minimalToolGuideCommands == null)
                {
                    minimalToolGuideCommands = new List<UICommand>() 
                    { 
                        UICommandManager.Instance.GetUICommand("ToolGuideFillSelect"),
                        UICommandManager.Instance.GetUICommand("ToolGuideFillSelectGuideCurves"),
                        UICommandManager.Instance.GetUICommand("ToolGuideFillComplete"),
                    };
                }

                return minimalToolGuideCommands;
            }
        }

        IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands
        {
            get
            {
                // Always a new empty list: the minimal view has no auxiliary HUD commands.
                return new List<UICommand>();
            }
        }

        /// <summary>
        /// With WPF options on, the handler builds the options and its optionsGroup becomes the
        /// panel while enabled, null otherwise. Without them, an existing WinForms panel is kept
        /// and reinitialized, and a new one is created only if none exists.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if ( IncubatorOptions.UseWPFToolOptions )
            {
                this.handler.InitializeToolOptions(optionsPanel, enable);
                this.optionsPanel = enable ? this.handler.optionsGroup : null;
            }
            else
            {
                if ( this.optionsPanel is FillToolOptionsPanel == false )
                {
                    this.optionsPanel = new FillToolOptionsPanel();
                }
                this.optionsPanel.Initialize( optionsPanel, enable );
            }
        }
	}
}
