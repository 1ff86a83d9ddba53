/*
 * Connects the special results module to application events: documents added and removed, active
 * window changes, session updates, rolls and completed commands, user preference changes, and
 * graphics windows added and removed. SetupSpecialResultsEventHandlers attaches the static
 * handlers and RemoveSpecialResultsEventHandlers detaches the same set, so the two lists have to
 * change together. The handlers read shared state from MainForm.Instance.SpecialResults and the
 * active interaction window. They coordinate through static flags such as
 * SpecialResultsSolutionManager.PurgeUndoSteps and
 * SpecialResultsUtilities.SolutionTypeOrBehaviorChanged, which they reset after acting on them.
 * Handlers for a single window are attached when a graphics window is added and detached when it
 * is removed.
 */
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.SessionCore;
using OblaLio.Ribbon;
using OblaLio.Numeric;
using OblaLio.Geometry;
using Trace = System.Diagnostics.Trace;
using RollEventType = OblaLio.SessionCore.RollEventType;
using OblaLio.Properties;
using System.ComponentModel;
using RalvoLio.ViewModels;
using OblaLio.IoC;
using Unity;

namespace OblaLio
{
    internal class SpecialResultsEventRegistrar
    {
        #region PrivateMethods

        /// <summary>
        /// Maps a single WinForms button to a bit value: left 1, right 2, middle 4. A combination
        /// such as Left|Right matches none of the equality tests and gives 0.
        /// </summary>
        private static int TranslateButtons(MouseButtons buttons)
        {
            int button;
            if (buttons == MouseButtons.Left)
            {
                button = 1;
            }
            else
            {
                if (buttons == MouseButtons.Middle)
                {
                    button = 4;
                }
                else
                {
                    if (buttons == MouseButtons.Right)
                    {
                        button = 2;
                    }
                    else
                    {
                        button = 0;
                    }
                }
            }

            return button;
        }

        /// <summary>
        /// Builds a modifier mask with one high bit per held modifier. For example, Shift+Control
        /// gives 0x02000000 | 0x04000000 = 0x06000000, and no modifiers gives 0. Each test masks
        /// first, so other key bits in the value are ignored.
        /// </summary>
        private static int TranslateKeyModifiers(Keys modifiers)
        {
            int keyModifiers = 0;

            if ((modifiers & Keys.Shift) == Keys.Shift)
            {
                keyModifiers |= 0x02000000;
            }

            if ((modifiers & Keys.Control) == Keys.Control)
            {
                keyModifiers |= 0x04000000;
            }

            if ((modifiers & Keys.Alt) == Keys.Alt)
            {
                keyModifiers |= 0x08000000;
            }

            return keyModifiers;
        }

        /// <summary>
        /// Resolved during the class's static initialization, so IViewModelsInstance must already
        /// be registered in the root container by then. A failed resolve would surface as a type
        /// initialization failure on first use of the class.
        /// </summary>
        private static IViewModelsInstance ViewModels = ContainerRepository.RootContainer.Resolve<IViewModelsInstance>();


        /*Used in Special Results Module*/
        private static void DocManager_DocumentAdded(object sender, SubjectEventArgs<IDocument> e)
        {
            // Registers an SrBodyManager for the new document in the shared BodyManagers map,
            // using the document as the key.
            OblaLio.BodyManagerBase.BodyManagers.Add(e.Subject, new SrBodyManager(e.Subject));
        }

        private static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            // Leaves the per-document cleanup to the special results module.
            MainForm.Instance.SpecialResults.CleanupDocument(e.Subject);
        }

        private static void SpecialResultsEventActiveWindowChanged(object sender, EventArgs e)
        {
            // Only ActiveWindowChangedEventArgs carries the WindowChanged flag, so events with
            // other argument types are ignored.
            ActiveWindowChangedEventArgs windowChange = e as ActiveWindowChangedEventArgs;
            if (windowChange == null)
            {
                return;
            }

            if (windowChange.WindowChanged)
            {
                OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                // Called even when the window is null; SetActiveWindowCallBacks returns early in
                // that case.
                SetActiveWindowCallBacks(window);

                ISpecialResultsSolutionManager solutionManager = MainForm.Instance.SpecialResults.SolutionManager;
                // The camera goes to the special results graphics proxy only when a window is
                // active, a current solution exists and the active window shows the solution
                // document.
                if (window != null && solutionManager.CurrentSolution != null && solutionManager.IsActiveWindowSolutionDoc)
                {
                    GraphicsSceneContext.SpecialResultsProxy.OnCameraChanged(InteractionWindow.ActiveWindow.ActiveView);
                }
            }
        }

        private static void SpecialResultsEventSessionUpdated(object sender, OblaLio.SessionCore.UpdatedEventArgs e)
        {
            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // Any session update closes a mini toolbar that is open on the active window.
            if (window != null && window.IsMiniToolBarVisible)
            {
                window.CloseMiniToolbar(null);
            }
        }

        private static void SpecialResultsEventSessionRolled(object sender, OblaLio.SessionCore.SessionRollEventArgs e)
        {
            // Only real rolls are handled; every other RollEventType returns at once.
            if (e.EventType != RollEventType.Roll)
            {
                return;
            }

            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null)
            {
                return;
            }

            SpecialResultsModule module = MainForm.Instance.SpecialResults;
            // A solver state still marked Running with no current solution after the roll is
            // reset.
            if (module.CurrentSolverUIState == SpecialResultsModule.UISolverState.Running && module.SolutionManager.CurrentSolution == null)
            {
                module.ResetSolverUIState();
            }

            // Check if config-local unit setting is different from document unit settings, and adjust unit settings accordingly.
            ApolloUnitsSettings currentUnits = ApolloUnitsSettings.GetCurrentApolloUnitsSettings();
            // The length unit is changed only when both the current settings and the document's
            // length type are known and they differ.
            LengthType? docLengthType = ApolloUnitsSettings.GetDocLengthUnitType(window.Document);
            if (currentUnits != null && docLengthType != null && !currentUnits.EqualLengthTypes(docLengthType.Value))
            {
                currentUnits.SetLengthUnit(docLengthType.Value);
            }

            SpecialResultsModule.UpdateSpecialResultsSolutionItems(window.Document, true);

            foreach (INominalBoundaryCondition bc in rootPart.GetChildren<INominalBoundaryCondition>())
            {
                // Boundary conditions that are no longer alive are skipped; live ones rebuild
                // their mapping table after the roll.
                if (bc.IsAlive())
                {
                    bc.Definition.UpdateMappingTable();
                }
            }
        }

        private static void SpecialResultsEventSessionCommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Debug code that prints solution items, boundary-condition-applications and their ApolloInfo.
            DebugCountSolutionItemsAndBcs(e.Name);

            // Checked before the IgnoreSessionCommandCompleted and UndoStepAdded tests, so a
            // pending purge is done after any completed command. The dialog shows only if the user
            // setting allows it, but the purge and the flag reset happen either way.
            if (SpecialResultsSolutionManager.PurgeUndoSteps)
            {
                if (UserSettings.Default.ShowDiscoveryUndoStackClearedMessage)
                {
                    using (SpecialResultsUndoStackClearForm clearForm = new SpecialResultsUndoStackClearForm())
                    {
                        clearForm.ShowDialog(MainForm.Instance);
                    }
                }
                UndoManagerBase.Instance.Purge(null);

                SpecialResultsSolutionManager.PurgeUndoSteps = false;
            }

            if (BodyManagerBase.IgnoreSessionCommandCompleted)
            {
                return;
            }

            // Past this point only commands that added an undo step are processed.
            if (!e.UndoStepAdded)
            {
                return;
            }

            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // Solution items are refreshed only when the document's boundary conditions need an
            // upgrade.
            if (SpecialResultsFoundation.NominalBoundaryConditionHelper.ShouldUpgrade(window.Document))
            {
                SpecialResultsModule.UpdateSpecialResultsSolutionItems(window.Document, false);
            }

            SpecialResultsModule module = MainForm.Instance.SpecialResults;
            ISpecialResultsSolutionManager solutionManager = module.SolutionManager;
            // The legend is updated only while a current solution exists, and it is shown when
            // AllSolutions has at least one item.
            if (solutionManager.CurrentSolution != null)
            {
                IEnumerable<ISpecialResultsSolution> solutions = solutionManager.AllSolutions;
                bool noSolution = !solutions.Any();

                // Show legend always when there is a calculate solution.
                MainForm.Instance.SpecialResults.ShowLegend(!noSolution);
            }

            // If solution type and/or behavior changed in a completed command
            if (SpecialResultsUtilities.SolutionTypeOrBehaviorChanged)
            {
                // Get current result selection
                SpecialResultsModule.ResultProxy resultProxy = module.ActiveResultProxy;

                // Make sure we switch to a result type that actually exists for the new solution
                if (resultProxy != null)
                {
                    // Get supported results
                    IEnumerable<ApolloAdapter.ResultType> resultTypes = ApolloResultMetadata.GetAvailableResults().Select(r => r.Type);

                    // It can be empty when we have just cleared the "CurrentSolution" (e.g "SolutionType" and "Behavior" are changed back
                    // to "None").
                    if (module.SolutionManager.CurrentSolution != null
                        && !resultTypes.Contains((ApolloAdapter.ResultType)resultProxy.ResultType))
                    {
                        // Falls back to the default result type for the new solution type. If
                        // there is no default, the proxy keeps its old, unsupported type.
                        SrResultsDataOptions? rdo = SrResultData.GetDefaultOptions(module.SolutionManager.CurrentSolution.SolutionType, false);
                        if (rdo != null)
                        {
                            resultProxy.ResultType = rdo.Value.ResultType;
                        }
                    }
                }

                // discard all proxies.  Without this, the renderers may use the results from the prior sulotion
                module.ClearSrProxies();

                // Reset after the proxies are cleared, so the next completed command does not
                // repeat the result switch.
                SpecialResultsUtilities.SolutionTypeOrBehaviorChanged = false;
            }

            // update proxies so the run time context actions on the boundary conditions are up-to-date
            // which may include mapped values as well as graphics applied below (cut plane, etc)
            module.UpdateProxies();
        }

        /// <summary>
        /// Does nothing while the main form is closing. UICulture resets the language and
        /// BetaOptions copies the setting to the input manager. Every property change, including
        /// those two, reapplies the units.
        /// </summary>
        private static void Preferences_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (MainForm.IsClosing)
            {
                return;
            }

            if (e.PropertyName == "UICulture")
            {
                SpecialResultsSetupHelper.SetRhLanguage(false);
            }

            if (e.PropertyName == "BetaOptions")
            {
                ApolloInputManager.Instance.BetaOptionsEnabled = UserSettings.Default.BetaOptions;
            }

            SpecialResultsSetupHelper.SetUnits();
        }

        /// <summary>
        /// We'll need to watch a number of different events to see if there is any impact to the Special Results
        /// module state
        /// </summary>
        public static void SetupSpecialResultsEventHandlers()
        {
            // The handlers added here must match the ones RemoveSpecialResultsEventHandlers
            // removes.
            DocManager.DocumentAdded += DocManager_DocumentAdded;
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
            OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged += SpecialResultsEventActiveWindowChanged;
            Session.Current.Updated += SpecialResultsEventSessionUpdated;
            Session.Current.Rolled += SpecialResultsEventSessionRolled;
            Session.Current.CommandCompleted += SpecialResultsEventSessionCommandCompleted;
            Session.Current.Rolled += SpecialResultsEventSessionRolled;

            UserSettings.Default.PropertyChanged += Preferences_PropertyChanged;

            // Handlers for each window are attached and detached through these two events, not
            // here.
            OblaLio.UserInterface.GraphicsWindow.WindowAdded += GraphicsWindowOnWindowAdded;
            OblaLio.UserInterface.GraphicsWindow.WindowRemoved += GraphicsWindowOnWindowRemoved;
        }

        /// <summary>
        /// This is the inverse of the prior routine which will remove the event registrations
        /// </summary>
        public static void RemoveSpecialResultsEventHandlers()
        {
            DocManager.DocumentAdded -= DocManager_DocumentAdded;
            DocManager.DocumentRemoved -= DocManager_DocumentRemoved;
            OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged -= SpecialResultsEventActiveWindowChanged;
            Session.Current.Updated -= SpecialResultsEventSessionUpdated;
            Session.Current.Rolled -= SpecialResultsEventSessionRolled;
            Session.Current.CommandCompleted -= SpecialResultsEventSessionCommandCompleted;
            Session.Current.Rolled -= SpecialResultsEventSessionRolled;

            UserSettings.Default.PropertyChanged -= Preferences_PropertyChanged;

            OblaLio.UserInterface.GraphicsWindow.WindowAdded -= GraphicsWindowOnWindowAdded;
            OblaLio.UserInterface.GraphicsWindow.WindowRemoved -= GraphicsWindowOnWindowRemoved;
        }

        /// <summary>
        /// Attaches the cut plane preselection, tool change and resize handlers to the new window;
        /// GraphicsWindowOnWindowRemoved detaches the same three. With beta options on, an Edit
        /// Sketch ribbon tab that is active at that moment is replaced by the Design tab.
        /// </summary>
        private static void GraphicsWindowOnWindowAdded(object sender1, SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> subjectEventArgs)
        {
            subjectEventArgs.Subject.PreselectionHitListChanged += WindowOnPreselectionHitListChanged;
            subjectEventArgs.Subject.ActiveToolChanging += WindowOnActiveToolChanging;
            subjectEventArgs.Subject.SizeChanged += WindowSizeChanged;
            if (UserSettings.Default.BetaOptions)
            {
                UICommand commandCheck = RibbonManager.Instance.GetActiveRibbonTab();
                if (commandCheck != null && commandCheck.CommandName == "EditSketchRibbonTab")
                    RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("DesignRibbonTab"), true, false, false); // Tab is switched to DesignRibbontab 
            }
        }

        private static void WindowSizeChanged(object sender, EventArgs e)
        {
            // Senders that are not interaction windows are ignored.
            OblaLio.UserInterface.IInteractionWindow window = sender as OblaLio.UserInterface.IInteractionWindow;
            if (window == null)
            {
                return;
            }

            KeepCalcsInScene(window);
        }

        /// <summary>
        /// Walks every calculation of every solution under the document's root part. Each
        /// calculation that has a screen position is asked to stay inside the active view's client
        /// rectangle. Nothing moves when the window has no active view.
        /// </summary>
        private static void KeepCalcsInScene(OblaLio.UserInterface.IInteractionWindow window)
        {
            var solutions = ApolloHelper.GetDocRootPart(window.Document).GetChildren<ISpecialResultsSolution>();

            foreach (var solution in solutions)
            {
                var calculations = solution.GetChildren<ISpecialResultsCalculation>();
                
                foreach (var calculation in calculations)
                {
                    if (calculation.Definition.ScreenPosition != null && window.ActiveView != null)
                    {
                        calculation.Definition.KeepInScene(window.ActiveView.ClientRectangle);
                    }
                }
            }
        }

        private static void GraphicsWindowOnWindowRemoved(object sender1, SubjectEventArgs<OblaLio.UserInterface.GraphicsWindow> subjectEventArgs)
        {
            subjectEventArgs.Subject.PreselectionHitListChanged -= WindowOnPreselectionHitListChanged;
            subjectEventArgs.Subject.ActiveToolChanging -= WindowOnActiveToolChanging;
            subjectEventArgs.Subject.SizeChanged -= WindowSizeChanged;
        }

        /// <summary>
        /// Shows cut plane handles while the pointer is over a plane datum and removes them
        /// otherwise. Nothing is done while the transform tool is active, when the active special
        /// results tool disables datum drag, or while a handle is being dragged, so the handles are
        /// not replaced during a drag.
        /// </summary>
        private static void WindowOnPreselectionHitListChanged(object sender1, PreselectionHitListEventArgs preselectionHitListEventArgs)
        {
            OblaLio.UserInterface.IInteractionWindow sender = sender1 as OblaLio.UserInterface.IInteractionWindow;
            if (sender == null)
            {
                return;
            }

            if (sender.ActiveTool is TransformTool ||
                ((sender.ActiveTool as ISpecialResultsTool)?.DisableCutPlaneDatumDrag ?? false) ||
                (MainForm.Instance.SpecialResults.CutPlaneHandle != null && MainForm.Instance.SpecialResults.CutPlaneHandle.IsDragging))
            {
                return;
            }

            Point3D? position = null;
            IDatum datum = null;
            if (preselectionHitListEventArgs.Hitlist != null)
            {
                // The first live hit that is a plane datum is used, together with its refined
                // point; later hits are ignored.
                foreach (var hit in preselectionHitListEventArgs.Hitlist)
                {
                    IEvaluation target = hit.TargetEvaluation;
                    if (target.IsAlive())
                    {
                        IDatum d = target as IDatum;
                        if (d != null && d.Type == DatumType.Plane)
                        {
                            datum = d;
                            position = hit.RefinedPoint;
                            break;
                        }
                    }
                }
            }

            SpecialResultsModule module = MainForm.Instance.SpecialResults;
            // Handles are cleared when no datum is hovered and created only when none exist. So
            // moving from one plane straight onto a second plane keeps the handles of the first.
            if (module.CutPlaneHandle != null && datum == null)
            {
                module.ClearCutPlaneHandles();
            }

            if (module.CutPlaneHandle == null && datum != null)
            {
                module.SetupCutPlaneHandles(datum, position);
            }
        }

        private static void WindowOnActiveToolChanging(object sender1, ToolChangedEventArgs toolChangedEventArgs)
        {
            // Any tool change removes the cut plane handles.
            MainForm.Instance.SpecialResults.ClearCutPlaneHandles();
        }

        /// <summary>
        /// The window must be a GraphicsWindow, because it is cast directly. A body replace action
        /// is installed only if the window has none, and the action is cleared again when the
        /// window is disposed.
        /// </summary>
        public static void SetActiveWindowCallBacks(OblaLio.UserInterface.IInteractionWindow window)
        {
            if (window == null)
            {
                return;
            }

            OblaLio.UserInterface.GraphicsWindow graphicsWindow = (OblaLio.UserInterface.GraphicsWindow)window;

            if (graphicsWindow.ReplaceCachedBodyAction == null)
            {
                graphicsWindow.ReplaceCachedBodyAction = (origBody, newBody) => SrBodyManagerHelper.ReplaceCachedBody(origBody, newBody);
            }

            window.Disposed += (sender, args) => ((OblaLio.UserInterface.GraphicsWindow)window).ReplaceCachedBodyAction = null;
        }

        /// <summary>
        /// Cached result of the environment variable check; it stays null until the first command
        /// completes.
        /// </summary>
        private static bool? trace;
        public static string SrLoadTraceEnvVar = "SrLoadTrace";

        private static void DebugCountSolutionItemsAndBcs(string commandCommitted)
        {
            // Can only enabled if  enable SrLoadTraceEnvVar environment variable is set.
            if (trace == null)
            {
                // The variable only has to exist, and its value is not read. Because the result is
                // cached, setting the variable later in the process has no effect.
                trace = Environment.GetEnvironmentVariable(SrLoadTraceEnvVar) != null;
            }

            if (!trace.Value)
            {
                return;
            }

            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            IPart rootPart = CurrentPartHelper.GetRootPart(activeWindow);
            if (rootPart == null)
            {
                return;
            }

            // When the debug count reports a problem, the last committed command name is traced
            // and the user is asked to send diagnostic files.
            if (ApolloDebugInfo.DebugCountSolutionItemsAndBcs(rootPart))
            {
                Trace.WriteLine($"Last Command Committed: {commandCommitted}");
                MessageBox.Show("Something went wrong. Please send log file, journal file and related SCDOCs.", "");
            }
        }

        #endregion
    }
}
