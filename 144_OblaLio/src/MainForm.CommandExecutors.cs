/*
 * Implements MainForm's command handlers and several of its interface members: a full-screen
 * toggle, the script editor and feature-track/replay toggles, the lightweight-opacity popup state,
 * mesh updates marshalled onto the UI thread, saving, opening sample models, and the
 * special-results template commands. Each template command runs inside one Session command. It
 * opens a file through TemplateOpenFile, which shows a dialog or, while a journal runs, uses the
 * journaled path. It then waits for background loading, writes a journal step holding that path,
 * and sets up a solution, a tool or the view. TemplateOpenFile returns an empty string when
 * nothing was opened, and that stops the template. Several paths share JournalManager state, such
 * as the SuppressWindowCloseJournaling flag, which is raised around closing the active window and
 * lowered afterwards.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, UserInterface.ILoupe, UserInterface.IScreenKeys, IRadialMenu, OblaLio.IMainForm 
    {
        #region IMainFormManager
        IDebugDump IMainForm.DebugDump { get { return DebugDump; } }

        /// <summary>
        /// Explicit IMainForm entry that takes an untyped body. Anything that is not an
        /// INominalBody, null included, is ignored without a report, so callers get no signal that
        /// nothing happened.
        /// </summary>
        void IMainForm.ReportBodyErrors(object body, IList<string> contentStrings)
        {
            INominalBody nominalBody = body as INominalBody;
            if (nominalBody == null)
                return;
            ReportBodyErrors(nominalBody, contentStrings);
        }

        /// <summary>
        /// Applies one fixed style (colour, line width, arrow ends, font, font size and font
        /// colour) to the command container's connect markup. Nothing here depends on the current
        /// state, so calling it again just reapplies the same values.
        /// </summary>
        private void InitializeConnectMarkup()
        {
            commandContainer.SetMarkupColor(Color.SteelBlue);
            commandContainer.SetMarkupWidth(4);
            commandContainer.SetMarkupStartArrow(0);
            commandContainer.SetMarkupEndArrow(1);
            commandContainer.SetMarkupFont("PT Sans Narrow");
            commandContainer.SetMarkupFontSize(7);
            commandContainer.SetMarkupFontColor(Color.Black);
        }

        /// <summary>
        /// Thin pass-through to ConnectInfoPanel; whether color is meaningful when this returns
        /// false is decided there.
        /// </summary>
        public bool TryGetParticipantColor(String id, out Color color)
        {
            return ConnectInfoPanel.TryGetParticipantColor(id, out color);
        }

        /// <summary>
        /// Each call flips between full screen and the normal layout, whatever the name suggests.
        /// The form is disabled while the window state, border and docked bars change, and it is
        /// enabled again before the final repaint.
        /// </summary>
        public void SetFullScreen()
        {
            fullScreen = !fullScreen;
            this.Enabled = false;
            // The window state and border style are saved before they are overwritten, because the
            // restore branch reads them back. Leaving full screen without a prior entry would
            // restore whatever those fields last held.
            if (fullScreen)
            {
                previousState = this.WindowState;
                this.WindowState = FormWindowState.Maximized;
                previousBorderStyle = this.FormBorderStyle;
                this.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                this.WindowState = previousState;
                this.FormBorderStyle = previousBorderStyle;
            }
            // All four dock sites, the ribbon and the status bar follow the same flag, so in full
            // screen only the client area remains.
            DotNetBarManager.TopDockSite.Visible = !fullScreen;
            DotNetBarManager.LeftDockSite.Visible = !fullScreen;
            DotNetBarManager.RightDockSite.Visible = !fullScreen;
            DotNetBarManager.BottomDockSite.Visible = !fullScreen;
            ribbonControl1.Visible = !fullScreen;
            statusBar.Visible = !fullScreen;
            this.Enabled = true;

            this.Refresh();
        }

        #region Feature Track Commands
        /// <summary>
        /// The script editor dock item's current visibility decides the direction, so one command
        /// both shows and hides it.
        /// </summary>
        internal static void toggleScriptCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (MainForm.Instance.IsScriptEditorVisible())
            {
                MainForm.Instance.HideScriptEditorDockItem();
            }
            else
            {
                MainForm.Instance.ShowScriptEditorDockItem();
            }
        }

        /// <summary>
        /// Called to refresh the command's state: the check mark mirrors the editor's visibility
        /// and the command stays enabled at all times. The sender is expected to be a UICommand.
        /// </summary>
        internal static void toggleScriptCommand_Update(object sender, EventArgs e)
        {
            (sender as OblaLio.UICommands.UICommand).Checked = MainForm.Instance.IsScriptEditorVisible();
            (sender as OblaLio.UICommands.UICommand).Enabled = true;
        }

        /// <summary>
        /// Handles both feature-track command names. It may turn on the super-sketch axes, may undo
        /// a just-started replay instead of toggling, and otherwise runs the ToggleFeatureTracks
        /// command through the session.
        /// </summary>
        internal static void trackFeaturesCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;

            // Axes are forced on only outside journal replay, and a journal step is written first
            // so that a later replay of this session reproduces the override.
            if (!Journal.JournalManager.Instance.IsJournalRunning && !UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes)
            {
                Journal.JournalManager.Instance.WriteJournalStepLine(string.Empty, "ReplayOverrideSuperSketchShowAxis", true);
                UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = true;
            }

            // Feature tracking counts as active only once replay has been initialized and the
            // editor view model reports an active environment. Null view models or a null
            // environment count as inactive.
            bool featureTrackActive = _replayInitialized && (OblaLio.ViewModels.Script.FeatureTrackEditorViewModel.Instance?.FeatureTrackEnvironment?.IsActive ?? false);
            if (!featureTrackActive && UndoManagerBase.Instance.UndoSteps.FirstOrDefault() == Properties.Resources.ToggleReplay)
            {
                // If the user just clicked the replay tool and then clicked the feature track tool,
                // the replay start is the last undo step, so undo it and return.
                UndoRedoCommandsHelper.Undo(1);
                return;
            }
            // Only the "TrackFeatures" command name sets the journal feature-track version to 1;
            // any other command name leaves the version as it is.
            if (command.CommandName == "TrackFeatures")
            {
                Session.Current.ScriptingContext.JournalFeatureTrackVersion = 1;
            }
            Commands.ICommand toggleFeatureTracks = new Melmedex.HistoryTracking.Commands.ToggleFeatureTracks(command);
            Session.Current.ExecuteCommand(toggleFeatureTracks);
        }

        /// <summary>
        /// The first call initializes replay, opens its panel, starts feature tracking and records
        /// an incremental undo action. Later calls only toggle the panel's visibility. The wait
        /// cursor is scoped to the whole method.
        /// </summary>
        public void ToggleReplay(UICommand command)
        {
            using (new SetWaitCursor(false))
            {
                // When the replay panel is absent or hidden, the active window's root part is
                // activated and the section mode set to 3D before replay shows, so replay works on
                // the whole design in 3D.
                if (replayEditorDockItem == null || !replayEditorDockItem.Visible)
                {
                    // Activate the root part of the active window so it is shown in replay
                    IPart editingPart = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart;
                    Session.Current.ExecuteCommand(new OblaLio.Commands.ActivatePartCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IRootContext>(), editingPart));
                    Commands.ShowSectionCommand.Execute(UserInterface.InteractionWindow.ActiveWindow, UserInterface.SectionMode.ThreeD, null);
                }

                // This relies on the replay-initialized flag being set by the initialization step;
                // if it stayed false, every call would reinitialize and stack another undo action.
                if (!_replayInitialized)
                {
                    InitializeReplay();
                    OpenReplayPanel();
                    replayEditorDockItem.ViewModel.InitializeFeatureTracking();
                    // A null command is allowed, for calls made from code rather than from a UI
                    // command, and then there is no check mark to set.
                    if (command != null)
                    {
                        command.Checked = true;
                    }
                    var toggleFeatureTrackUndoAction = new OblaLio.ViewModels.Script.FeatureTrackEditorViewModel.ToggleFeatureTrackUndoAction(OblaLio.ViewModels.Script.FeatureTrackEditorViewModel.Instance);
                    // Registering the toggle as an undo step is what lets
                    // trackFeaturesCommand_Execute find ToggleReplay as the latest undo step and
                    // undo it.
                    OblaLio.UndoManagerBase.Instance.AddUndoAction(toggleFeatureTrackUndoAction, UndoActionType.Incremental);
                }
                else
                {
                    replayEditorDockItem.ViewModel.ToggleShowHide();
                }
            }
        }
        #endregion

        #endregion

        #region Messaging source object

        /// <summary>
        /// Sets the state of the opacity submenu each time it opens. Without an active window every
        /// item is disabled and unchecked, since the value stays 0.
        /// </summary>
        private void showLightweightComponentsButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            bool enabled = false;
            int value = 0;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow != null)
            {
                enabled = true;
                value = activeWindow.LightweightOpacity;
            }

            // An item is checked only when the window's opacity equals its value exactly. For
            // example, 64 checks only the 25 item, 191 checks only the 75 item, and a value such
            // as 100 matches no item, so none is checked.
            lwOpacity13ButtonItem.Enabled = enabled;
            lwOpacity13ButtonItem.Checked = (value == 32 + 1);

            lwOpacity25ButtonItem.Enabled = enabled;
            lwOpacity25ButtonItem.Checked = (value == 64);

            lwOpacity38ButtonItem.Enabled = enabled;
            lwOpacity38ButtonItem.Checked = (value == 96 + 1);

            lwOpacity50ButtonItem.Enabled = enabled;
            lwOpacity50ButtonItem.Checked = (value == 128);

            lwOpacity63ButtonItem.Enabled = enabled;
            lwOpacity63ButtonItem.Checked = (value == 160 + 1);

            lwOpacity75ButtonItem.Enabled = enabled;
            lwOpacity75ButtonItem.Checked = (value == 192 - 1);

            lwOpacity88ButtonItem.Enabled = enabled;
            lwOpacity88ButtonItem.Checked = (value == 224);

            lwOpacity100ButtonItem.Enabled = enabled;
            lwOpacity100ButtonItem.Checked = (value == 255);
        }

        /// <summary>
        /// Parameters arrive untyped. If either cast fails, for example because the list is not
        /// exactly a List&lt;IEvaluation&gt;, the call does nothing.
        /// </summary>
        public void UpdateMeshingGraphics(Object amiBodyMesh, Object bodies)
        {
            IMelmedexRegionMesh bodyMesh = amiBodyMesh as IMelmedexRegionMesh;
            List<IEvaluation> bodyList = bodies as List<IEvaluation>;

            if (bodyMesh != null && bodyList != null)
            {
                // BeginInvoke queues the update on the form's UI thread and returns at once, so
                // this can be called from a worker thread, and the update runs later.
                BeginInvoke(new MethodInvoker(() => UpdateMeshingGraphicsInternal(bodyMesh, bodyList)));
            }
        }

        /// <summary>
        /// Attaches the same mesh to every evaluation first and then refreshes all scenes once,
        /// rather than redrawing after each attach. An empty list still triggers the scene refresh.
        /// </summary>
        private void UpdateMeshingGraphicsInternal(IMelmedexRegionMesh bodyMesh, List<IEvaluation> evals)
        {
            foreach (var eval in evals)
            {
                UserInterface.GraphicsSceneContext.AttachAmiMeshInternal(eval, bodyMesh);
            }
            UserInterface.GraphicsSceneContext.UpdateAllScenes(UserInterface.UpdateSceneType.Graphics, true, false);
        }

        private void lwOpacity13ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity13ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity25ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity25ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity38ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity38ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity50ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity50ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity63ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity63ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity75ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity75ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity88ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity88ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity100ButtonItem_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void lwOpacity100ButtonItem_MouseLeave(object sender, System.EventArgs e)
        {
        }

        #endregion
        
        #region Command Executors
        /// <summary>
        /// Graphics stay suspended only for the duration of the save. The using block resumes them
        /// even if the save throws.
        /// </summary>
        internal static void ExecuteSave(OblaLio.UserInterface.IInteractionWindow window, SaveDesignOptions options)
        {
            using (UserInterface.Session.Current.SuspendGraphics())
            {
                OblaLio.Commands.SaveDesignCommand.Execute(window, options);
            }
        }

        /// <summary>
        /// Returns whether the save command reported success. A document with no stored path is
        /// saved with an empty file name rather than null.
        /// </summary>
        internal static bool SaveDocument(IDocument doc)
        {
            string currentFile = FileName.MakeNativeFilePath(DocManager.Instance.GetDocumentPath(doc));
            if (currentFile == null)
                currentFile = string.Empty;
            var command = new OblaLio.Commands.SaveDocumentCommand(DocManager.GetEvalContext(doc), SaveDesignOptions.CreateSaveOptions(doc, currentFile, false));
            UserInterface.Session.Current.ExecuteCommand(command);
            return command.IsSuccess;
        }
        #endregion

        /// <summary>
        /// Only has an effect when the application is embedded. The command's button is bound
        /// through the UI command manager and inserted at the top of the debug menu, starting a new
        /// group.
        /// </summary>
        internal void AddAimJournalingToDebugMenu(UICommand command)
        {
            if (!ApplicationHelper.Instance.IsEmbedded)
                return;

            ButtonItem tempButtonItem = new ButtonItem();
            tempButtonItem.BeginGroup = true;
            this.uiCommandManager1.SetUICommand(tempButtonItem, command);
            this.debugButtonItem.SubItems.Insert(0, tempButtonItem);
        }

        /// <summary>
        /// Only has an effect when embedded: hides four annotation ribbon items and the annotate
        /// bar's dialog launcher. The items are hidden rather than removed, so they can be shown
        /// again.
        /// </summary>
        internal void RemoveEmbeddedRibbonItems()
        {
            if (!ApplicationHelper.Instance.IsEmbedded)
                return;

            foreach (BaseItem item in new BaseItem[] { spacer2ButtonItem, annotationSecondaryContainer, itemContainer5, spacerLabelItem })
                item.Visible = false;
            annotateRibbonBar.DialogLauncherVisible = false;
        }

        /// <summary>
        /// Toggles the welcome screen's visibility, and does nothing when no welcome view model
        /// exists.
        /// </summary>
        private void SpecialResultsShowWelcomeScreen_Execute(object sender, UICommandEventArgs e)
        {
            if (ViewModels.SpecialResults.SpecialResultsWelcome != null)
            {
                ViewModels.SpecialResults.SpecialResultsWelcome.Visible = !ViewModels.SpecialResults.SpecialResultsWelcome.Visible;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes")]
        private void OpenSampleModelCommand_Execute(object sender, UICommandEventArgs e)
        {
            // A sender that is not a UICommand is ignored.
            var command = sender as UICommand;
            if (command == null)
                return;

            string fileName = string.Empty;
            var ext = FileName.OblaLioFileExtension;
            // Maps each of the six sample command names to its file. Any other name leaves
            // fileName empty, so modelPath becomes the library folder itself; File.Exists returns
            // false for a folder and the method returns.
            switch (command.CommandName)
            {
                case "SrSampleSrModel1":
                    fileName = "SampleModel1" + ext;
                    break;
                case "SrSampleSrModel2":
                    fileName = "SampleModel2" + ext;
                    break;
                case "SrSampleSrModel3":
                    fileName = "SampleModel3" + ext;
                    break;
                case "SrSampleSrModel4":
                    fileName = "SampleModel4" + ext;
                    break;
                case "SrSampleSrModel5":
                    fileName = "SampleModel5" + ext;
                    break;
                case "SrSampleSrModel6":
                    fileName = "SampleModel6" + ext;
                    break;
            }

            var library = Path.Combine(LoadDocumentWorker.OblaLioLibraryFolder, "SrModels");
            var modelPath = Path.Combine(library, fileName);
            if (!File.Exists(modelPath))
                return;

            // Closing the current window must not be journaled as a separate step here. The flag
            // is lowered again on both exits, after a declined close and after the model opens.
            Journal.JournalManager.Instance.SuppressWindowCloseJournaling = true;
            // If the user declines to close the active window, nothing is opened.
            if (ActiveWindow != null && !MainForm.AttemptCloseWindowWithResult(ActiveWindow))
            {
                Journal.JournalManager.Instance.SuppressWindowCloseJournaling = false;
                return;
            }

            // The open runs inside SpecialResultsModifyCommand with a label built from the
            // sample's file name.
            Commands.SpecialResultsModifyCommand.Execute(
                () =>
                {
                    var persistenceData = Commands.ImportFilePersistenceData.CreatePersistenceData(modelPath);
                    var openDocumentCommand = new Commands.OpenDocumentCommand(CollectionHelper.Create(modelPath), persistenceData, null);
                    UserInterface.Session.Current.ExecuteCommand(openDocumentCommand);
                },
                string.Format(Properties.Resources.SrOpenSampleModel, fileName));

            Journal.JournalManager.Instance.SuppressWindowCloseJournaling = false;
        }

        private IEnumerable<IEvaluation> GetAllVisibleBodies(UserInterface.IInteractionWindow activeWindow)
        {
            // The bodies of the root part and of its components at every depth, as the window
            // shows them: a body in a hidden component, or under one, is left out.
            return activeWindow.WalkVisibleBodies(activeWindow.RootPart);
        }

        /// <summary>
        /// All template handlers below pass no file name, so outside journal replay the user picks
        /// the file in a dialog.
        /// </summary>
        private void SpecialResultsWindTunnel_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecuteWindTunnelTemplate();
        }

        /// <summary>
        /// The whole template, from opening the file to setting the tool, runs as one session
        /// command labelled with the command's text. It ends early, having done nothing further, if
        /// no file was opened or no window is active after loading.
        /// </summary>
        public void JournalExecuteWindTunnelTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsWindTunnelCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                // Waits for background loading to finish so that the later steps see the fully
                // loaded design and its active window.
                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;
                // The journal step records the opened path under the main-form scene and this
                // command's name; it is written only after a file has opened and a window exists.
                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Wind Tunnel Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsWindTunnelCommand",
                            openFilePath);

                // Wind tunnel sets up no solution here; it only activates the wind-tunnel tool
                // with the default fluid material.
                Commands.SetToolCommand.Execute(ActiveWindow,
                    new UserInterface.SpecialResultsWindTunnelTool(ActiveWindow, cmdText, SpecialResultsMaterialHelper.DefaultFluidMaterialName, true));
            });
        }

        private void SpecialResultsPartCooling_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecutePartCoolingTemplate();
        }

        /// <summary>
        /// Same open, wait and journal sequence as the wind tunnel template. It then connects to
        /// special results, adds a thermal solution over the visible bodies with the default solid
        /// material, activates the boundary-condition tool with default options and zooms to
        /// extents.
        /// </summary>
        public void JournalExecutePartCoolingTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsPartCoolingCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;
                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Part Cooling Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsPartCoolingCommand",
                            openFilePath);

                SpecialResultsSetupHelper.ConnectToSpecialResults();

                // The body list is materialized with ToList at this point, so the solution gets
                // the bodies visible right after the file opened.
                SpecialResults.SolutionManager.AddThermalSolution(
                    string.Empty, SpecialResultsMaterialHelper.DefaultSolidMaterialName,
                    GetAllVisibleBodies(ActiveWindow).ToList(), true);

                Commands.SetToolCommand.Execute(ActiveWindow,
                    new UserInterface.SpecialResultsBCTool(ActiveWindow, this, UserInterface.SpecialResultsBCToolOptions.Default));

                Commands.ZoomExtents.Execute(UserInterface.InteractionWindow.ActiveWindow, false, false, false);
            });
        }

        private void SpecialResultsInternalFluidFlow_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecuteInternalFluidFlowTemplate();
        }

        /// <summary>
        /// Same open, wait and journal sequence. It only activates the volume tool with an empty
        /// name, skipping the detect callback, and does not connect to special results or add a
        /// solution here.
        /// </summary>
        public void JournalExecuteInternalFluidFlowTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsInternalFluidFlowCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;
                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Internal Fluid Flow Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsInternalFluidFlowCommand",
                            openFilePath);

                Commands.SetToolCommand.Execute(ActiveWindow, new UserInterface.SpecialResultsVolumeTool(ActiveWindow, string.Empty, true), cmdText, UserInterface.SetToolOperation.SkipDetectCallback);
            });
        }

        private void SpecialResultsStructuralTemplate_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecuteStructuralTemplate();
        }

        /// <summary>
        /// Same open, wait and journal sequence. It then adds a structural solution over the
        /// visible bodies and zooms to extents, leaving no tool active.
        /// </summary>
        public void JournalExecuteStructuralTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsStructuralTemplateCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;
                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Structural Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsStructuralTemplateCommand",
                            openFilePath);

                SpecialResultsSetupHelper.ConnectToSpecialResults();

                SpecialResults.SolutionManager.AddStructuralSolution(
                    string.Empty, SpecialResultsMaterialHelper.DefaultSolidMaterialName,
                    GetAllVisibleBodies(ActiveWindow).ToList(), true);

                Commands.ZoomExtents.Execute(UserInterface.InteractionWindow.ActiveWindow, false, false, false);
            });
        }

        private void SpecialResultsStructuralTopoOptTemplate_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecuteStructuralTopoOptTemplate();
        }

        /// <summary>
        /// Same as the structural template, except that topology optimization settings are created
        /// and optimization is enabled after the structural solution exists.
        /// </summary>
        public void JournalExecuteStructuralTopoOptTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsStructuralTopoOptTemplateCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;

                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Structural Topo Opt Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsStructuralTopoOptTemplateCommand",
                            openFilePath);

                SpecialResultsSetupHelper.ConnectToSpecialResults();

                SpecialResults.SolutionManager.AddStructuralSolution(
                    string.Empty, SpecialResultsMaterialHelper.DefaultSolidMaterialName,
                    GetAllVisibleBodies(ActiveWindow).ToList(), true);

                // These two calls come after AddStructuralSolution, so the settings are created
                // once a solution is present.
                SpecialResults.CreateNewTopoOptSettings();
                SpecialResults.EnableTopologyOptimization(true);

                Commands.ZoomExtents.Execute(UserInterface.InteractionWindow.ActiveWindow, false, false, false);
            });
        }

        private void SpecialResultsModalTemplate_Execute(object sender, UICommandEventArgs e)
        {
            JournalExecuteModalTemplate();
        }

        /// <summary>
        /// Same open, wait and journal sequence. It then adds a modal solution and opens the
        /// boundary-condition tool preset to constraints.
        /// </summary>
        public void JournalExecuteModalTemplate(string journaledFileName = null)
        {
            // prevents undo/live update issues
            var cmdText = CoreCommandContainer.Instance.specialResultsModalTemplateCommand.Text;
            Session.Current.ExecuteCommand(cmdText, () =>
            {
                var openFilePath = TemplateOpenFile(journaledFileName);
                if (string.IsNullOrEmpty(openFilePath))
                    return;

                BackgroundLoading.WaitForCompleted();

                if (ActiveWindow == null)
                    return;
                Journal.JournalManager.Instance.WriteJournalStepLine("Special Results Modal Template",
                            Journal.JournalKeyNames.WC + "=" + Journal.JournalScenes.MainForm +
                            ",DC=SpecialResultsModalTemplateCommand",
                            openFilePath);

                SpecialResultsSetupHelper.ConnectToSpecialResults();

                SpecialResults.SolutionManager.AddModalSolution(
                    string.Empty, SpecialResultsMaterialHelper.DefaultSolidMaterialName,
                    GetAllVisibleBodies(ActiveWindow).ToList(), true);

                // ExitWhenDone false keeps the tool active after a constraint is placed, so
                // several can be added; selection starts in normal mode and the detect callback is
                // skipped.
                Commands.SetToolCommand.Execute(ActiveWindow,
                    new UserInterface.SpecialResultsBCTool(ActiveWindow, this, new UserInterface.SpecialResultsBCToolOptions()
                    {
                        BcType = BoundaryConditionType.Constraint,
                        ExitWhenDone = false,
                        InitialSelectionMode = BaseBCToolHandler.SelectionMode.Normal,
                    }), null, UserInterface.SetToolOperation.SkipDetectCallback);

                Commands.ZoomExtents.Execute(UserInterface.InteractionWindow.ActiveWindow, false, false, false);
            });
        }

        /// <summary>
        /// Returns the opened path, or an empty string when the dialog is cancelled, no name is
        /// available, the user declines to close the active window, or the open command fails.
        /// Callers treat empty as "stop".
        /// </summary>
        internal static string TemplateOpenFile(string journaledFileName = null)
        {
            // The handlers default to an empty dictionary, so during journal replay the open
            // command gets no custom handlers; only the dialog path can fill them.
            IDictionary<string, ICustomFileOpenHandler> customFileOpenHandlers = EmptyDictionary<string, ICustomFileOpenHandler>.Default;

            string fileName = string.Empty;

            if (!Journal.JournalManager.Instance.IsJournalRunning)
            {
                IDictionary<string, string> extraColumnData;
                string[] fileNames = FileHelper.ShowOpenFileDialog(out customFileOpenHandlers, out extraColumnData);
                // Only the first selected file is used; any further selections are ignored.
                if (fileNames.Length == 0)
                    return string.Empty;
                fileName = fileNames.FirstOrDefault();
            }
            else
            {
                // During replay the caller supplies the file, and a null name falls through to the
                // empty-name check below.
                fileName = journaledFileName;
            }

            if (string.IsNullOrEmpty(fileName))
                return string.Empty;

            // Create the persistence data
            var persistenceData = Commands.ImportFilePersistenceData.CreatePersistenceData(fileName);

            // Check for open document close
            var activeWindow = UserInterface.InteractionWindow.ActiveWindow;
            // This runs after the persistence data is built but before anything is opened, so
            // declining the close leaves the current document untouched.
            if (activeWindow != null && !MainForm.AttemptCloseWindowWithResult(activeWindow))
                return string.Empty;

            // Execute
            var command = new Commands.OpenDocumentCommand(CollectionHelper.Create(fileName), persistenceData, null);
            command.SetCustomFiles(customFileOpenHandlers);
            // ExecuteCommand's result decides success; the path is returned only when the open
            // command succeeded.
            if (!UserInterface.Session.Current.ExecuteCommand(command))
                return string.Empty;

            // Return the opened file path
            return fileName;
        }

        /// <summary>
        /// The hint is shown every time. A new document is started when there is no window or when
        /// the root part has content; an open window whose root part is empty or missing is reused
        /// and only the welcome screen is hidden.
        /// </summary>
        private void SpecialResultsStartNewDesign_Execute(object sender, UICommandEventArgs e)
        {
            ViewModels.SpecialResults.SpecialResultsHint.Visible = true;
            var window = UserInterface.InteractionWindow.ActiveWindow;
            IPart part = null;
            if (window != null)
                part = CurrentPartHelper.GetRootPart(window);

            if (window == null || (part != null && !PartHelper.IsEmpty(part)))
            {
                // start new file
                commandContainer.OnNew(sender, e);
            }
            else
            {
                if (ViewModels.SpecialResults.SpecialResultsWelcome != null)
                {
                    ViewModels.SpecialResults.SpecialResultsWelcome.Visible = false;
                }
            }
        }

        /// <summary>
        /// Always false for this form.
        /// </summary>
        public bool IsLightweight
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Static accessor over the shared watcher field, with no checks on get or set.
        /// </summary>
        internal static FileSystemWatcher FileSystemWatcher
        {
            get { return fileSystemWatcher; }
            set { fileSystemWatcher = value; }
        }

        #region IMainForm

        /// <summary>
        /// Replays a journal file up to a breakpoint.
        /// </summary>
        /// <param name="journalFile">The file to be replayed.</param>
        /// <param name="breakpointStepNumber">Journal step to stop replay at.</param>
        public void ReplayJournalFileFromApi(string journalFile, int breakpointStepNumber, int delay)
        {
            // The delay argument is passed through unchanged; its meaning and the breakpoint
            // handling belong to JournalRunner.
            JournalRunner.Instance.ReplayJournalFileFromApi(journalFile, breakpointStepNumber, delay);
        }

        /// <summary>
        /// Replays a journal file up to a breakpoint.
        /// </summary>
        /// <param name="journalFile">The file to be replayed.</param>
        /// <param name="breakpointStepNumber">Journal step to stop replay at.</param>
        public void ReplayJournalFile(string journalFile, int breakpointStepNumber)
        {
            JournalRunner.Instance.ReplayJournalFile(journalFile, breakpointStepNumber);
        }
        #endregion

        /// <summary>
        /// While the override flag is set and a non-empty graphics size is stored, that size is
        /// reported instead of the base value. The setter always writes the base value, so reading
        /// right after setting can return something different.
        /// </summary>
        public override System.Drawing.Size MaximumSize
        {
            get
            {
                if (overrideGetMaximumSize && !graphicsMaxSize.IsEmpty)
                {
                    return graphicsMaxSize;
                }
                else
                {
                    return base.MaximumSize;
                }
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        public static string JournalFileDialogFilter
        {
            get
            {
                // Joins the journal filter and the all-files filter with "|", the separator file
                // dialogs expect between filter entries, so the journal filter comes first.
                return String.Format(@"{0}|{1}", TranslatorUtilities.FileFilters.Journals, TranslatorUtilities.FileFilters.AllFiles);
            }
        }

        /// <summary>
        /// Saves the user settings and the application settings.
        /// </summary>
        public static void SaveUserSettings()
        {
            // User settings are written before application settings, and listeners are told only
            // after both commands have run.
            OblaLio.Commands.SetUserSettingsCommand.Execute();
            OblaLio.Commands.SetApplicationSettingsCommand.Execute();
            // The null check skips raising the event when nothing has subscribed; listeners
            // receive a null sender because the method is static.
            if (OnSaveUserSettings != null)
            {
                OnSaveUserSettings(null, EventArgs.Empty);
            }
        }
    }
}
