/*
 * Handles the special-results module's UI commands. They switch the current solution between
 * compatible physics types and toggle rendering options. They build the boundary-condition tool
 * flyout, include or exclude bodies from topology optimization, control the legend, and create or
 * clear particle, streamline and LIC visualization tools. The flyout is built by
 * GenerateSrSetupToolsGroupCommands, which calls GetSrToolFlyoutCommandViewModels; that method
 * filters the cached boundary-condition view models from GetBcCommandVms by the per-physics type
 * lists from GetCreatableTypeGrouping. The group commands replace srToolsFlyoutGroup.Group with
 * one physics' commands plus a cached Back command, and Back rebuilds the top-level list. The
 * topology commands read either the viewport selection or the boundary-conditions tree selection
 * through the helpers here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Media;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using OblaLio.UserInterface;
using OblaLio.Tools;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modules.SpecialResults;

using ViewModels = RalvoLio.ViewModels;
using UICommands = OblaLio.UICommands;
using SessionCore = OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    ///////////////////////////////////////////////////////////////////////////
    ///
    /// SpecialResults Module
    ///
    ///////////////////////////////////////////////////////////////////////////
    internal partial class SpecialResultsModule : BaseModule, UserInterface.ISpecialResultsModule
    {
        #region Command handlers
        /// <summary>
        /// Needs an active window and a current solution, and returns without effect when the
        /// current solution type belongs to no multiphysics family. Otherwise it offers the
        /// family's single-physics types in a popup at the cursor. It applies the picked type, then
        /// refreshes the boundary-conditions tree.
        /// </summary>
        private void changePhysicsTypeCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var activeWindow = UserInterface.InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;
            var solution = SolutionManager.CurrentSolution;
            if (solution == null)
                return;

            // Figure out which options the user has.
            ApolloAdapter.MultiPhysics currentMultiPhysics;
            SrSolutionType baseSolutionType;
            // A null result means the solution type has no multiphysics family, so there is
            // nothing to switch between and no popup is shown.
            currentMultiPhysics = MultiPhysicsHelper.GetMultiPhysics(solution.SolutionType, out baseSolutionType);
            if (currentMultiPhysics == null)
                return;

            var compatibleSolutionTypes = MultiPhysicsHelper.GetSolutionTypes(currentMultiPhysics);
            // Maps each display hint to its solution type; the popup shows these keys, and the
            // picked key is turned back into a type through the same map. Only types the family
            // supports are added, so a thermal-structural family would offer two entries.
            var hintToSolutionTypes = new Dictionary<string, SrSolutionType>();
            if (compatibleSolutionTypes.Contains(SrSolutionType.ThermalSolutionType))
                hintToSolutionTypes.Add(OblaLio.Properties.Resources.SrNewSolutionFormHintThermal,
                    SrSolutionType.ThermalSolutionType);
            if (compatibleSolutionTypes.Contains(SrSolutionType.StructuralSolutionType))
                hintToSolutionTypes.Add(OblaLio.Properties.Resources.SrNewSolutionFormHintStructural,
                    SrSolutionType.StructuralSolutionType);
            if (compatibleSolutionTypes.Contains(SrSolutionType.ElectricSolutionType))
                hintToSolutionTypes.Add(OblaLio.Properties.Resources.SrNewSolutionFormHintElectricalConduction,
                    SrSolutionType.ElectricSolutionType);

            // Throw a popup with the options.
            var form = new ObjectHyperlinkForm(hintToSolutionTypes.Keys.First(),
                Cursor.Position, hintToSolutionTypes.Keys.Cast<object>());
            // Any result other than a user pick, such as closing the popup, leaves the solution
            // unchanged.
            if (form.ShowDialog(MainForm.Instance) != PowerSelectionFormResult.User)
                return;
            var item = form.SelectedItem as string;

            // Change the physics type based on the user's choice.
            SrSolutionType newSolutionType;
            // The selected item is one of the hint strings; an item not found in the map aborts
            // the change.
            if (!hintToSolutionTypes.TryGetValue(item, out newSolutionType))
                return;

            // Visualization tools are turned off before the change command runs, and the tree is
            // updated afterwards so it reflects the new physics type.
            TurnOffAllVisTools();
            SpecialResultsChangeSolutionTypeCommand.Execute(activeWindow, solution, newSolutionType);

            MainForm.Instance.BoundaryConditionsFloatingPanel.UpdateTree();
        }

        internal void useOriginalFacetsForRenderingCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Toggles by reading the singleton flag and passing its negation.
            UseOriginalFacetsForRendering(!SpecialResultsFoundation.SrResult.Instance.UseOriginalFacetsForRendering);
        }

        internal void useOriginalFacetsForRenderingCommand_Update(object sender, EventArgs e)
        {
            UICommands.UICommand cmd = (UICommands.UICommand)sender;
            // Keeps the menu check mark in step with the singleton flag on every update.
            cmd.Checked = SpecialResultsFoundation.SrResult.Instance.UseOriginalFacetsForRendering;
        }

        /// <summary>
        /// Keeps the two rendering sources mutually exclusive: turning original facets on turns
        /// level-set normals off, and the reverse.
        /// </summary>
        private void UseOriginalFacetsForRendering(bool on)
        {
            SpecialResultsFoundation.SrResult.Instance.UseOriginalFacetsForRendering = on;
            SpecialResultsFoundation.SrResult.Instance.UseLevelSetNormalsForRendering = !on;
        }

        private void SetHybridRenderer(bool on)
        {
            var prox = ActiveResultProxy;
            if (prox == null)
                return;

            // True selects the hybrid ray caster and false the CPU one; without an active result
            // proxy nothing changes.
            prox.RayCasterMode = (on) ? VisualizationTool.RayCasterMode.Hybrid :
                                        VisualizationTool.RayCasterMode.CPU;
        }

        private void srToolsGroupBackCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Rebuilds the top-level setup list from the current solution, so it reflects any
            // solution type change made while a sub-group was shown.
            srToolsFlyoutGroup.Group = GenerateSrSetupToolsGroupCommands();
        }

        private void srElectricalConditionsGroupCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Replaces the flyout with the electric boundary-condition commands and appends Back,
            // so the user can return to the top-level list.
            var cmds = GetSrToolFlyoutCommandViewModels(SrSolutionType.ElectricSolutionType).ToList();
            cmds.Add(BackCommandVm);
            srToolsFlyoutGroup.Group = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(cmds);
        }

        /// <summary>
        /// Hides and disables the command when there is no current solution. It does the same when
        /// IsLoadCase reports the solution as a load case of its parent, and shows it otherwise.
        /// </summary>
        private void srElectricalConditionsGroupCommand_Update(object sender, EventArgs e)
        {
            UICommands.UICommand cmd = (UICommands.UICommand)sender;
            var solution = SolutionManager.CurrentSolution;
            if (solution == null)
            {
                cmd.Enabled = cmd.Visible = false;
                return;
            }

            ISpecialResultsLoadCase loadCase;
            cmd.Enabled = cmd.Visible = !(SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out loadCase));
        }

        private void srThermalConditionsGroupCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Same swap as the electric group, using the thermal commands.
            var cmds = GetSrToolFlyoutCommandViewModels(SrSolutionType.ThermalSolutionType).ToList();
            cmds.Add(BackCommandVm);
            srToolsFlyoutGroup.Group = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(cmds);
        }

        /// <summary>
        /// Same visibility rule as the electric group: hidden with no solution or when the solution
        /// is a load case.
        /// </summary>
        private void srThermalConditionsGroupCommand_Update(object sender, EventArgs e)
        {
            UICommands.UICommand cmd = (UICommands.UICommand)sender;
            var solution = SolutionManager.CurrentSolution;
            if (solution == null)
            {
                cmd.Enabled = cmd.Visible = false;
                return;
            }

            ISpecialResultsLoadCase loadCase;
            cmd.Enabled = cmd.Visible = !(SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out loadCase));
        }

        private void srStructuralConditionsGroupCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Same swap as the other groups, using the structural commands.
            var cmds = GetSrToolFlyoutCommandViewModels(SrSolutionType.StructuralSolutionType).ToList();
            cmds.Add(BackCommandVm);
            srToolsFlyoutGroup.Group = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(cmds);
        }
        #endregion

        /// <summary>
        /// Created on first use and cached, so every sub-group swap appends the same Back view
        /// model.
        /// </summary>
        private RalvoLio.ViewModels.ICommandViewModel BackCommandVm
        {
            get
            {
                if (backCommandVm == null)
                {
                    backCommandVm = ViewModels.CommandViewModel.Create(CommandContainer.srToolsGroupBackCommand, false);
                }
                return backCommandVm;
            }
        }

        /// <summary>
        /// Rebuilds the map on each call and also stores it in creatableTypeGrouping. Every
        /// SrSolutionType value gets its list of allowable boundary-condition types, so callers
        /// always see the current result of GetAllowableBcTypes.
        /// </summary>
        internal IDictionary<SrSolutionType, ICollection<BoundaryConditionType>> GetCreatableTypeGrouping()
        {
            creatableTypeGrouping = new Dictionary<SrSolutionType, ICollection<BoundaryConditionType>>();
            foreach (SrSolutionType type in Enum.GetValues(typeof(SrSolutionType)))
            {
                creatableTypeGrouping.Add(type, GetAllowableBcTypes(type).ToList());
            }
            return creatableTypeGrouping;
        }

        /// <summary>
        /// Builds the boundary-condition view models once and caches them in bcCommandVms. Every
        /// flyout list is filtered from these same instances, so one view model can appear in
        /// several physics lists.
        /// </summary>
        private ICollection<RalvoLio.ViewModels.ICommandViewModel> GetBcCommandVms()
        {
                if (bcCommandVms == null)
                {
                    bcCommandVms = new List<RalvoLio.ViewModels.ICommandViewModel>();
                    // A set, so a command listed twice produces only one view model.
                    var uiCommands = new HashSet<BoundaryConditionUICommand>
                    {
                        CommandContainer.specialResultsSetBcElectricPotentialCommand,
                        CommandContainer.specialResultsSetBcElectricCurrentCommand,
                        CommandContainer.specialResultsSetBcCurrentDensityCommand,

                        CommandContainer.specialResultsSetBcInletCommand,
                        CommandContainer.specialResultsSetBcSwirlInletCommand,
                        CommandContainer.specialResultsSetBcMassFlowCommand,
                        CommandContainer.specialResultsSetBcTotalPressureCommand,

                        CommandContainer.specialResultsSetBcForceCommand,
                        CommandContainer.specialResultsSetBcRemoteForceCommand,
                        CommandContainer.specialResultsSetBcMomentCommand,
                        CommandContainer.specialResultsSetBcPressureCommand,
                        CommandContainer.specialResultsSetBcMassCommand,
                        CommandContainer.specialResultsSetBcSupportRootCommand,
                        CommandContainer.specialResultsSetBcDisplacementCommand,
                        CommandContainer.specialResultsSetBcRotationalVelocityCommand,
                        CommandContainer.specialResultsSetBcRotatingWallCommand,
                        CommandContainer.specialResultsSetBcSymmetryCommand,

                        CommandContainer.specialResultsSetBcInitialTemperatureCommand,
                        CommandContainer.specialResultsSetBcTemperatureCommand,
                        CommandContainer.specialResultsSetBcHeatFlowCommand,
                        CommandContainer.specialResultsSetBcHeatFluxCommand,
                        CommandContainer.specialResultsSetBcInsulatedFaceCommand,
                        CommandContainer.specialResultsSetBcFullConvectionCommand,
                        CommandContainer.specialResultsFullConvectionRadiationCommand,

                        CommandContainer.specialResultsSetGravityCommand
                    };

                    foreach (var uiCommand in uiCommands)
                    {
                        var vm = ViewModels.CommandViewModel.Create(uiCommand, false);
                        // The tag carries the boundary-condition type;
                        // GetSrToolFlyoutCommandViewModels casts it back to filter by physics, so
                        // every cached view model must have it set.
                        vm.Tag = uiCommand.BoundaryConditionType;
                        vm.OnPreview += toolGroupCommand_OnPreview;
                        bcCommandVms.Add(vm);
                    }
                }
                return bcCommandVms;
        }

        /// <summary>
        /// With no current solution only the enclosure and volume commands are offered. Otherwise a
        /// multiphysics type is reduced to its base type first. If the base type has allowable
        /// couplings, its own commands come first, followed by one group command per other coupled
        /// physics. NonLinearThermal gets its own commands plus the thermal group, and any other
        /// type gets just its own commands.
        /// </summary>
        internal ObservableCollection<RalvoLio.ViewModels.ICommandViewModel> GenerateSrSetupToolsGroupCommands()
        {
            if (SolutionManager.CurrentSolution == null)
                return new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(
                    new List<UICommands.UICommand> {
                        CommandContainer.specialResultsEnclosureCommand,
                        CommandContainer.specialResultsVolumeCommand }
                    .Select(c => ViewModels.CommandViewModel.Create(c, false)));

            var solutionType = SolutionManager.CurrentSolution.SolutionType;
            SrSolutionType baseSolutionType;
            // This function takes in multi physics case (e.g thermal structural) as
            // input and return its single physic base soltuion type (e.g thermal).
            var multiPhysics = MultiPhysicsHelper.GetMultiPhysics(solutionType, out baseSolutionType);
            // For example, a thermal-structural multiphysics solution is treated from here on as
            // its thermal base type.
            if (multiPhysics != null)
                solutionType = baseSolutionType;

            // In the multiphysics case, the coupling here can be multiple so need get and show correct commands
            var allowCouplingCommand = MultiPhysicsHelper.GetAllowableCoupling(solutionType);
            // If thermal's coupling list held thermal and structural, the result would be the
            // thermal commands followed by a single structural group button.
            if (allowCouplingCommand != null)
            {
                var srToolFlyoutGroup = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(GetSrToolFlyoutCommandViewModels(solutionType));
                foreach (var solveType in allowCouplingCommand)
                {
                    // The solution's own physics is skipped because its commands are already
                    // listed, and a group button for it would duplicate them.
                    if (solveType == solutionType)
                    {
                        continue;
                    }
                    if (solveType == SrSolutionType.ThermalSolutionType)
                    {
                        srToolFlyoutGroup.Add(ViewModels.CommandViewModel.Create(CommandContainer.srThermalConditionsGroupCommand, false));
                    }
                    if (solveType == SrSolutionType.StructuralSolutionType)
                    {
                        srToolFlyoutGroup.Add(ViewModels.CommandViewModel.Create(CommandContainer.srStructuralConditionsGroupCommand, false));
                    }
                    if (solveType == SrSolutionType.ElectricSolutionType)
                    {
                        srToolFlyoutGroup.Add(ViewModels.CommandViewModel.Create(CommandContainer.srElectricalConditionsGroupCommand, false));
                    }

                }
                return srToolFlyoutGroup;
            }
            else 
                if (solutionType == SrSolutionType.NonLinearThermal)
            {
                // The initializer appends the thermal group button after the NonLinearThermal
                // list, giving access to the plain thermal conditions that list leaves out.
                var srToolFlyoutGroup = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(GetSrToolFlyoutCommandViewModels(SrSolutionType.NonLinearThermal)) { ViewModels.CommandViewModel.Create(CommandContainer.srThermalConditionsGroupCommand, false) };
                return srToolFlyoutGroup;
            }
            else
            {
                return GetSrToolFlyoutCommandViewModels(solutionType);
            }
        }

        /// <summary>
        /// Reduces a multiphysics type to its base type, then picks the matching cached view models
        /// by tag. Each result is stored in a per-physics field and returned; a fresh collection is
        /// built on every call.
        /// </summary>
        private ObservableCollection<RalvoLio.ViewModels.ICommandViewModel> GetSrToolFlyoutCommandViewModels(SrSolutionType solutionType)
        {
            ICollection<BoundaryConditionType> creatableTypes;
            SrSolutionType baseSolutionType;
            if (MultiPhysicsHelper.GetMultiPhysics(solutionType, out baseSolutionType) != null)
                solutionType = baseSolutionType;

            switch (solutionType)
            {
                // Additive optimization falls through and uses the structural list of creatable
                // types.
                case SrSolutionType.AdditiveOptimization:
                case SrSolutionType.StructuralSolutionType:
                    creatableTypes = GetCreatableTypeGrouping()[SrSolutionType.StructuralSolutionType];
                    structuralCommandVms = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(GetBcCommandVms().Where(
                        b => creatableTypes.Contains((BoundaryConditionType)b.Tag)));
                    return structuralCommandVms;


                case SrSolutionType.ThermalSolutionType:
                    creatableTypes = GetCreatableTypeGrouping()[SrSolutionType.ThermalSolutionType];
                    thermalCommandVms = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(GetBcCommandVms().Where(
                        b => creatableTypes.Contains((BoundaryConditionType)b.Tag)));
                    // The body-temperature command is appended after the filtered entries. If no
                    // cached command carries that tag, FirstOrDefault yields null and nothing is
                    // added.
                    var bodytemp = GetBcCommandVms().FirstOrDefault(c => (BoundaryConditionType)c.Tag == BoundaryConditionType.BodyTemperature);
                    if (bodytemp != null)
                        thermalCommandVms.Add(bodytemp);
                    return thermalCommandVms;

                // Starts from the enclosure and volume commands, then adds only types creatable
                // for NonLinearThermal that are not also creatable for plain thermal, leaving body
                // temperature out. A type in both lists is skipped, since it is reached through
                // the thermal group button; a type only in the NonLinearThermal list is kept.
                case SrSolutionType.NonLinearThermal:
                    creatableTypes = GetCreatableTypeGrouping()[SrSolutionType.NonLinearThermal];
                    var creatableTypes2 = GetCreatableTypeGrouping()[SrSolutionType.ThermalSolutionType];
                    fluidCommandVms = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(
                        new List<UICommands.UICommand> {
                    CommandContainer.specialResultsEnclosureCommand,
                    CommandContainer.specialResultsVolumeCommand }.Select(c => ViewModels.CommandViewModel.Create(c, false)));
                    foreach (var bcItem in GetBcCommandVms())
                    {
                        var bcType = (BoundaryConditionType)bcItem.Tag;
                        if (creatableTypes.Contains(bcType) && !creatableTypes2.Contains(bcType) && bcType != BoundaryConditionType.BodyTemperature)
                            fluidCommandVms.Add(bcItem);
                    }
                    return fluidCommandVms;

                case SrSolutionType.ElectricSolutionType:
                    creatableTypes = GetCreatableTypeGrouping()[solutionType];
                    electricalCommandVms = new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>(GetBcCommandVms().Where(
                        b => creatableTypes.Contains((BoundaryConditionType)b.Tag)));
                    return electricalCommandVms;

                // Any other solution type yields an empty list, so the flyout shows no commands.
                default:
                    return new ObservableCollection<RalvoLio.ViewModels.ICommandViewModel>();
            }
        }

        private void toolGroupCommand_OnPreview(RalvoLio.ViewModels.ICommandViewModel sender, RalvoLio.ViewModels.PreviewAction action)
        {
        }

        /// <summary>
        /// Collects the subjects of the selected boundary-conditions tree nodes of the five
        /// recognised node kinds, and ignores other nodes. The set drops duplicates, and the result
        /// is empty when the panel is not a BoundaryConditionsPanel.
        /// </summary>
        internal ICollection<IEvaluation> GetSelectedEvalsInTree()
        {
            var selectedEvals = new HashSet<IEvaluation>();
            var bcPanel = this.MainForm.BoundaryConditionsFloatingPanel.Panel as BoundaryConditionsPanel;
            if (bcPanel != null)
            {
                foreach (var item in bcPanel.Tree.SelectedNodes)
                {
                    var node = item as BoundaryConditionNode;
                    if (node != null)
                        selectedEvals.Add(node.Subject);

                    var calcNode = item as CalculationNode;
                    if (calcNode != null)
                        selectedEvals.Add(calcNode.Subject);

                    var solnNode = item as SpecialResultsSolutionNode;
                    if (solnNode != null)
                        selectedEvals.Add(solnNode.Solution);

                    var bodyNode = item as SrBodyNode;
                    if (bodyNode != null)
                        selectedEvals.Add(bodyNode.Subject);

                    var excludedNode = item as TopologyOptimizationExcludedBodiesNode;
                    if (excludedNode != null)
                        selectedEvals.Add(excludedNode.Subject);
                }
            }

            return selectedEvals;
        }

        /// <summary>
        /// Returns true only when at least one SrBodyNode is selected. The body set holds the
        /// subjects of all selected body nodes, but the topology data comes only from the first
        /// body node's TopologyOptimizationRootNode ancestor. Both outputs are null when nothing
        /// qualifies.
        /// </summary>
        internal bool TryGetTopoOptSettingsFromBodyNode(out ITopologyOptimizationData topoOptData,
            out ICollection<IEvaluation> bodies)
        {
            bodies = null;
            topoOptData = null;
            var bcPanel = this.MainForm.BoundaryConditionsFloatingPanel.Panel as BoundaryConditionsPanel;
            if (bcPanel != null)
            {
                foreach (var item in bcPanel.Tree.SelectedNodes)
                {
                    var node = item as SrBodyNode;
                    if (node != null)
                    {
                        if (bodies == null)
                            bodies = new HashSet<IEvaluation>();
                        bodies.Add(node.Subject);

                        if (topoOptData == null)
                        {
                            TopologyOptimizationRootNode topoOptRootNode = null;
                            var curNode = node as DevComponents.AdvTree.Node;
                            // Climbs parent links until a TopologyOptimizationRootNode is reached;
                            // this relies on each SrBodyNode sitting below such a root.
                            while (topoOptRootNode == null)
                            {
                                var possibleTopoOptRootNode = curNode as TopologyOptimizationRootNode;
                                if (possibleTopoOptRootNode == null)
                                    curNode = curNode.Parent;
                                else
                                    topoOptRootNode = possibleTopoOptRootNode;
                            }
                            topoOptData = topoOptRootNode.Subject;
                        }
                    }
                }
            }

            return (topoOptData != null) && (bodies != null);
        }

        /// <summary>
        /// Needs an active window, an active topology session for it and a root context. It uses
        /// the viewport selection rather than the tree.
        /// </summary>
        public void topoOptExcludeBodiesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var uiCommand = sender as UICommands.UICommand;
            if (uiCommand == null)
                return;

            var activeWindow = UserInterface.InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            var topoOptData = TopologyOptimizationSessionManager.Instance.GetActive(activeWindow);
            if (topoOptData == null)
                return;

            var rootContext = activeWindow.RootContext;
            if (rootContext == null)
                return;

            ICollection<IEvaluation> bodies = new HashSet<IEvaluation>();
            foreach (var curEval in rootContext.Selection)
            {
                // Bodies and meshes are taken as they are, while faces and mesh points map to
                // their parent. Two faces of one body thus add that body once, because the
                // collection is a set.
                if (curEval is INominalBody || curEval is IMesh)
                    bodies.Add(curEval);
                else if (curEval is INominalFace || curEval is IMeshPoint)
                    bodies.Add(curEval.Parent);
            }

            // With nothing usable selected the session manager is not called.
            if (!bodies.Any())
                return;

            TopologyOptimizationSessionManager.Instance.ExcludeBodies(topoOptData, bodies);
        }

        public void topoOptExcludeBodiesCommand_Update(object sender, EventArgs e)
        {
            var uiCommand = sender as UICommands.UICommand;
            if (uiCommand == null)
                return;

            var activeWindow = UserInterface.InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            var rootContext = activeWindow.RootContext;
            if (rootContext == null)
                return;
            // Enabled when the selection holds any of the four accepted kinds. Unlike Execute it
            // does not check for an active session, so the command can be enabled while Execute
            // still returns early.
            uiCommand.Enabled = rootContext.Selection.Where(eval =>
                eval is INominalBody || eval is IMesh || eval is INominalFace || eval is IMeshPoint).Any();
        }

        /// <summary>
        /// Takes its bodies and topology data from the tree selection, and acts only when that data
        /// is the active session.
        /// </summary>
        private void topoOptIncludeBodiesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            ITopologyOptimizationData topoOptData;
            ICollection<IEvaluation> bodies;
            if (!TryGetTopoOptSettingsFromBodyNode(out topoOptData, out bodies))
                return;

            if (!topoOptData.IsActive)
                return;

            TopologyOptimizationSessionManager.Instance.IncludeBodies(topoOptData, bodies);
        }

        private void topoOptIncludeAllBodiesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // The tree selection is a set, so the first topology data found depends on its
            // enumeration order. The include-all runs only when that data is active.
            var firstTopoOptData = GetSelectedEvalsInTree().OfType<ITopologyOptimizationData>().FirstOrDefault();
            if (firstTopoOptData != null && firstTopoOptData.IsActive)
                TopologyOptimizationSessionManager.Instance.IncludeAllBodies(firstTopoOptData);
        }

        private void topoOptIncludeAllBodiesCommand_Update(object sender, EventArgs e)
        {
        }

        private void specialResultsToggleLegendStyleCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var solnManager = MainForm.Instance.ViewModels.SpecialResults;
            var legendViewModel = solnManager.Legend;
            // Flips between smooth and banded legend styles and sets the check mark at once rather
            // than waiting for the next update.
            legendViewModel.IsSmooth = !legendViewModel.IsSmooth;
            var cmd = sender as UICommands.UICommand;
            cmd.Checked = legendViewModel.IsSmooth;
        }

        private void specialResultsToggleLegendStyleCommand_Update(object sender, EventArgs e)
        {
            var cmd = sender as UICommands.UICommand;
            var solnManager = MainForm.Instance.ViewModels.SpecialResults;
            var legendViewModel = solnManager.Legend;
            cmd.Checked = legendViewModel.IsSmooth;
        }

        private void specialResultsResetLegendCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var solnManager = MainForm.Instance.ViewModels.SpecialResults;
            var legendViewModel = solnManager.Legend;
            // Reset is enabled only while a user-defined minimum or maximum is set, per the update
            // handler below.
            legendViewModel.Reset();
        }

        private void specialResultsResetLegendCommand_Update(object sender, EventArgs e)
        {
            var cmd = sender as UICommands.UICommand;
            var solnManager = MainForm.Instance.ViewModels.SpecialResults;
            var legendViewModel = solnManager.Legend;
            // Enabled when either legend limit is user-defined.
            cmd.Enabled = legendViewModel.IsUserDefinedMax || legendViewModel.IsUserDefinedMin;
        }


        private void debugDumpApolloInfoCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            ApolloDebugInfo.DebugDumpApolloSolutionInfo();
        }

        private void specialResultsNewParticleEmitterCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Needs at least one existing particle-tracking handle group; the new emitter takes
            // the last group's frame and an empty box on the current solution.
            var group = GetHandleGroups(VisualizationTool.VisualizationToolType.ParticleTracking).LastOrDefault();
            if (group == null)
                return;

            var proxy = group.Proxy;
            CreateToolDataEval(SolutionManager.CurrentSolution, group.Frame, Box.Empty, VisualizationTool.VisualizationToolType.ParticleTracking, true);
        }

        private void specialResultsClearParticleEmittersCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Removes every particle-tracking tool.
            DeleteAllSrVisTools(VisualizationTool.VisualizationToolType.ParticleTracking);
        }

        private void specialResultsNewStreamlinesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var group = GetHandleGroups(VisualizationTool.VisualizationToolType.Streamline).LastOrDefault();
            var proxy = group?.Proxy;

            // Unlike the particle emitter it needs no existing group: the initial frame and box
            // come from StreamlineToolProxy.GetInitialFrame as Item1 and Item2.
            var frameAndBox = SpecialResultsModule.StreamlineToolProxy.GetInitialFrame();
            CreateToolDataEval(SolutionManager.CurrentSolution, frameAndBox.Item1, frameAndBox.Item2, VisualizationTool.VisualizationToolType.Streamline, true);
        }

        private void specialResultsClearStreamlinesCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Removes every streamline tool.
            DeleteAllSrVisTools(VisualizationTool.VisualizationToolType.Streamline);
        }

        private void specialResultsNewLICCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var group = GetHandleGroups(VisualizationTool.VisualizationToolType.LIC).LastOrDefault();
            var proxy = group?.Proxy;
            // The new LIC tool gets its initial frame from LICToolProxy.GetInitialFrame and an
            // empty box.
            var frame = SpecialResultsModule.LICToolProxy.GetInitialFrame();

            CreateToolDataEval(SolutionManager.CurrentSolution, frame, Box.Empty, VisualizationTool.VisualizationToolType.LIC, true);
        }

        private void specialResultsClearLICCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Removes every LIC tool.
            DeleteAllSrVisTools(VisualizationTool.VisualizationToolType.LIC);
        }

        private void specialResultsLICSizeToBoundingBoxCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            var prox = ActiveLICProxy;
            if (prox == null)
                return;

            // Refits only the active LIC proxy, wrapped in a one-element collection for
            // RefitLICToBBox; nothing happens without one.
            RefitLICToBBox(Collections.CollectionHelper.Create(new ILICToolProxy[] { prox }));
        }
    }
}
