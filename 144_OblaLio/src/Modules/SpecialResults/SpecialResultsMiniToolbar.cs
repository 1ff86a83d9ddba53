/*
 * Builds the boundary-condition buttons of the special-results mini toolbar, decides which of them
 * to offer, and remembers which ones were used last. The two Generate methods create each command,
 * register it with the global UICommandManager and keep its text current on language change.
 * Create commands run a set-type handler from the module, while edit commands run
 * EditBoundaryCondition_Execute, which modifies the selected conditions and opens an edit tool.
 * GetAllowableCreateCommands and GetAllowableEditCommands filter the stored command lists by
 * solution type, existing conditions and support types on the current selection, then sort them by
 * list position. uiCommandManager_CommandExecuted records the last boundary-condition and calc
 * command per solution type, which the PrevMiniToolBar properties expose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Modules.SpecialResults
{
    /// <summary>
    /// Holds one UICommand per boundary-condition kind for creating and a parallel set for changing
    /// an existing condition to that kind, plus the group and supports-root commands whose texts
    /// the language handlers at the end refresh.
    /// </summary>
    internal class SpecialResultsMiniToolbar
    {
        /// <summary>
        /// Source of the solution manager, the main form and the set-type handlers given to create
        /// commands.
        /// </summary>
        private readonly SpecialResultsModule specialResultsModule;

        private readonly UICommand createInitialTemperatureCommand;
        private readonly UICommand createTemperatureCommand;
        private readonly UICommand createHeatFlowCommand;
        private readonly UICommand createHeatFluxCommand;
        private readonly UICommand createInsulatedFaceCommand;
        private readonly UICommand createFullConvectionCommand;
        private readonly UICommand createRotationalVelocityCommand;
        private readonly UICommand createVelocityCommand;
        private readonly UICommand createFixedSupportCommand;
        private readonly UICommand createForceCommand;
        private readonly UICommand createRemoteForceCommand;
        private readonly UICommand createPressureCommand;
        private readonly UICommand createDisplacementCommand;
        private readonly UICommand createGravityCommand;
        private readonly UICommand createSymmetryCommand;
        private readonly UICommand createMomentCommand;
        private readonly UICommand createFrictionlessSupportCommand;
        private readonly UICommand createMassFlowCommand;
        private readonly UICommand createRotatingWallCommand;
        private readonly UICommand createFullConvectionRadiationCommand;
        private readonly UICommand createTotalPressureCommand;
        private readonly UICommand createSwirlInletCommand;
        private readonly UICommand createMassCommand;
        private readonly UICommand createElectricPotentialCommand;
        private readonly UICommand createCurrentDensityCommand;
        private readonly UICommand createElectricCurrentCommand;
        private readonly UICommand createBallSupportCommand;
        private readonly UICommand createHingedSupportCommand;
        private readonly UICommand createCylindricalSupportCommand;
        private readonly UICommand createPlanarSupportCommand;

        private readonly UICommand supportsRootCommand;

        private readonly UICommand thermalGroupCommand;
        private readonly UICommand structuralGroupCommand;
        private readonly UICommand electricalGroupCommand;

        private readonly UICommand editInitialTemperatureCommand;
        private readonly UICommand editTemperatureCommand;
        private readonly UICommand editHeatFlowCommand;
        private readonly UICommand editHeatFluxCommand;
        private readonly UICommand editInsulatedFaceCommand;
        private readonly UICommand editFullConvectionCommand;
        private readonly UICommand editRotationalVelocityCommand;
        private readonly UICommand editVelocityCommand;
        private readonly UICommand editFixedSupportCommand;
        private readonly UICommand editForceCommand;
        private readonly UICommand editRemoteForceCommand;
        private readonly UICommand editPressureCommand;
        private readonly UICommand editDisplacementCommand;
        private readonly UICommand editSymmetryCommand;
        private readonly UICommand editMomentCommand;
        private readonly UICommand editFrictionlessSupportCommand;
        private readonly UICommand editMassFlowCommand;
        private readonly UICommand editRotatingWallCommand;
        private readonly UICommand editFullConvectionRadiationCommand;
        private readonly UICommand editTotalPressureCommand;
        private readonly UICommand editSwirlInletCommand;
        private readonly UICommand editMassCommand;
        private readonly UICommand editElectricPotentialCommand;
        private readonly UICommand editCurrentDensityCommand;
        private readonly UICommand editElectricCurrentCommand;
        private readonly UICommand editBallSupportCommand;
        private readonly UICommand editHingedSupportCommand;
        private readonly UICommand editCylindricalSupportCommand;
        private readonly UICommand editPlanarSupportCommand;

        /// <summary>
        /// Every entry is cast to BoundaryConditionUICommand in GetCreateCommand, so only that type
        /// may be stored here; the list order is the order in which GetAllowableCreateCommands
        /// returns commands.
        /// </summary>
        private IList<UICommand> createBcCommands;
        /// <summary>
        /// Edit counterpart of createBcCommands with the same cast rule; its order drives
        /// GetAllowableEditCommands.
        /// </summary>
        private IList<UICommand> editBcCommands;
        /// <summary>
        /// Maps each create support command to the support type it creates; for Support,
        /// GetAllowableBcCommands drops any create command missing from this map.
        /// </summary>
        private IDictionary<UICommand, SupportType> supportCommands;
        internal IDictionary<UICommand, SupportType> EditSupportCommands { get { return editSupportCommands; } }
        /// <summary>
        /// Edit counterpart of supportCommands, also readable through EditSupportCommands.
        /// </summary>
        private IDictionary<UICommand, SupportType> editSupportCommands;

        /// <summary>
        /// Last create command run per solution type; each stays null until
        /// uiCommandManager_CommandExecuted records one, and the structural and modal fields never
        /// take the rotational-velocity command.
        /// </summary>
        private UICommand prevMiniToolBarThermalBcTool;
        private UICommand prevMiniToolBarFluidBcTool;
        private UICommand prevMiniToolBarStructuralBcTool;
        private UICommand prevMiniToolBarModalBcTool;
        private UICommand prevMiniToolBarElectricalConductionBcTool;

        /// <summary>
        /// Last calc command run per solution family; structural and modal calc commands share
        /// prevMiniToolBarStructuralCalc.
        /// </summary>
        private UICommand prevMiniToolBarThermalCalc;
        private UICommand prevMiniToolBarFluidCalc;
        private UICommand prevMiniToolBarStructuralCalc;
        private UICommand prevMiniToolBarElectricalConductionCalc;

        /// <summary>
        /// Create command names are this prefix followed by the enum name of the boundary-condition
        /// type, while edit commands use the "MiniToolBarChangeToBC" prefix instead.
        /// </summary>
        private const string setBcCommandStr = "MiniToolBarSetBc";

        /// <summary>
        /// Builds, registers and wires one create or edit command for bcType; textProvider is
        /// called again on every language change, so it must return the text for the current
        /// language rather than a fixed string.
        /// </summary>
        private UICommand GenerateBcMiniToolBarCommand(BoundaryConditionType bcType, Func<string> textProvider, System.Drawing.Image image, bool isEditCommand = false, SupportType supportType = SupportType.Unspecified)
        {
            var commandName = isEditCommand ? "MiniToolBarChangeToBC" + bcType : setBcCommandStr + bcType;
            // Several support commands share bcType Support, so appending the support type name
            // keeps their command names distinct; an Unspecified support keeps the plain name.
            if (bcType == BoundaryConditionType.Support && supportType != SupportType.Unspecified)
            {
                //need special commands used for if the single support node was selected
                commandName += supportType;
            }
            var command = new BoundaryConditionUICommand(bcType)
            {
                CommandName = commandName,
                Text = textProvider(),
                Hint = textProvider(),
                Image = image,
            };
            // Text and hint were read once above; this handler re-reads both from the provider
            // whenever the language changes.
            command.ChangeLanguage += (o, e) =>
            {
                command.Text = textProvider();
                command.Hint = textProvider();
            };
            UICommandManager.Instance.UICommands.Add(command);
            // Edit commands get a handler bound to bcType from EditBoundaryCondition_Execute, and
            // create commands get the module's set-type handler for bcType and supportType.
            if (isEditCommand)
            {
                UICommandHelper.SetCommandHandlers(command, EditBoundaryCondition_Execute(bcType), registerCustomizableProperty: true);
            }
            else
            {
                UICommandHelper.SetCommandHandlers(command, specialResultsModule.CreateSetBcTypeUIHandler(bcType, supportType, true), registerCustomizableProperty: true);
            }
            
            return command;
        }

        /// <summary>
        /// Same construction as GenerateBcMiniToolBarCommand, but the name is fixed whatever bcType
        /// is, and execution calls SetGravity for the active window instead of a set-type handler.
        /// </summary>
        private UICommand GenerateGravityBcMiniToolBarCommand(BoundaryConditionType bcType, Func<string> textProvider, System.Drawing.Image image)
        {
            var commandName = "MiniToolBarSetBcGravity";
            var command = new BoundaryConditionUICommand(bcType)
            {
                CommandName = commandName,
                Text = textProvider(),
                Hint = textProvider(),
                Image = image,
            };
            command.ChangeLanguage += (o, e) =>
            {
                command.Text = textProvider();
                command.Hint = textProvider();
            };
            UICommandManager.Instance.UICommands.Add(command);
            UICommandHelper.SetCommandHandlers(command, (o, e) =>
            {
                MainForm.Instance.SpecialResults.SetGravity(InteractionWindow.ActiveWindow);
            }, registerCustomizableProperty: true);
            return command;
        }

        /// <summary>
        /// Returns a handler that captures bcType, so each edit command changes the selected
        /// conditions to its own type.
        /// </summary>
        private UICommandEventHandler EditBoundaryCondition_Execute(BoundaryConditionType bcType)
        {
            return (sender, e) =>
            {
                // The handler does nothing if it was not raised by a UICommand or if there is no
                // active window.
                var uiCommand = sender as UICommand;
                if (uiCommand == null)
                    return;
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                // Starts from the boundary conditions already selected; the list is copied so
                // faces can be added below.
                ICollection<INominalBoundaryCondition> selectedBc = window.RootContext.Selection.OfType<INominalBoundaryCondition>().ToList();

                INominalBoundaryCondition activeEditABc = null;
                // When the click came from a button item, the item's grandparent Tag is taken as
                // the condition being edited.
                var comp = e.Component as DevComponents.DotNetBar.ButtonItem;
                if (comp != null)
                {
                    var combo = comp.Parent.Parent;
                    if (combo != null)
                        activeEditABc = combo.Tag as INominalBoundaryCondition;
                }

                // With no tagged condition, or with more than one selected condition, the
                // conditions found on each selected face are added. For example, two selected
                // conditions plus one face with a condition give three, and the tag is ignored.
                if (activeEditABc == null || selectedBc.Count > 1)
                {
                    var currentSolution = specialResultsModule.MainForm.SpecialResults.SolutionManager.CurrentSolution;
                    var currentPart = CurrentPartHelper.GetCurrentPart(window);
                    foreach (var bc in window.RootContext.Selection.Select(f => f as INominalFace)
                                                                            .Where(n => n != null)
                                                                            .Select(f => NominalBoundaryConditionHelper.SpecialResultsGetBCInfo(f, currentSolution, currentPart))
                                                                            .Where(b => b != null)
                                                                            .ToList())
                        selectedBc.Add(bc);
                }
                else
                {
                    // Exactly one selected condition and a tagged one: only the tagged condition
                    // is changed, replacing the selection-based list.
                    selectedBc = OblaLio.Collections.CollectionHelper.Create(activeEditABc);
                }

                // BoundaryConditionType.None changes nothing.
                if (bcType != BoundaryConditionType.None)
                {
                    var command = new SpecialResultsModifyBCCommand(window, selectedBc, bcType);
                    // The edit tool is opened only when the session reports that the modify
                    // command ran.
                    if (Session.Current.ExecuteCommand(command))
                    {
                        // The tool edits the last condition the command updated and is told to
                        // exit when done.
                        var options = new SpecialResultsBCToolOptions()
                        {
                            EditBc = command.UpdatedBCs.LastOrDefault(),
                            BcType = bcType,
                            ExitWhenDone = true
                        };

                        // Replaces the current tool rather than stacking on it, labelled with the
                        // clicked command's text.
                        OblaLio.Commands.SetToolCommand.Execute(window, new SpecialResultsBCTool(window, specialResultsModule.MainForm, options), uiCommand.Text, SetToolOperation.Replace);

                        // For types with no value to enter, the top tool is popped when more than
                        // one tool is on the stack.
                        if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && NominalBoundaryCondition.IsNoValueBCType(bcType))
                            InteractionWindow.ActiveWindow.PopTool();
                    }
                }
            };
        }

        /// <summary>
        /// Records a command as the last one used for the current solution type; nothing is
        /// recorded without a current solution.
        /// </summary>
        private void uiCommandManager_CommandExecuted(object sender, EventArgs e)
        {
            var currentSolution = specialResultsModule.SolutionManager.CurrentSolution;
            if (currentSolution == null)
                return;
            var realSender = sender as UICommand;
            // The gravity command is never recorded.
            if (realSender == createGravityCommand) return;
            var solutionType = currentSolution.SolutionType;
            // This re-runs the full filter, so a command that the current selection would hide is
            // not recorded; it also resets the pressure command's text as a side effect.
            if (GetAllowableCreateCommands(solutionType).Contains(realSender))
            {
                if (solutionType == SrSolutionType.ThermalSolutionType)
                {
                    prevMiniToolBarThermalBcTool = realSender;
                }
                else if (solutionType == SrSolutionType.FluidSolutionType)
                {
                    prevMiniToolBarFluidBcTool = realSender;
                }
                else if (solutionType == SrSolutionType.StructuralSolutionType)
                {
                    if (realSender != createRotationalVelocityCommand)
                        prevMiniToolBarStructuralBcTool = realSender;
                }
                else if (solutionType == SrSolutionType.ModalSolutionType)
                {
                    if (realSender != createRotationalVelocityCommand)
                        prevMiniToolBarModalBcTool = realSender;
                }
                else if (solutionType == SrSolutionType.ElectricSolutionType)
                {
                    prevMiniToolBarElectricalConductionBcTool = realSender;
                }
            }

            // Checks run in the order fluid, thermal, structural or modal, electric, and a command
            // is recorded only under the first family whose list contains it.
            var calcCommands = SpecialResultsModule.MiniToolbarCalcCommands;
            if (calcCommands[SrSolutionType.FluidSolutionType].Contains(realSender))
            {
                prevMiniToolBarFluidCalc = realSender;
            }
            else if (calcCommands[SrSolutionType.ThermalSolutionType].Contains(realSender))
            {
                prevMiniToolBarThermalCalc = realSender;
            }
            else if (calcCommands[SrSolutionType.StructuralSolutionType].Contains(realSender) || calcCommands[SrSolutionType.ModalSolutionType].Contains(realSender))
            {
                prevMiniToolBarStructuralCalc = realSender;
            }
            else if (calcCommands[SrSolutionType.ElectricSolutionType].Contains(realSender))
            {
                prevMiniToolBarElectricalConductionCalc = realSender;
            }
        }

        /// <summary>
        /// Sorts by position in createBcCommands; OrderBy is stable, and IndexOf never returns -1
        /// here because every candidate comes from that list.
        /// </summary>
        public IEnumerable<UICommand> GetAllowableCreateCommands(SrSolutionType solutionType) => GetAllowableBcCommands(solutionType).OrderBy(b => createBcCommands.IndexOf(b));

        /// <summary>
        /// Sorts by position in editBcCommands; passing a non-null editNomBc switches the filter to
        /// edit commands.
        /// </summary>
        public IEnumerable<UICommand> GetAllowableEditCommands(SrSolutionType solutionType, INominalBoundaryCondition editNomBc)
            => GetAllowableBcCommands(solutionType, editNomBc).OrderBy(b => editBcCommands.IndexOf(b));

        /// <summary>
        /// An iterator, so the selection and window are read when the result is enumerated, not
        /// when the method is called. It skips types already present on the last selected item,
        /// support commands whose support type no selected item offers, and disabled gravity.
        /// </summary>
        private IEnumerable<UICommand> GetAllowableBcCommands(SrSolutionType solutionType, INominalBoundaryCondition editNomBc = null)
        {
            var hasEditBcSelected = editNomBc != null;
            var bcTypesAllowable = MainForm.Instance.SpecialResults.GetAllowableBcTypes(solutionType).ToList();
            var bcTypesInSupport = new List<BoundaryConditionType>();
            var activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                // Only the last selected item decides which types count as already present.
                var secondarySelection = activeWindow.RootContext.Selection.LastOrDefault();
                var secondarySelectionBc = secondarySelection as INominalBoundaryCondition;
                if (secondarySelectionBc == null)
                {
                    var secondarySelectionFace = secondarySelection as INominalFace;
                    if (secondarySelectionFace != null)
                    {
                        //get the boundary condition types already created on this nominal face, so that they are not offered again.
                        var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                        // Takes the root part here, whereas EditBoundaryCondition_Execute takes
                        // the current part.
                        var currentPart = CurrentPartHelper.GetRootPart(activeWindow);

                        var inputBCs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnFace(secondarySelectionFace, currentSolution, currentPart);

                        if (inputBCs.Any())
                            bcTypesInSupport = inputBCs.Select(b => b.Type).ToList();
                    }
                }
                else
                {
                    bcTypesInSupport.Add(secondarySelectionBc.Type);
                }
            }

            foreach (var bcType in bcTypesAllowable)
            {
                // Types the solution allows can still be switched off individually here.
                if (!MainForm.Instance.SpecialResults.IsBcTypeAllowed(bcType))
                    continue;

                var listAllowableCommands = hasEditBcSelected ? GetEditCommand(bcType) : GetCreateCommand(bcType);

                if (!listAllowableCommands.Any())
                    continue;
                foreach(var command in listAllowableCommands)
                {
                    // Gravity is hidden while GravityCommandEnabled is false.
                    if (command == createGravityCommand && !MainForm.Instance.SpecialResults.GravityCommandEnabled) continue;

                    // A support command is offered only if its mapped support type is among the
                    // support types that SupportCondition derives from at least one selected item;
                    // items that yield no frame are skipped.
                    if(bcType == BoundaryConditionType.Support && activeWindow != null)
                    {
                        // Special cases for support commands, only allow the switch if the underlying support matches
                        SupportType supportType;
                        if (hasEditBcSelected)
                        {
                            if (!editSupportCommands.TryGetValue(command, out supportType))
                                continue;  //if this support type is not found in the supported commands...
                        }
                        else
                        {
                            if (!supportCommands.TryGetValue(command, out supportType))
                                continue;
                        }
                        var supportTypeFound = false;
                        foreach(var eval in activeWindow.RootContext.Selection) 
                        {
                            ICollection<SupportType> supportTypes;
                            IDictionary<SupportType, IFrame> supportTypeFrames;
                            if(!SupportCondition.TryGetFrameFromEval(eval, OblaLio.Commands.FitMeshPoint.Instance, out supportTypes, out supportTypeFrames))
                                continue;
                            if(supportTypes.Contains(supportType))
                            {
                                supportTypeFound = true;
                                break;
                            }
                        }

                        if(!supportTypeFound)
                            continue;
                    }
                        

                    // Skips types already present on the last selection. When editing, only the
                    // edited condition's own type is skipped this way. For example, if that face
                    // holds Temperature and Force and a Force condition is edited, Force is
                    // dropped and Temperature is kept.
                    if ((!hasEditBcSelected || editNomBc.Type == bcType) && bcTypesInSupport.Contains(bcType))
                        continue;
                    // Pressure text depends on the solution type and the mode, so it is rewritten
                    // on every enumeration.
                    if (bcType == BoundaryConditionType.Pressure)
                    {
                        //kind of hacky but custom pressure label can be custom depending on the solver type which can change with every update.
                        command.Text = command.Hint = SpecialResultsModule.GetPressureCommandText(solutionType, hasEditBcSelected);
                    }

                    yield return command;
                }
            }
        }

        /// <summary>
        /// Collects every create command for bcType, in no set order, because callers sort
        /// afterwards; the result is empty if no command has that type.
        /// </summary>
        public ICollection<UICommand> GetCreateCommand(BoundaryConditionType bcType)
        {
            var commands = new HashSet<UICommand>();
            foreach (var command in createBcCommands)
            {
                if (((BoundaryConditionUICommand)command).BoundaryConditionType == bcType)
                    commands.Add(command);
            }
            return commands;
        }

        /// <summary>
        /// Collects edit commands for bcType; with filterNotEditable, command types that may not be
        /// changed into are dropped first. A Displacement request also returns DisplacementY
        /// commands, so GetEditCommand(Displacement) yields both kinds.
        /// </summary>
        public ICollection<UICommand> GetEditCommand(BoundaryConditionType bcType, bool filterNotEditable = true)
        {
            var commands = new HashSet<UICommand>();
            foreach (var command in editBcCommands)
            {
                var editBc = ((BoundaryConditionUICommand)command).BoundaryConditionType;
                if (filterNotEditable && !NominalBoundaryCondition.AllowChangeBoundaryConditionType(editBc))
                    continue;
                if (bcType == BoundaryConditionType.Displacement && editBc == BoundaryConditionType.DisplacementY)
                {
                    commands.Add(command);
                    continue;
                }

                if(editBc == bcType)
                    commands.Add(command);
            }
            return commands;
        }

        public UICommand SupportsRootCommand { get { return supportsRootCommand; } }
        public UICommand ThermalGroupCommand { get { return thermalGroupCommand; } }
        public UICommand StructuralGroupCommand { get { return structuralGroupCommand; } }
        public UICommand ElectricalGroupCommand { get { return electricalGroupCommand; } }

        public UICommand CreateTemperatureCommand { get { return createTemperatureCommand; } }
        public UICommand CreateVelocityCommand { get { return createVelocityCommand; } }
        public UICommand CreateFixedSupportCommand { get { return createFixedSupportCommand; } }
        public UICommand CreateElectricPotentialCommand { get { return createElectricPotentialCommand; } }

        public UICommand EditTemperatureCommand { get { return editTemperatureCommand;} }
        public UICommand EditVelocityCommand { get { return editVelocityCommand;} }
        public UICommand EditFixedSupportCommand { get { return editFixedSupportCommand;} }
        public UICommand EditRotationalVelocityCommand { get { return editRotationalVelocityCommand;} }
        public UICommand EditElectricPotentialCommand { get { return editElectricPotentialCommand; } }

        /// <summary>
        /// These are null until uiCommandManager_CommandExecuted has recorded a command for that
        /// solution family.
        /// </summary>
        public UICommand PrevMiniToolBarThermalBcTool { get { return prevMiniToolBarThermalBcTool; } }
        public UICommand PrevMiniToolBarFluidBcTool { get { return prevMiniToolBarFluidBcTool; } }
        public UICommand PrevMiniToolBarStructuralBcTool { get { return prevMiniToolBarStructuralBcTool; } }
        public UICommand PrevMiniToolBarModalBcTool { get { return prevMiniToolBarModalBcTool; } }
        public UICommand PrevMiniToolBarElectricalConductionBcTool { get { return prevMiniToolBarElectricalConductionBcTool; } }

        public UICommand PrevMiniToolBarThermalCalc { get { return prevMiniToolBarThermalCalc; } }
        public UICommand PrevMiniToolBarFluidCalc { get { return prevMiniToolBarFluidCalc; } }
        public UICommand PrevMiniToolBarStructuralCalc { get { return prevMiniToolBarStructuralCalc; } }
        public UICommand PrevMiniToolBarElectricalConductionCalc { get { return prevMiniToolBarElectricalConductionCalc; } }

        /// <summary>
        /// Each of these language handlers refreshes one group command from resources; the
        /// supports-root handler also updates its hint.
        /// </summary>
        private void uiCommandManager_Language_ChangeLanguage(object o, UICommandEventArgs e)
        {
            thermalGroupCommand.Text = Properties.Resources.ThermalConditionsGroup;
        }

        private void uiCommandManager_Language_ChangeLanguage_2(object o, UICommandEventArgs e)
        {
            structuralGroupCommand.Text = Properties.Resources.StructuralConditionsGroup;
        }

        private void uiCommandManager_Language_ChangeLanguage_3(object o, UICommandEventArgs e) 
        {
            electricalGroupCommand.Text = Properties.Resources.ElectricalConditionsGroup;
        }

        private void uiCommandManager_Language_ChangeLanguage_4(object o, UICommandEventArgs e)
        {
            supportsRootCommand.Text = Properties.Resources.SrBcMinitoolbarSupportsRoot;
            supportsRootCommand.Hint = Properties.Resources.SrBcMinitoolbarSupportsRoot;
        }
    }
}
