/*
 * Wires the special-results toolbars, heads-up display and floating panels of the main form to
 * their command handlers and view models. InitializeSrToolBars runs SetupSrPanelBar and
 * SetupSrResultsPanels first, then builds the global solve and display command pairs and the
 * flyout tool groups, and hooks the ribbon popup events. The ribbon popup handlers and a short
 * timer hide the control overlays while a ribbon panel pops up and restore them afterwards.
 * PanelToolBarButtonExecute holds the pin, show and hide rules for the floating panels. It is
 * called with isClicked true from the toolbar Execute handlers and with false from hover previews.
 * The Update handlers set each command's Checked, Visible and Enabled from the panel and solution
 * state.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Unity;

using OblaLio;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;

using DevComponents.DotNetBar.Metro;

using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.ViewModels.Overlay;
using RalvoLio.ViewModels;

namespace OblaLio {
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm {
        
        /// <summary>
        /// Rebuilds the heads-up mini toolbar from the active tool. If that tool offers aux HUD
        /// commands they are used; otherwise a fixed set of five style, delete, measure and
        /// mass-properties commands is used. Nothing happens without an active interaction window
        /// or a minimal view model.
        /// </summary>
        private void HudUpdateMiniToolbar() {
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (window == null)
				return;
			if (ViewModels.Minimal == null)
				return;

			// Old entries are disposed before the collection is replaced; both branches below
			// assign a fresh collection rather than clearing the old one.
			if (ViewModels.Minimal.HeadsUp.MiniTools != null && ViewModels.Minimal.HeadsUp.MiniTools.Any()) {
				foreach (var item in ViewModels.Minimal.HeadsUp.MiniTools) {
					item.Dispose();
				}
			}

            // The direct cast throws if the active window is not an IHostWindow, while "as" yields
            // null for tools without minimal info, which then fall through to the default set.
            var hasMinimalInfo = ((IHostWindow)window).ActiveTool as IHasMinimalInfo;
            if (hasMinimalInfo != null && hasMinimalInfo.MinimalToolAuxHudCommands.Any()) {
                ViewModels.Minimal.HeadsUp.MiniTools = new ObservableCollection<ICommandViewModel>();
                foreach (UICommand uiCommand in hasMinimalInfo.MinimalToolAuxHudCommands) {
                    ViewModels.Minimal.HeadsUp.MiniTools.Add(CommandViewModel.Create(uiCommand, false));
                }
            } else {
                ViewModels.Minimal.HeadsUp.MiniTools = new ObservableCollection<ICommandViewModel>{
					CommandViewModel.Create(commandContainer.styleTransparentCommand, false),
					CommandViewModel.Create(commandContainer.styleOpaqueCommand, false),
					CommandViewModel.Create(commandContainer.deleteCommand, false),
					CommandViewModel.Create(commandContainer.measureToolCommand, false),
					CommandViewModel.Create(commandContainer.massPropertiesCommand, false)

				};
            }
        }
		/// <summary>
		/// Sets the heads-up active-tool entry after disposing the previous one. The tool's
		/// MinimalToolImage is used only when it also has guide commands; otherwise the select-tool
		/// image is shown.
		/// </summary>
		void HudUpdateToolguides() {

			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (window == null)
				return;
			if (ViewModels.Minimal == null)
				return;

			if (ViewModels.Minimal.HeadsUp.ActiveTool != null)
				ViewModels.Minimal.HeadsUp.ActiveTool.Dispose();

			IHasMinimalInfo info = ((IHostWindow)window).ActiveTool as IHasMinimalInfo;
			if (info != null && info.MinimalToolGuideCommands.Any()) {
				ViewModels.Minimal.HeadsUp.ActiveTool = CommandViewModel.Create(info.MinimalToolImage);
			}else
				ViewModels.Minimal.HeadsUp.ActiveTool = 
					CommandViewModel.Create(Properties.ImageResources.x_SelectTool32);
		}
		/// <summary>
		/// The new state is the inverse of the current HUD visibility. Turning the HUD on hides the
		/// ribbon tabs, hides the tool guide and turns off status text in the view. Turning it off
		/// restores the tabs, moves the guide to Position1 and turns status text back on.
		/// </summary>
		void ShowHideNewHud(object sender, UICommandEventArgs e) {
			if (ViewModels.Minimal == null)
				return;

			bool isActive = !ViewModels.Minimal.HeadsUp.Visible;
			ViewModels.Minimal.Visible = isActive;
			ShowAllRibbonTabs(!isActive);
			UserSettings.Default.ToolGuidePosition = isActive ? ToolGuidePosition.Hidden :
				ToolGuidePosition.Position1;
			UserSettings.Default.ShowStatusInView = !isActive;
		}
		/// <summary>
		/// Binds execute and update handlers for the four root panel commands, then publishes their
		/// view models in the order Structure, PowerSelect, Groups, Setup. Each view model gets the
		/// preview handler so that hovering opens its panel.
		/// </summary>
		private void SetupSrPanelBar() {
			commandContainer.srSetupPanelCommand.SetCommandHandlers(srSetupPanelCommand_Execute, srSetupPanelCommand_Update);
			commandContainer.srStructurePanelCommand.SetCommandHandlers(srStructurePanelCommand_Execute, srStructurePanelCommand_Update);
			commandContainer.srPowerSelectPanelCommand.SetCommandHandlers(srPowerSelectionPanelCommand_Execute, srPowerSelectionPanelCommand_Update);
			commandContainer.srGroupsPanelCommand.SetCommandHandlers(srGroupsPanelCommand_Execute, srGroupsPanelCommand_Update);


			ViewModels.SpecialResults.SpecialResultsPanel.RootCommands = new ObservableCollection<ICommandViewModel>{

				CommandViewModel.Create(commandContainer.srStructurePanelCommand, false),
				CommandViewModel.Create(commandContainer.srPowerSelectPanelCommand, false),
				CommandViewModel.Create(commandContainer.srGroupsPanelCommand, false),
				CommandViewModel.Create(commandContainer.srSetupPanelCommand, false)};

			// ToList takes a snapshot so ForEach can be used on the observable collection.
			ViewModels.SpecialResults.SpecialResultsPanel.RootCommands.ToList().ForEach(node => {
				node.OnPreview += panelRootCommand_OnPreview;
			});
		}
		/// <summary>
		/// Binds handlers for five results panel commands and appends seven view models to
		/// resultsPanelVMs. The LIC and topology optimization view models are added without
		/// handlers being set in this method. Each call appends, so the list grows by seven every
		/// time this runs.
		/// </summary>
		private void SetupSrResultsPanels() {

			commandContainer.srSolverPanelCommand.SetCommandHandlers(srSolverPanelCommand_Execute, srSolverPanelCommand_Update);
			commandContainer.srStreamlinesPanelCommand.SetCommandHandlers(srStreamlinesPanelCommand_Execute, srStreamlinesPanelCommand_Update);
			commandContainer.srParticlesPanelCommand.SetCommandHandlers(srParticlesPanelCommand_Execute, srParticlesPanelCommand_Update);
			commandContainer.srVectorsPanelCommand.SetCommandHandlers(srVectorsPanelCommand_Execute, srVectorsPanelCommand_Update);
			commandContainer.srDeformationPanelCommand.SetCommandHandlers(srDeformationPanelCommand_Execute, srDeformationPanelCommand_Update);

            resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srSolverPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srStreamlinesPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srParticlesPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srVectorsPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srDeformationPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srLICPanelCommand, false));
			resultsPanelVMs.Add(CommandViewModel.Create(commandContainer.srTopologyOptimizationPanelCommand, false));
		}
		
		/// <summary>
		/// Matches the hovered root command by Id against the command names. Only
		/// PreviewAction.Preview acts: it shows the matching panel with isClicked false, so the
		/// panel opens unpinned unless it is already pinned. Other actions and unknown Ids do
		/// nothing.
		/// </summary>
		void panelRootCommand_OnPreview(ICommandViewModel sender, PreviewAction action) {

			if (sender.Id == commandContainer.srSetupPanelCommand.CommandName) {
				if (action == PreviewAction.Preview)
					PanelToolBarButtonExecute(SpecialResultsPanels.Setup, false);
			} else if (sender.Id == commandContainer.srStructurePanelCommand.CommandName) {
				if (action == PreviewAction.Preview)
					PanelToolBarButtonExecute(SpecialResultsPanels.Structure, false);
			} else if (sender.Id == commandContainer.srPowerSelectPanelCommand.CommandName) {
				if (action == PreviewAction.Preview)
					PanelToolBarButtonExecute(SpecialResultsPanels.PowerSelect, false);
			} else if (sender.Id == commandContainer.srGroupsPanelCommand.CommandName) {
				if (action == PreviewAction.Preview)
					PanelToolBarButtonExecute(SpecialResultsPanels.Groups, false);
			}
		}

		/// <summary>
		/// The two setup calls must come first, because the pairs built below look up
		/// resultsPanelVMs by Id. FirstOrDefault yields null when no match is found, which leaves
		/// that pair without a panel.
		/// </summary>
		private void InitializeSrToolBars() {
			SetupSrPanelBar();
			SetupSrResultsPanels();       
            SpecialResults.InitializeWpfDisplayOptions();

            // Each pair holds an action command and an optional panel view model. The reset, show
            // results, show plane and LIC entries have no panel, so their second item is null.
            if (!IncubatorOptions.ShowSrRingControl) {
				ViewModels.SpecialResults.SpecialResultsGlobal.StartSolveCommand = 
					new Tuple<ICommandViewModel, ICommandViewModel>(
					CommandViewModel.Create(commandContainer.specialResultsStartSolveCommand, false),
					resultsPanelVMs.FirstOrDefault(v=> v.Id == commandContainer.srSolverPanelCommand.CommandName));

				ViewModels.SpecialResults.SpecialResultsGlobal.DisplayCommands = 
					new ObservableCollection<Tuple<ICommandViewModel, ICommandViewModel>> {
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsResetSolverCommand, false),
						null),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowResultsCommand, false),
						null),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowPlaneCommand, false),
						null),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowStreamlinesCommand, false),
						resultsPanelVMs.FirstOrDefault(v=> v.Id == commandContainer.srStreamlinesPanelCommand.CommandName)),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowParticlesCommand, false),
						resultsPanelVMs.FirstOrDefault(v=> v.Id == commandContainer.srParticlesPanelCommand.CommandName)),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowVectorsCommand, false),
						resultsPanelVMs.FirstOrDefault(v=> v.Id == commandContainer.srVectorsPanelCommand.CommandName)),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowDeformationCommand, false),
						resultsPanelVMs.FirstOrDefault(v=> v.Id == commandContainer.srDeformationPanelCommand.CommandName)),
					new Tuple<ICommandViewModel, ICommandViewModel> (
						CommandViewModel.Create(commandContainer.specialResultsShowLICCommand, false),
						null)
					};
			}
			ViewModels.SpecialResults.SpecialResultsGlobal.CreateNewSolutionCommand =
				CommandViewModel.Create(commandContainer.specialResultsToolBarCreateNewSolutionCommand, false);

			// A 25 ms Windows Forms timer that ticks on the UI thread. Popup close starts it, and
			// it stops on a tick that finds the ribbon out of popup mode or on a tab change while
			// the ribbon is collapsed.
			ribbonEventsTimer = new System.Windows.Forms.Timer();
			ribbonEventsTimer.Interval = 25;
			ribbonEventsTimer.Tick += ribbonEventsTimerTick;

			// The timer is unhooked and disposed when the form is disposed.
			Disposed += (s, args) => {
				if (ribbonEventsTimer != null) {
					ribbonEventsTimer.Tick -= ribbonEventsTimerTick;
					ribbonEventsTimer.Dispose();
				}
			};


			RibbonControl.BeforeRibbonPanelPopup += ribbonPopup;
			RibbonControl.BeforeRibbonPanelPopupClose += ribbonPopupClose;
			RibbonControl.SelectedRibbonTabChanged += selectedRibbonTabChanged;

			// This group view model is created with true, while the others here pass false.
			ICommandViewModel srSetupToolsGroupVM = CommandViewModel.Create(commandContainer.srSetupToolsGroupCommand, true);
			SpecialResults.srToolsFlyoutGroup = new SpecialResultsFlyoutGroupViewModel {
				Command = srSetupToolsGroupVM,

				ShowDetail = true,
				VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
				Group = SpecialResults.GenerateSrSetupToolsGroupCommands(),
			};

			// The setup-tools group is regenerated on every preview, so the flyout reflects the
			// state at the moment it opens rather than the state at startup.
			srSetupToolsGroupVM.OnPreview += (vm, action) => {
                if (action == PreviewAction.Preview)
                    SpecialResults.srToolsFlyoutGroup.Group = SpecialResults.GenerateSrSetupToolsGroupCommands();
			};

			ViewModels.SpecialResults.ExitActiveToolCommand = CommandViewModel.Create("SrExitToSelect");

            ViewModels.SpecialResults.ActiveToolOptionsCommand = CommandViewModel.Create("SrActiveToolOptions");

            ViewModels.SpecialResults.SpecialResultsMain.HomeCommand =
				CommandViewModel.Create("SrActiveToolImage");

			// The main toolbar gets three groups: sketch tools with ShowDetail false, edit tools
			// with ShowDetail true, and the same setup-tools flyout object kept in
			// SpecialResults.srToolsFlyoutGroup. Because that object is shared, replacing its
			// Group during preview shows here too.
			ViewModels.SpecialResults.SpecialResultsMain.Groups = new ObservableCollection<ISpecialResultsFlyoutGroupViewModel>{
				new SpecialResultsFlyoutGroupViewModel {
					Command = CommandViewModel.Create(commandContainer.srSketchToolsGroupCommand, false),
					ShowDetail = false,
					Group = new ObservableCollection<ICommandViewModel>(new[] {
			commandContainer.lineCommand,
			commandContainer.tangentLineCommand,
			commandContainer.rectCommand,
			commandContainer.threePointRectangleCommand,
			commandContainer.polygonCommand,
			commandContainer.circleCommand,
			commandContainer.threePointCircleCommand,
			commandContainer.tangentArcCommand,
			commandContainer.threePointArcCommand,
			commandContainer.sweepArcCommand,
			commandContainer.splineCommand,
			commandContainer.pointCommand,
			commandContainer.fillet2DCommand,
			commandContainer.curveOffsetCommand,
			commandContainer.projectToSketchCommand }.Select(c => CommandViewModel.Create(c, false)))
				},
				new SpecialResultsFlyoutGroupViewModel {
					Command = CommandViewModel.Create(commandContainer.srEditToolsGroupCommand, true),
					ShowDetail = true,
					Group = new ObservableCollection<ICommandViewModel>(new []{
				commandContainer.pullToolCommand,
				commandContainer.transformCommand,
				commandContainer.fillCommand,
				commandContainer.intersectToolCommand ,
				commandContainer.specialResultsEnclosureEditToolCommand
					}.Select(c=>CommandViewModel.Create(c, false)))
				},
				SpecialResults.srToolsFlyoutGroup
			};


			// The hint text is loaded now but kept hidden.
			ViewModels.SpecialResults.SpecialResultsHint.Visible = false;
			ViewModels.SpecialResults.SpecialResultsHint.Hint = Properties.Resources.SrToolbarHint;

			ViewModels.SpecialResults.Visible = true;

            // Overlays are shown only after all view models above are in place.
            ViewModels.SpecialResults.UpdateSrControlOverlays(true);

		}

        /// <summary>
        /// ribbonPopupClose and ribbonEventsTimerTick below make up together a hackover
        /// because we don't know exactly when the ribbon tab goes away if the popup close event happened.
        /// </summary>
        void ribbonPopup(object sender, EventArgs e) {
            // When a ribbon panel is about to pop up, the overlays are hidden and all
            // special-results panels are closed so that they do not cover the popup.
            ViewModels.SpecialResults.UpdateSrControlOverlays(false);
            SrPanelManager.HideAll();
        }

        void ribbonPopupClose(object sender, EventArgs e) {
            // Overlays are not restored here. The timer is started, and a later tick restores them
            // once the ribbon has left popup mode.
            ribbonEventsTimer.Start();
        }
		void selectedRibbonTabChanged(object sender, EventArgs e) {
			// While the ribbon is expanded a tab change leaves the timer running. When it is
			// collapsed, the timer is stopped and no tick-based restore takes place.
			if (ribbonControl1.Expanded)
				return;

			ribbonEventsTimer.Stop();
		}

        void ribbonEventsTimerTick(object sender, EventArgs e) {
            // Each tick checks again, so while the popup is still open the check repeats every 25
            // ms. The first tick after popup mode ends restores the overlays and stops the timer.
            if (ribbonControl1.IsPopupMode)
                return;

            ViewModels.SpecialResults.UpdateSrControlOverlays(true);
            ribbonEventsTimer.Stop();
        }

		#region ButtonsExecute
		/// <summary>
		/// Applies the pin and show rules for one panel and then hides all other floating panels. A
		/// visible panel that is clicked becomes unpinned and hidden if it was pinned, or pinned if
		/// it was not. A hidden panel keeps its pin if it has one; otherwise it is pinned only when
		/// clicked, and it is shown pinned if isClicked is true or it is already pinned. A visible
		/// panel that is only previewed is left unchanged. Returns early if the manager has no
		/// panel for the enum.
		/// </summary>
		internal void PanelToolBarButtonExecute(SpecialResultsPanels panelEnum, bool isClicked) {
			var panel = srPanelManager.GetPanel(panelEnum);
			if (panel == null)
				return;
			if (panel.Visible && isClicked) {
				if (panel.Pinned) {
					panel.Pinned = false;
					panel.Hide();
				} else {
					panel.Pinned = true;
				}
			} else if (!panel.Visible) {
				// The conditional passed to ShowPanel below amounts to isClicked or panel.Pinned.
				if (!panel.Pinned)
					panel.Pinned = isClicked;
				//display panel (pinned or not)
				srPanelManager.ShowPanel(panelEnum, true, isClicked ? isClicked : panel.Pinned);
			}

			// hide the other panels
			foreach (Floating sp in srPanelManager.SrFloatingPanels) {
				// Example: Structure is pinned and visible, and Setup is previewed. Setup is
				// hidden and unpinned, so it is shown unpinned. Setup is not pinned, so Structure
				// keeps its pin but is hidden. A click on Setup would pin it, and Structure would
				// be unpinned as well.
				if (sp == panel) continue;
				if (panel.Pinned)
					sp.Pinned = false;
				if (sp.Visible)
					sp.Hide();
			}
		}
		#endregion
		#region ButtonsUpdate
		/// <summary>
		/// The solver panel command is shown and enabled only with a current solution, at least one
		/// active body, and a solution document in the active window. Each display panel command
		/// follows its matching show command: it is shown and enabled only if the active window
		/// holds a solution document and that show command is both enabled and visible. Any other
		/// command is left untouched.
		/// </summary>
		private void UpdateDisplayOptionsCommand(UICommand command) {
			SpecialResultsModule specialResults = this.SpecialResults;
			if (command == commandContainer.srSolverPanelCommand) // solutions
				command.Visible = command.Enabled = SpecialResultsUpdateInfo.Instance.HasCurrentSolution && SpecialResultsUpdateInfo.Instance.AnyActiveBodies && specialResults.SolutionManager.IsActiveWindowSolutionDoc;
			UICommand result = null;
			if (command == commandContainer.srDeformationPanelCommand)
				result = commandContainer.specialResultsShowDeformationCommand;
			if (command == commandContainer.srStreamlinesPanelCommand)
				result = commandContainer.specialResultsShowStreamlinesCommand;
			if (command == commandContainer.srParticlesPanelCommand)
				result = commandContainer.specialResultsShowParticlesCommand;
			if (command == commandContainer.srVectorsPanelCommand)
				result = commandContainer.specialResultsShowVectorsCommand;
			if (command == commandContainer.srLICPanelCommand)
				result = commandContainer.specialResultsShowLICCommand;
			if (result != null)
				command.Visible = command.Enabled = specialResults.SolutionManager.IsActiveWindowSolutionDoc && result.Enabled && result.Visible;
		}

		/// <summary>
		/// Checked mirrors the panel's pinned state, not its visibility. If the panel is missing,
		/// Checked keeps its current value.
		/// </summary>
		private void UpdatePanelToolBarButtonState(UICommand command, SpecialResultsPanels panelEnum) {
			var panel = srPanelManager.GetPanel(panelEnum);
			if (panel == null)
				return;
			command.Checked = panel.Pinned;
		}

		private void srSetupPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			// This toggle is only immediate feedback; the Update handler later sets Checked from
			// the panel's Pinned value.
			uICommand.Checked = !uICommand.Checked;
			PanelToolBarButtonExecute(SpecialResultsPanels.Setup, true);
		}
		private void srSetupPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdatePanelToolBarButtonState(uICommand, SpecialResultsPanels.Setup);
		}

		/// <summary>
		/// Toggles the solver options into and out of the displayed container. With showOnly false,
		/// a second call while the solver options are displayed sets the container to null. With
		/// showOnly true, the solver options are always displayed.
		/// </summary>
		internal void ShowSolverPanel(bool showOnly = false) {
			var optionContainer = SpecialResults.SolverOptions;
			var sr = this.ViewModels.SpecialResults;

			if (!showOnly && sr.DisplayOptionsContainer != null && sr.DisplayOptionsContainer == optionContainer) {
				sr.DisplayOptionsContainer = null;
			} else {
				sr.DisplayOptionsContainer = optionContainer;
			}
		}

		private void srSolverPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = !uICommand.Checked;
			ShowSolverPanel(false);
		}
		/// <summary>
		/// Visibility and enabled state are set first, then the command and the solver options
		/// container are passed to UpdateOptionsPanelCommand.
		/// </summary>
		private void srSolverPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdateDisplayOptionsCommand(uICommand);
			UpdateOptionsPanelCommand(uICommand, ViewModels.SpecialResults, SpecialResults.SolverOptions);
		}

		/// <summary>
		/// The streamlines, particles, vectors and deformation panels open through
		/// SetActiveOptionsPanel with their own options container, unlike the solver, which goes
		/// through ShowSolverPanel.
		/// </summary>
		private void srStreamlinesPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = !uICommand.Checked;
			SetActiveOptionsPanel(SpecialResults.StreamlineDispOptions);
		}
		/// <summary>
		/// Like the solver update, this sets visibility from the matching show command and then
		/// passes the streamline options to UpdateOptionsPanelCommand. The particles, vectors and
		/// deformation handlers below follow the same pattern.
		/// </summary>
		private void srStreamlinesPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdateDisplayOptionsCommand(uICommand);
			UpdateOptionsPanelCommand(uICommand, ViewModels.SpecialResults, SpecialResults.StreamlineDispOptions);
		}

		private void srParticlesPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = !uICommand.Checked;
			SetActiveOptionsPanel(SpecialResults.ParticlesDispOptions);
		}
		private void srParticlesPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdateDisplayOptionsCommand(uICommand);
			UpdateOptionsPanelCommand(uICommand, ViewModels.SpecialResults, SpecialResults.ParticlesDispOptions);
		}

		private void srVectorsPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = !uICommand.Checked;
			SetActiveOptionsPanel(SpecialResults.VectorDispOptions);
		}
		private void srVectorsPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdateDisplayOptionsCommand(uICommand);
			UpdateOptionsPanelCommand(uICommand, ViewModels.SpecialResults, SpecialResults.VectorDispOptions);
		}
		
		private void srDeformationPanelCommand_Execute(object sender, UICommandEventArgs e) {
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = !uICommand.Checked;
			SetActiveOptionsPanel(SpecialResults.DeforamtionDispOptions);
		}
		private void srDeformationPanelCommand_Update(object sender, EventArgs e) {
			UICommand uICommand = (UICommand)sender;
			UpdateDisplayOptionsCommand(uICommand);
			UpdateOptionsPanelCommand(uICommand,ViewModels.SpecialResults, SpecialResults.DeforamtionDispOptions);
		}
		#endregion
    }
}
