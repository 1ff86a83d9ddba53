/*
 * Handles the special-results commands of the module. Calculation commands find their target
 * calculation in the active window's selection, or else in the boundary conditions tree, and then
 * edit it, append a data set to it, or start a tool that edits its location. Body commands turn
 * the current selection into whole bodies. They then replace the solution's body list inside one
 * named session command, or switch cutter and cut-target attributes on and off, while the Show*
 * properties decide when each attribute command is offered. Share commands open the browser, save
 * an image or record a video. InitializeTopologyOptimizationOptions subscribes to topology
 * optimization events, wires command handlers and builds the options view model, and it undoes
 * those subscriptions when the main form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SRAPI = OblaLio.SpecialResultsFoundation;
using OblaLio.Api.V19;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Toolkit.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using System.Windows.Markup;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Unity;
using System.Windows.Interop;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using Session = OblaLio.UserInterface.Session;

namespace OblaLio
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    partial class SpecialResultsModule : BaseModule , ISpecialResultsModule
    {
        /// <summary>
        /// Fallback used by the redefine, append and edit-location handlers when the viewport
        /// selection holds no calculation. It returns null when the floating panel has no panel, or
        /// when the tree's selected node is not a CalculationNode, because the `as` cast yields
        /// null for other node types and for no selection.
        /// </summary>
        private ISpecialResultsCalculation GetSelectedCalcInTree()
        {
            BoundaryConditionsPanel bcp = MainForm.BoundaryConditionsFloatingPanel.Panel;
            if (bcp == null)
                return null;

            CalculationNode node = bcp.Tree.SelectedNode as CalculationNode;
            if (node == null)
                return null;

            return node.Subject;
        }

        /// <summary>
        /// Opens the calculator editor for one calculation. The target is resolved from the
        /// viewport selection first and from the tree second, and the handler does nothing when
        /// neither holds a calculation.
        /// </summary>
        private void SpecialResultsRedefineCalcCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.GetActiveContext<IInteractionContext>();
            if (context == null)
                return;

            // OfType skips any selected object that is not a calculation, so a mixed selection
            // still works. When several calculations are selected, FirstOrDefault means only the
            // first one is edited.
            ISpecialResultsCalculation calc = context.Selection.OfType<ISpecialResultsCalculation>().FirstOrDefault();

            if (calc == null)
                calc = GetSelectedCalcInTree();

            if (calc == null)
                return;

            SpecialResultsCalculatorHelper.EditCalculator(calc);
        }

        private void SpecialResultsRedefineCalcCommand_Update(object sender, EventArgs e)
        {
            // With no active window the handler returns before touching Enabled, so the command
            // keeps whatever state it had before.
            if (ActiveWindow == null)
                return;

            UICommand cmd = sender as UICommand;
            if (cmd == null)
                return;

            // Redefining needs a current solution and is also blocked while
            // SpecialResultsNewCalculationForm reports that it is shown, so the two forms cannot
            // both be open on a calculation.
            cmd.Enabled = (SolutionManager.CurrentSolution != null) && !SpecialResultsNewCalculationForm.IsFormShown;
        }

        private void SpecialResultsCreateCalcCommand_Update(object sender, EventArgs e)
        {
            if (ActiveWindow == null)
                return;

            UICommand cmd = sender as UICommand;
            if (cmd == null)
                return;

            // Unlike redefine, creating a calculation needs only a current solution and does not
            // check whether the form is shown.
            cmd.Enabled = SolutionManager.CurrentSolution != null;
        }

        /// <summary>
        /// Uses the same selection-then-tree lookup as redefine, and then asks the calculation's
        /// Monitor to append a data set.
        /// </summary>
        private void SpecialResultsAppendDataSet_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            IInteractionContext context = window.GetActiveContext<IInteractionContext>();
            if (context == null)
                return;

            ISpecialResultsCalculation calc = context.Selection.OfType<ISpecialResultsCalculation>().FirstOrDefault();

            if (calc == null)
                calc = GetSelectedCalcInTree();

            if (calc == null)
                return;

            calc.Monitor.Append();
        }

        private void SpecialResultsEditCalcLocationCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            IInteractionContext context = window.GetActiveContext<IInteractionContext>();
            if (context == null)
                return;

            ISpecialResultsCalculation calc = context.Selection.OfType<ISpecialResultsCalculation>().FirstOrDefault();

            if (calc == null)
                calc = GetSelectedCalcInTree();

            if (calc == null)
                return;

            // By default the new tool is inserted after the first tool on the window's tool stack.
            SetToolOperation operation = SetToolOperation.InsertAfterFirst;

            // If a location tool is already active it is replaced rather than stacked. When other
            // tools lie beneath it, it is popped first. When it is the only tool, it is not popped
            // and the new tool is pushed instead.
            if (window.ActiveTool is SpecialResultsEditCalcLocationTool)
            {
                if (window.ToolStack.Count > 1)
                    window.PopTool();
                else
                    operation = SetToolOperation.Push;
            }

            // The tool is built around the resolved calculation, so each run edits the calculation
            // that was selected when the command ran.
            SetToolCommand.Execute(window, new SpecialResultsEditCalcLocationTool(window, calc), null, operation);
        }

        private void SpecialResultsEditCalcLocationCommand_Update(object sender, EventArgs e)
        {
        }

        // Simulation Body commands
        private void specialResultsSetSimulationBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Set makes the solution's bodies exactly the current selection, so any body not
            // selected is dropped from the solution.
            ICollection<IEvaluation> selection = BodyManagerHelper.GetSelectionForAddRemoveBodies();
            if (!selection.Any())
                return;

            // The change runs through Session.Current.ExecuteCommand under the
            // SrAddSimulationBodies name, so it forms one named session command.
            Session.Current.ExecuteCommand(Resources.SrAddSimulationBodies, delegate ()
            {
                SolutionManager.CurrentSolution.SetBodies(selection);
            });
        }

        private void specialResultsSetSimulationBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsAddSimulationBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IEvaluation> selection = BodyManagerHelper.GetSelectionForAddRemoveBodies();
            if (!selection.Any())
                return;

            // Merge current selection with the simulation bodies.
            ICollection<IEvaluation> simBodies = SrBodyManagerHelper.ActiveSolutionBodies;

            // Starts from the current solution bodies and adds the selection. The HashSet keeps a
            // body that is both in the solution and selected only once. For example, solution
            // {A,B} with selection {B,C} gives {A,B,C}.
            HashSet<IEvaluation> mergedSet = new HashSet<IEvaluation>(simBodies);
            foreach (IEvaluation newEval in selection)
                mergedSet.Add(newEval);

            // Uses the same command name as Set, although here the existing bodies are kept.
            Session.Current.ExecuteCommand(Resources.SrAddSimulationBodies, delegate ()
            {
                SolutionManager.CurrentSolution.SetBodies(mergedSet);
            });
        }

        private void specialResultsAddSimulationBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsRemoveSimulationBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IEvaluation> selection = BodyManagerHelper.GetSelectionForAddRemoveBodies();
            if (!selection.Any())
                return;

            // Get simulation bodies, and remove selection.
            ICollection<IEvaluation> simBodies = SrBodyManagerHelper.ActiveSolutionBodies;

            // Keeps only the solution bodies that are not selected. For example, solution {A,B,C}
            // with selection {B,D} gives {A,C}, and D is ignored because it was never in the
            // solution.
            HashSet<IEvaluation> mergedSet = new HashSet<IEvaluation>();
            foreach (IEvaluation oldEval in simBodies)
            {
                if (!selection.Contains(oldEval))
                    mergedSet.Add(oldEval);
            }

            // The removal is passed to SetBodies as the full remaining list, not as a difference.
            Session.Current.ExecuteCommand(Resources.SrRemoveSimulationBodies, delegate ()
            {
                SolutionManager.CurrentSolution.SetBodies(mergedSet);
            });
        }

        private void specialResultsRemoveSimulationBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsSetAsFluidBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Passing false means only bodies already in the solution can be marked as fluid cut
            // targets.
            ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(false);
            if (!selectedBodyEvals.Any())
                return;

            Commands.SpecialResultsModifyCommand.Execute(delegate ()
            {
                foreach (IEvaluation selEval in selectedBodyEvals)
                {
                    // The IsCutTarget check skips bodies that are already marked, so running the
                    // command on a mixed selection changes only the unmarked ones.
                    if (!SrBodyAttributeHelper.IsCutTarget(selEval))
                        SrBodyAttributeHelper.SetCutTargetAttribute(selEval);
                }
            }, Resources.SrSetFluidBodyCommandName);

            // The body manager is refreshed only after the modify command has finished, so the
            // update sees the new attributes.
            SrBodyManagerHelper.ActiveBodyManager.Update();
        }

        private void specialResultsSetAsFluidBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsUnsetFluidBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Removes the cut-target attribute from solution bodies in the selection that carry
            // it. Unlike the set command, this handler does not call ActiveBodyManager.Update
            // afterwards.
            ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(false);
            if (!selectedBodyEvals.Any())
                return;

            Commands.SpecialResultsModifyCommand.Execute(delegate ()
            {
                foreach (IEvaluation selEval in selectedBodyEvals)
                {
                    if (SrBodyAttributeHelper.IsCutTarget(selEval))
                        SrBodyAttributeHelper.RemoveCutTargetAttribute(selEval);
                }
            }, Resources.SrUnsetFluidBodyCommandName);
        }

        private void specialResultsUnsetFluidBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsSetCutterBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Passing true means the cutter attribute can be set on selected bodies whether or not
            // they are in the solution.
            ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(true);
            if (!selectedBodyEvals.Any())
                return;

            Commands.SpecialResultsModifyCommand.Execute(delegate ()
            {
                ICollection<IEvaluation> simBodies = SrBodyManagerHelper.ActiveSolutionBodies;

                foreach (IEvaluation selEval in selectedBodyEvals)
                {
                    if (!SrBodyAttributeHelper.IsCutter(selEval))
                        SrBodyAttributeHelper.SetCutterAttribute(selEval);
                }
            }, ((UICommand)sender).Text);

            // Refreshes the body manager after the attributes are applied, as the fluid set
            // command does.
            SrBodyManagerHelper.ActiveBodyManager.Update();
            return;
        }

        private void specialResultsSetCutterBodyCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsUnsetCutterBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Mirrors the set cutter command: it works on bodies in or out of the solution,
            // removes the attribute only where IsCutter is true, and names the command from the
            // sender's Text.
            ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(true);
            if (!selectedBodyEvals.Any())
                return;

            Commands.SpecialResultsModifyCommand.Execute(delegate ()
            {
                foreach (IEvaluation selEval in selectedBodyEvals)
                {
                    if (SrBodyAttributeHelper.IsCutter(selEval))
                        SrBodyAttributeHelper.RemoveCutterAttribute(selEval);
                }
            }, ((UICommand)sender).Text);

            return;
        }

        private void specialResultsUnsetCutterBodyCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the root context's selection to whole bodies. Nominal bodies and meshes count as
        /// themselves, faces map to their parent nominal body, and mesh points map to their parent
        /// mesh. Any nominal body with an IEnclosureBodyAspect child is left out, whether it is
        /// selected directly or through one of its faces. When the flag is false, only bodies in
        /// ActiveSolutionBodies are kept. The list is not deduplicated, so two faces of one body
        /// add that body twice.
        /// </summary>
        ICollection<IEvaluation> SelectedEvalsForBodyAttributes(bool includeBodiesNotInSolution)
        {
            List<IEvaluation> evals = new List<IEvaluation>();

            ICollection<IEvaluation> simBodies = SrBodyManagerHelper.ActiveSolutionBodies;

            // Reads RootContext.Selection, whereas the calculation commands read the active
            // context's selection.
            foreach (IEvaluation eval in ((IInteractionWindow)InteractionWindow.ActiveWindow).RootContext.Selection)
            {
                if (eval is INominalBody)
                {
                    if (eval.GetChildren<IEnclosureBodyAspect>().Any())
                        continue;

                    if (includeBodiesNotInSolution || simBodies.Contains(eval))
                        evals.Add(eval);
                }
                else if (eval is IMesh)
                {
                    if (includeBodiesNotInSolution || simBodies.Contains(eval))
                        evals.Add(eval);
                }
                else if (eval is INominalFace)
                {
                    // Walks up from the face to its owning nominal body; a face with no such
                    // parent contributes nothing.
                    INominalBody parentEval = eval.GetParentOrSelf<INominalBody>();
                    if (parentEval != null && !parentEval.GetChildren<IEnclosureBodyAspect>().Any())
                    {
                        if (includeBodiesNotInSolution || simBodies.Contains(parentEval))
                            evals.Add(parentEval);
                    }
                }
                else if (eval is IMeshPoint)
                {
                    // A mesh point contributes its owning mesh, and only when that mesh is in the
                    // solution or the flag is true.
                    IMesh parentMesh = eval.GetParentOrSelf<IMesh>();
                    if (parentMesh != null)
                    {
                        if (includeBodiesNotInSolution || simBodies.Contains(parentMesh))
                            evals.Add(parentMesh);
                    }
                }
            }

            return evals;
        }

        /// <summary>
        /// The set cutter command is offered only with beta options on, outside a fluid solution,
        /// and when at least one selected body is not yet a cutter.
        /// </summary>
        public bool ShowSetCutterBodyAttrCommand
        {
            get
            {
                if (!UserSettings.Default.BetaOptions)
                    return false;

                // Alow cutter attribute to be set for an object that is either in the solution
                // or not in the solution.

                ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(true);
                if (!selectedBodyEvals.Any())
                    return false;

                // All is checked only after the empty case has already returned. For example,
                // selection {A cutter, B not} keeps the command shown, while two cutters hide it.
                if (selectedBodyEvals.All(s => SrBodyAttributeHelper.IsCutter(s)))
                    return false;

                return !SolutionManager.IsFluidSolution() && selectedBodyEvals.Any();
            }
        }

        /// <summary>
        /// The unset cutter command is offered when at least one selected body is a cutter. A mixed
        /// selection therefore shows both the set and unset commands.
        /// </summary>
        public bool ShowUnsetCutterBodyAttrCommand
        {
            get
            {
                if (!UserSettings.Default.BetaOptions)
                    return false;

                // Alow cutter attribute to be set for an object that is either in the solution
                // or not in the solution.

                ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(true);
                if (!selectedBodyEvals.Any())
                    return false;

                 if (selectedBodyEvals.All(s => !SrBodyAttributeHelper.IsCutter(s)))
                    return false;

                return !SolutionManager.IsFluidSolution() && selectedBodyEvals.Any();
            }
        }

        /// <summary>
        /// The cut-target pair needs a fluid solution, has no beta-options gate, and looks only at
        /// bodies already in the solution. This matches the false flag used by the set and unset
        /// fluid body handlers.
        /// </summary>
        public bool ShowSetCutTargetBodyAttrCommand
        {
            get
            {
                ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(false);
                if (!selectedBodyEvals.Any())
                    return false;

                if (selectedBodyEvals.All(s => SrBodyAttributeHelper.IsCutTarget(s)))
                    return false;

                return SolutionManager.IsFluidSolution() && selectedBodyEvals.Any();
            }
        }

        /// <summary>
        /// Shown when at least one selected solution body is a cut target, so it is hidden when
        /// none of them are marked.
        /// </summary>
        public bool ShowUnsetCutTargetBodyAttrCommand
        {
            get
            {
                ICollection<IEvaluation> selectedBodyEvals = SelectedEvalsForBodyAttributes(false);
                if (!selectedBodyEvals.Any())
                    return false;

                if (selectedBodyEvals.All(s => !SrBodyAttributeHelper.IsCutTarget(s)))
                    return false;

                return SolutionManager.IsFluidSolution() && selectedBodyEvals.Any();
            }
        }

        // These two commands work together to allow Selection Filter > Enclosure
        private void allowEnclosureSelection_Execute(object sender, UICommandEventArgs e)
        {
            // Together with the update handler below, this backs a toggle. Execute flips the
            // window's enclosure-selection flag, and Update shows the current flag as the
            // command's checked state.
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            window.AllowSpecialResultsEnclosureSelection = !window.AllowSpecialResultsEnclosureSelection;
        }

        private void allowEnclosureSelection_Update(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            UICommand cmd = sender as UICommand;
            if (cmd == null)
                return;

            cmd.Checked = window.AllowSpecialResultsEnclosureSelection;
        }

        private void srUpdateInternalVolumeInContext_Execute(object sender, UICommandEventArgs e)
        {
            // Acts only on the first active body, and only when that body is a nominal volume
            // body. The body is fully rebuilt through a RegenerateVolumeBodyCommand run in the
            // session.
            INominalVolumeBody volumeBody = SrBodyManagerHelper.FirstActiveBody as INominalVolumeBody;
            if (volumeBody == null)
                return;

            Session.Current.ExecuteCommand(new RegenerateVolumeBodyCommand(ActiveWindow, volumeBody, RegenerateVolumeBodyCommand.RegenerationType.Rebuild));
        }

        private void srShareForumCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Each share-to-forum command opens the system browser at DiscoveryForumBaseUrl or at
            // a path appended to it.
            MainFormHelper.StartBrowser(DiscoveryForumBaseUrl);
        }

        private void srShareTutorialsCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainFormHelper.StartBrowser(DiscoveryForumBaseUrl + "/t/h4g448");
        }

        private void srShareAskCommand_Execute(object sender, UICommandEventArgs e)
        {
            string quesCategoryUrl = DiscoveryForumBaseUrl + "category/questions";
            MainFormHelper.StartBrowser(quesCategoryUrl);
        }

        private void srShareSaveImageCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;
            // Saving an image is passed on to CommandContainer.OnSaveAs with the same sender and
            // arguments, once an active window exists.
            CommandContainer.OnSaveAs(sender, e);
        }

        /// <summary>
        /// Exposes the options view model that InitializeTopologyOptimizationOptions assigns.
        /// </summary>
        public OptionContainerViewModel TopologyOptimizationOptions
        {
            get { return topologyOptimizationOptions; }
        }

        private void srShareRecordVideoCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            // The suggested video path puts the active document's name in the user's Personal
            // (Documents) folder.
            string docName = DocManager.Instance.GetDocumentName(window.Document);
            string docPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), docName);

            // The form is shown over MainForm with the built path and false as its last argument.
            RecordVideoForm.ShowForm(MainForm, docPath, false);
        }

        private void srShareSaveImageCommand_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = InteractionWindow.ActiveWindow != null;
        }

        private void srShareUploadResultsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Opens the gallery category under DiscoveryForumBaseUrl.
            string myuri = DiscoveryForumBaseUrl + "category/gallery";
            MainFormHelper.StartBrowser(myuri);
        }

        private void srShareFeedbackCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Opens the ideas category under DiscoveryForumBaseUrl.
            string myuri = DiscoveryForumBaseUrl + "category/ideas";
            MainFormHelper.StartBrowser(myuri);
        }

        private void srForceRhUpdateCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Calls ForceUpdate on the body manager, where the attribute commands call Update.
            SrBodyManagerHelper.ActiveBodyManager.ForceUpdate();
        }

        #region Topology Optimization Options

        /// <summary>
        /// Needs MainForm and CommandContainer to be available. Each subscription added here has a
        /// matching removal in the MainForm.Disposed handler below, so an event added here must
        /// also be removed there.
        /// </summary>
        internal void InitializeTopologyOptimizationOptions()
        {
            SRAPI.TopologyOptimization.ApolloTopologyOptimizationInstance.EnabledChanged += ApolloTopologyOptimizationInstance_EnabledChanged;
            SRAPI.TopologyOptimization.ApolloTopologyOptimizationInstance.EnabledChanging += ApolloTopologyOptimizationInstance_EnabledChanging;
            SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.ActiveTopologyOptimizationChanged += ActiveTopologyOptimizationChanged;
            SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.SettingsChanged += TopoOptSettingsChanged;
            SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.BcInflationSizeChanged += BcInflationSizeChanged;
            SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.SolutionsChanged += TopologyOptimizationSessionManager_SolutionsChanged;
            SrChangeTracker.Instance.TrackerUpdated += TrackerUpdated;

            // Each topology optimization command gets only an execute handler, with null for its
            // update handler.
            UICommandHelper.SetCommandHandlers(CommandContainer.srTopoOptExportObjCommand, new UICommandEventHandler(this.srTopoOptExportObjCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srTopoOptCovertToFacetsCommand, new UICommandEventHandler(this.srTopoOptCovertToFacetsCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.topoOptConvertWithSmoothingCommand, new UICommandEventHandler(this.topoOptConvertWithSmoothingCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.convertTopoOptMeshToCADCommand, new UICommandEventHandler(this.convertTopoOptMeshToCADCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.topoOptBackToCadCommand, new UICommandEventHandler(this.topoOptBackToCadCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.createSrTopoOptValidationSolutionCommand, new UICommandEventHandler(this.createSrTopoOptValidationSolutionCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.removeSrTopoOptCommand, new UICommandEventHandler(this.removeSrTopoOptCommand_Execute), null, true);

            // The iterations input accepts only non-negative whole numbers, which makes the uint
            // cast in its ValueChanged handler valid.
            topoOptIterationsInput = new MelmedexOptionNumericTextBoxViewModel("TopoOptIterationsInput", new AlwaysActive(), Resources.SrTopoOptIterationsInputLabel, UserInterface.OptionValueType.NonNegativeUint, false, false);
            // Editing the input pushes the value straight into MaxNumberOfIterations through
            // topoOptNumStepsInput_ValueChanged.
            topoOptIterationsInput.ValueChanged += topoOptNumStepsInput_ValueChanged;

            // The layout is a horizontal container holding one row. That row holds a centered
            // horizontal container with the convert-to-facets button and the smoothing checkbox.
            topologyOptimizationOptions = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal,
                Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                {
                    new OptionRowContainerViewModel
                    {
                      Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                        {
                          new OptionContainerViewModel
                          {
                            Orientation = OptionLayoutOrientation.Horizontal,
                            HorizontalAlignment = OptionHorizontalAlignment.Center,
                            VerticalAlignment = OptionVerticalAlignment.Center,
                            Options = new ObservableCollection<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel>
                            {
                              new MelmedexOptionButtonViewModel("SrTopoOptCovertToFacets", true, true, false),
                              new MelmedexOptionCheckBoxViewModel("TopoOptConvertWithSmoothing", false),
                            }
                          },
                        }
                    }
                }
            };
            // Removes the event subscriptions when the main form is disposed, so the singleton
            // session manager, change tracker and optimization instance stop calling into this
            // module.
            MainForm.Disposed += delegate (object sender, EventArgs args)
            {
                topoOptIterationsInput.ValueChanged -= topoOptNumStepsInput_ValueChanged;
                SrChangeTracker.Instance.TrackerUpdated -= TrackerUpdated;
                SRAPI.TopologyOptimization.ApolloTopologyOptimizationInstance.EnabledChanged -= ApolloTopologyOptimizationInstance_EnabledChanged;
                SRAPI.TopologyOptimization.ApolloTopologyOptimizationInstance.EnabledChanging -= ApolloTopologyOptimizationInstance_EnabledChanging;
                SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.ActiveTopologyOptimizationChanged -= ActiveTopologyOptimizationChanged;
                SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.SettingsChanged -= TopoOptSettingsChanged;
                SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.BcInflationSizeChanged -= BcInflationSizeChanged;
                SRAPI.TopologyOptimization.TopologyOptimizationSessionManager.Instance.SolutionsChanged -= TopologyOptimizationSessionManager_SolutionsChanged;
            };
        }

        private void topoOptNumStepsInput_ValueChanged(object sender, EventArgs e)
        {
            // Converts the input's Value to uint and applies it. Because the input type is
            // NonNegativeUint, negative values are not expected here.
            SetTopoOptMaxIterations((uint)topoOptIterationsInput.Value);
        }

        internal void SetTopoOptMaxIterations(uint value)
        {
            // The maximum is written to a static property of ApolloTopologyOptimizationInstance,
            // so it applies wherever that instance's setting is read.
            SRAPI.TopologyOptimization.ApolloTopologyOptimizationInstance.MaxNumberOfIterations = value;
        }
        #endregion
    }
}
