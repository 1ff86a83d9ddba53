/*
 * Drives the intersect tool's interface on top of SplitIntersectBaseTool, using an
 * IntersectHandler that holds the tool state and performs selection. The HUD text, the click
 * gesture hint and the pickbox handling all read Handler.State, so what they show or accept
 * follows the handler as it moves through the target, cutter and region steps. Setting IsEnabled
 * hooks or unhooks the gesture hint's Update handler. Enabling the expanded options hooks
 * UpdatePanel to the make-solids and make-curves commands, so the option group of whichever mode
 * is checked can be shown; calling again with enable false removes those handlers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;
using System;
using OblaLio.Properties;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Sketch;


namespace OblaLio.UserInterface {
	internal class IntersectTool : SplitIntersectBaseTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ITreeHandler, ICustomizePickboxRadialMenu, IHasMinimalInfo {

		#region creation UICommand
		/// <summary>
		/// Command for the two output modes, fetched once by name; the expanded options panel lists
		/// it as a choice and watches its Checked state.
		/// </summary>
		private readonly UICommand intersectMakeSolidsCommand;
		private readonly UICommand intersectMakeCurvesCommand;

		public IntersectTool(IInteractionWindow window)
			: base(window, new IntersectHandler(window)) {
			this.intersectMakeSolidsCommand = UICommandManager.Instance.GetUICommand("IntersectMakeSolids");
			this.intersectMakeCurvesCommand = UICommandManager.Instance.GetUICommand("IntersectMakeCurves");
		}

		/// <summary>
		/// Runs once for the type, before any instance exists, so the click gesture hint command
		/// that InitGestureHints later looks up by the same name is already set up as a click
		/// gesture.
		/// </summary>
		static IntersectTool (){
			UICommand intersectClickGestureHint = UICommandHelper.CreateTemporaryCommand("GestureHintIntersectClick");
			intersectClickGestureHint.ClickGesture = UICommand.ClickGestureType.Click;
		}


		/// <summary>
		/// Assigned only when the expanded options are built, which is why UpdatePanel checks it
		/// for null before use.
		/// </summary>
		private IOptionGroup intersectMakeSolidsContainer;
		private IOptionGroup intersectMakeCurvesContainer;

		#endregion

		#region HUD
		public string CommandName {
			get {
				return "IntersectTool";
			}
		}

		string IHasHudViewModelInfo.ToolState {
			get {
				// Picks the HUD hint for the handler's current step; any state not listed falls
				// back to the default hint.
				switch (Handler.State) {
					case ToolState.SelectingTarget:
						return SubToolHintResources.CombineToolStateSelectTarget;

					case ToolState.SelectingTool:
						// The imprint test comes first because imprinting is a special case of
						// MakeCurves. With MakeCurves true and ImprintAsEdges true the imprint
						// hint is shown; with MakeCurves true and ImprintAsEdges false the plain
						// make-curves hint is shown.
						if (Handler.MakeCurves && ((IntersectHandler)Handler).ImprintAsEdges) {
							return SubToolHintResources.CombineToolStateSelectCutterImprint;
						}
						if (Handler.MakeCurves) {
							return SubToolHintResources.CombineToolStateSelectCutterMakeCurves;
						}
						return SubToolHintResources.CombineToolStateSelectCutter;

					case ToolState.RemoveRegion:
						return SubToolHintResources.CombineToolStateRemoveRegions;

					case ToolState.MergeRegion:
						return SubToolHintResources.CombineToolStateMerge;

					default:
						return SubToolHintResources.CombineToolStateDefault;
				}
			}
		}

		public IList<UICommand> GestureHints { get; private set; }
		#endregion

		/// <summary>
		/// Called from the IsEnabled setter, so enabling subscribes ClickGesture_Update and
		/// disabling unsubscribes it; the hint list is rebuilt on every call with the click hint
		/// first and Esc last.
		/// </summary>
		private void InitGestureHints(bool enable) {
			UICommand escCommand = UICommandManager.Instance.GetUICommand("GestureHintEsc");
			UICommand intersectMergeCommand = UICommandManager.Instance.GetUICommand("ToolGuideIntersectMerge");
			UICommand intersectClickCommand = UICommandManager.Instance.GetUICommand("GestureHintIntersectClick");
			if(enable) {
				intersectClickCommand.Update += ClickGesture_Update;
			}
			else {
				intersectClickCommand.Update -= ClickGesture_Update;
			}
			GestureHints = new List<UICommand> { intersectClickCommand, intersectMergeCommand, escCommand};
		}

		/// <summary>
		/// Makes the single click hint mirror the tool guide command for the current step by
		/// copying its image, text and hint.
		/// </summary>
		private void ClickGesture_Update(object sender, EventArgs e) {
			UICommand gestureIntersectClickCommand = (UICommand)sender;
			UICommand intersectTargetCommand = UICommandManager.Instance.GetUICommand("ToolGuideIntersectTarget");
			UICommand intersectCutterCommand = UICommandManager.Instance.GetUICommand("ToolGuideIntersectCutter");
			UICommand intersectRegionsCommand = UICommandManager.Instance.GetUICommand("ToolGuideIntersectRegion");
				
			// SelectingTool maps to the cutter guide, MergeRegion or RemoveRegion to the region
			// guide, and every other state to the target guide.
			UICommand commandToSwithTo = ToolState.SelectingTool == Handler.State ? intersectCutterCommand : 
				(ToolState.MergeRegion == Handler.State || ToolState.RemoveRegion == Handler.State) ? intersectRegionsCommand : intersectTargetCommand;
			gestureIntersectClickCommand.Image = commandToSwithTo.Image;
			gestureIntersectClickCommand.ImageResource= commandToSwithTo.ImageResource;
			gestureIntersectClickCommand.Text = commandToSwithTo.Text;
			gestureIntersectClickCommand.Hint = commandToSwithTo.Hint;
		}

		#region PRIMARY PANEL
		public bool IsExpanded { get; set; }

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable) {
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable) {
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable) {
			if (enable) {
				IDynamicToolOptionsPanelGroup panel = expandedOptionsPanel.CreateGroup(true);
				var commands = new Collection<UICommand> { this.intersectMakeSolidsCommand, this.intersectMakeCurvesCommand };
				// The list starts at index 0 and is then moved to the checked command; if both are
				// checked, make-solids wins because it is tested first.
				var list = panel.CreateCommandListInput(panel.SubItems, () => "", commands, this, 0, 0, false);
				list.UpdateItems(commands);
				list.UpdateIndex(0);
				if (this.intersectMakeSolidsCommand.Checked) {
					list.UpdateIndex(commands.IndexOf(this.intersectMakeSolidsCommand));
				}
				else if (this.intersectMakeCurvesCommand.Checked) {
					list.UpdateIndex(commands.IndexOf(this.intersectMakeCurvesCommand));
				}
				IOptionGroup vspacer = panel.CreateIndentedContainer(panel.CreateVerticalSpacer(10));
				panel.SubItems.Add(vspacer);

				// show/hide relevant panel based on selected command
				this.intersectMakeSolidsCommand.Update += UpdatePanel;
				this.intersectMakeCurvesCommand.Update += UpdatePanel;

				// Options that only matter when making solids; UpdatePanel shows this group only
				// while make-solids is checked.
				this.intersectMakeSolidsContainer = panel.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
				this.intersectMakeSolidsContainer.SubItems.Add(panel.CreateButton("IntersectMergeBodies", OptionButtonStyle.CheckBox));
				this.intersectMakeSolidsContainer.SubItems.Add(panel.CreateButton("IntersectKeepSurfaces", OptionButtonStyle.CheckBox));
				this.intersectMakeSolidsContainer.SubItems.Add(panel.CreateButton("IntersectMakeAllRegions", OptionButtonStyle.CheckBox));
				IOptionGroup vspacer1 = panel.CreateIndentedContainer(intersectMakeSolidsContainer);
				panel.SubItems.Add(vspacer1);

				// Imprint option, shown only while make-curves is checked.
				this.intersectMakeCurvesContainer = panel.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
				this.intersectMakeCurvesContainer.SubItems.Add(panel.CreateButton("IntersectImprintAsEdges", OptionButtonStyle.CheckBox));
				IOptionGroup vspacer2 = panel.CreateIndentedContainer(intersectMakeCurvesContainer);
				panel.SubItems.Add(vspacer2);
				panel.SubItems.Add(panel.CreateVerticalSpacer(10));
				// The extend-edges option sits outside both groups, so it stays visible in either
				// mode.
				panel.SubItems.Add(panel.CreateButton("IntersectExtendEdges", OptionButtonStyle.CheckBox));
			}
			else {
				// Removing the handlers on disable keeps the shared commands from calling back
				// into a tool that is no longer active.
				this.intersectMakeSolidsCommand.Update -= UpdatePanel;
				this.intersectMakeCurvesCommand.Update -= UpdatePanel;
			}
		}

		public void UpdatePanel(object sender, EventArgs e) {
			// Each group's visibility follows its own command's Checked flag, so if neither
			// command is checked, both groups are hidden.
			if (this.intersectMakeSolidsContainer != null)
				this.intersectMakeSolidsContainer.Visible = this.intersectMakeSolidsCommand.Checked;
			if (this.intersectMakeCurvesContainer != null)
				this.intersectMakeCurvesContainer.Visible = this.intersectMakeCurvesCommand.Checked;
		}
		#endregion

		public override MiniToolbarBase MiniToolbarInstance {
			get { return new IntersectToolMiniToolbar(); }
		}

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog) {
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideIntersectTarget"));

			List<UICommand> commands = new List<UICommand>();
			commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideIntersectCutter"));
			commands.Add(UICommandManager.Instance.GetUICommand("ToolGuideIntersectMerge"));
			dialog.AddButtonGroup(commands, ButtonGroupAlignment.Vertical);

			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideIntersectRegion"));
		}

		public override System.Windows.Forms.UserControl OptionsPanel
		{
		    get { return null; }
		}

		public override string OptionsPanelName
		{
		  get { return Properties.Resources.CombineOptionsTitle; }
		}

		/// <summary>
		/// Selects the clicked tree item through the handler without checking it first, and always
		/// reports the click as handled.
		/// </summary>
		bool ITreeHandler.TreeClicked(IEvaluation obj) {
			Handler.Select(CollectionHelper.Create(obj));
			return true;
		}

		AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes => AllowedPickboxSelectionModeFlags.Bodies | AllowedPickboxSelectionModeFlags.Faces | AllowedPickboxSelectionModeFlags.Edges;
		System.Drawing.Image IHasMinimalInfo.MinimalToolImage => ImageResources.x_Combine32;
		private IList<UICommand> minimalToolGuideCommands;

		IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands {
			get {
				// Built on the first read and cached, so later reads return the same list
				// instance.
				if (this.minimalToolGuideCommands == null) {
					this.minimalToolGuideCommands = new List<UICommand> {
						UICommandManager.Instance.GetUICommand("ToolGuideIntersectTarget"),
						UICommandManager.Instance.GetUICommand("ToolGuideIntersectCutter"),
						UICommandManager.Instance.GetUICommand("ToolGuideIntersectMerge"),
						UICommandManager.Instance.GetUICommand("ToolGuideIntersectRegion"),
					};
				}
				return this.minimalToolGuideCommands;
			}
		}

		/// <summary>
		/// Returns a new, empty list on every read.
		/// </summary>
		IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands => new List<UICommand>();

		public override bool IsEnabled {
			get {
				return base.IsEnabled;
			}

			set {
				// The base state is set before the gesture hints are rebuilt, so
				// ClickGesture_Update is hooked only while the tool is enabled.
				base.IsEnabled = value;
				InitGestureHints(value);
			}
		}

		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable) {
			// The options panel exists only while the tool options are enabled.
			if (enable)
				this.optionsPanel = new IntersectToolOptionsPanel(optionsPanel);
			else
				this.optionsPanel = null;
		}

		private IntersectToolOptionsPanel optionsPanel;

		public override bool ProcessPixboxSelection(ICollection<SelectionPoint> pickboxSelection) {
			switch (Handler.State) {
				case ToolState.SelectingTool: {
					// Collects datum targets only; a pickbox hit on an occurrence inside a drawing
					// view is first converted to model space, so the datum tested is the one in
					// the model.
					Set<IEvaluation> set = new Set<IEvaluation>();
					foreach (var point in pickboxSelection) {
						if (!point.IsEmpty) {
							IEvaluation target = point.Target;
							//convert from drawing view to modelspace with corresponding body rotated
							var occurrence = target as IOccurrence;
							if (occurrence != null && occurrence.RootInstance is IDrawingView) {
								target = DrawingViewHelper.ConvertToModelSpace(target);
							}
							var filteredEvaluation = target as IDatum;
							if (filteredEvaluation != null) {
								set.Add(filteredEvaluation);
							}
						}
					}
					// If any point was empty or its target was not an IDatum, fewer items were
					// collected than points given, so the whole pickbox selection is rejected and
					// nothing is selected.
					if (set.Count != pickboxSelection.Count) {
						return false;
					}
					this.Select(set);
					return true;
				}
				// The pickbox is consumed only while the cutter is being chosen; in every other
				// state it is left to other handling.
				default: {
					return false;
				}
			}
		}
	}
}
