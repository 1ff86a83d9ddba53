/*
 * Wires the special results module's commands to their handlers: each command is either created
 * here by name, caption and icon or taken ready-made from CommandContainer, then paired with an
 * Execute handler and, for many, an Update handler. A few commands are kept in fields so other
 * parts of the module can change their Enabled state later, and each gets a starting state here.
 * Test-only commands are built only when the test-utilities switch is on. The rest of the file
 * runs the commands that show the full model's results or show or hide the results of selected
 * bodies. Those commands map the selection to body ids, change each body's visibility and then ask
 * for a redraw.
 */
using System;
using System.Linq;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        #region Module
        /// <summary>
        /// Builds or looks up each command, attaches its handlers and sets its first Enabled or
        /// Visible state; none of these commands runs its module handler until this has been
        /// called. It ends by adding an input filter to the graphics scene, so calling it a second
        /// time would add a second filter as well as attaching the handlers again.
        /// </summary>
        internal void AddUICommands()
        {
            // The test-features command is passed straight into SetCommandHandlers and kept in no
            // field, so nothing else here can reach it to change its state. It gets no Update
            // handler.
            UICommandHelper.SetCommandHandlers(UICommandHelper.CreateInvariantCommand("SrTestFeatures", "Test Features", Properties.ImageResources.BillOfMaterials32, null, null), SrTestFeatures_Execute, null, true);

            // Only this command is created and enabled; no handlers are attached to it in this
            // method, so the field is what other code uses to reach it.
            resultOnCommand = UICommandHelper.CreateInvariantCommand("SpecialResultsShowResult", "Results On", Properties.ImageResources.ConnectRedDot, null, null);
            resultOnCommand.Enabled = true;

            // The same Execute and Update pair is attached again to specialResultsShowPlaneCommand
            // further down, so both commands create a cut plane in the same way.
            planeOnCommand = UICommandHelper.CreateInvariantCommand("SpecialResultsCreateCutPlane", "Create Plane", Properties.ImageResources.PlacePlanarImage, null, null);
            UICommandHelper.SetCommandHandlers(planeOnCommand, SpecialResultsCreateCutPlane_Execute, SpecialResultsCreateCutPlane_Update, true);
            planeOnCommand.Enabled = true;

            // The sphere command already exists in CommandContainer; the field only keeps a
            // reference to it so its Enabled state can be changed later.
            sphereOnCommand = CommandContainer.specialResultsCreateSphereCommand;
            // Handlers are attached by the command's name string here rather than through the
            // object held in sphereOnCommand, so the name must match the one used for the
            // CommandContainer command.
            UICommandHelper.SetCommandHandlers("SpecialResultsCreateSphere", SpecialResultsCreateSphere_Execute, SpecialResultsCreateSphere_Update, true);
            // Starts disabled; something else has to enable it before a sphere can be created.
            sphereOnCommand.Enabled = false;

            // While this local is false, the test-utilities switch from the command line alone
            // decides the test tab's visibility and whether the test commands below are created.
            bool isBeta = false;

            // show SR test utilities based on command line switch
            CommandContainer.specialResultsRibbonTabCommand.Visible = CommandContainer.specialResultsRibbonTabCommand.Enabled = isBeta || CommandLine.Instance.EnableSrTestUtilities;

            // With the switch off, createSrFileCommand and saveSrDatabaseCommand are never
            // assigned here, so any code that reads those fields has to allow for them being
            // unset.
            if (isBeta || CommandLine.Instance.EnableSrTestUtilities)
            {
                // Both test commands use the same icon and have no Update handler, so they remain
                // enabled once created.
                createSrFileCommand = UICommandHelper.CreateInvariantCommand("SpecialResultsCreateSrFile", "Create SR File", Properties.ImageResources.x_CreateSphere, null, null);
                UICommandHelper.SetCommandHandlers(createSrFileCommand, SpecialResultsCreateSrFile_Execute, null, true);
                createSrFileCommand.Enabled = true;

                saveSrDatabaseCommand = UICommandHelper.CreateInvariantCommand("SpecialResultsSaveSrDatabase", "Save SR Database", Properties.ImageResources.x_CreateSphere, null, null);
                UICommandHelper.SetCommandHandlers(saveSrDatabaseCommand, SpecialResultsSaveSrDatabase_Execute, null, true);
                saveSrDatabaseCommand.Enabled = true;
            }

            // The shadows, particles and streamlines commands all start disabled, while the chart
            // command starts enabled. The first three need some later state change before they can
            // be used.
            shadowsOnCommand = CommandContainer.specialResultsShadowsOnCommand;
            UICommandHelper.SetCommandHandlers(shadowsOnCommand, SpecialResultsShadowsOn_Execute, SpecialResultsShadowsOn_Update, true);
            shadowsOnCommand.Enabled = false;

            showChartCommand = CommandContainer.specialResultsCreateChartCommand;
            UICommandHelper.SetCommandHandlers(showChartCommand, SpecialResultsCreateChart_Execute, SpecialResultsCreateChart_Update, true);
            showChartCommand.Enabled = true;

            showParticlesCommand = CommandContainer.specialResultsParticlesOnCommand;
            UICommandHelper.SetCommandHandlers(showParticlesCommand, SpecialResultsParticlesOn_Execute, SpecialResultsParticlesOn_Update, true);
            showParticlesCommand.Enabled = false;

            // This command is created locally with the short caption "On", unlike the commands
            // around it, which come from CommandContainer.
            slStreamlinesOnCommand = UICommandHelper.CreateInvariantCommand("SpecialResultsStreamlinesOn", "On", Properties.ImageResources.SphereTool, null, null);
            UICommandHelper.SetCommandHandlers(slStreamlinesOnCommand, SpecialResultsStreamlinesOn_Execute, SpecialResultsStreamlinesOn_Update, true);
            slStreamlinesOnCommand.Enabled = false;

            // From here on, most commands come from CommandContainer and no field is kept for
            // them, so their enabled state is left to their Update handlers and to the container's
            // own defaults.
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsBoundaryConditionCommand, SpecialResultsBoundaryCondition_Execute, SpecialResultsBoundaryCondition_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsToggleLegendStyleCommand, specialResultsToggleLegendStyleCommand_Execute, specialResultsToggleLegendStyleCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsResetLegendCommand, specialResultsResetLegendCommand_Execute, specialResultsResetLegendCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsStartSolveCommand, SpecialResultsStartSolve_Execute, SpecialResultsStartSolve_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsResetSolverCommand, SpecialResultsResetSolver_Execute, SpecialResultsResetSolver_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsCreateSLToolCommand, SpecialResultsCreateSLTool_Execute, SpecialResultsCreateSLTool_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsCaptureDesignCommand, SpecialResultsCaptureDesign_Execute, SpecialResultsCaptureDesign_Update, true);

            // Every boundary-condition type command goes through one helper, so all of them get
            // the same handler wiring. A new condition type only needs its command added to this
            // list.
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcInitialTemperatureCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcTemperatureCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcHeatFlowCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcHeatFluxCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcConvectionCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcInletCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcMassFlowCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcFrictionlessSupportCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcSupportRootCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcForceCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcRemoteForceCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcMomentCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcPressureCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcDisplacementCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcRotationalVelocityCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcFullConvectionCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcInsulatedFaceCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcSymmetryCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcRotatingWallCommand);
            // This entry's name lacks the "SetBc" part that the other boundary-condition commands
            // have, but it goes through the same helper as the rest.
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsFullConvectionRadiationCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcTotalPressureCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcSwirlInletCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcMassCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcElectricPotentialCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcElectricCurrentCommand);
            SetBoundaryConditionCommandHandlers(CommandContainer.specialResultsSetBcCurrentDensityCommand);

            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsSetGravityCommand, specialResultsSetGravityCommand_Execute, specialResultsSetGravityCommand_Update, true);
            // The remove-tool command is served by the single-boundary-condition handlers, not by
            // a remove-specific pair. The remove-all command that follows has its own clear-all
            // handlers.
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsRemoveBcToolCommand, SpecialResultsBoundaryConditionSingle_Execute, SpecialResultsBoundaryConditionSingle_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsRemoveAllBcToolCommand, SpecialResultsClearAllBcs_Execute, SpecialResultsClearAllBcs_Update, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsEnclosureCommand, SpecialResultsEnclosureCommand_Execute, SpecialResultsEnclosureCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsVolumeCommand, SpecialResultsVolumeExtractCommand_Execute, SpecialResultsVolumeExtractCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsEnclosureEditToolCommand, SpecialResultsEnclosureEditToolCommand_Execute, SpecialResultsEnclosureEditToolCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsSelectCommand, SpecialResultsSelectCommand_Execute, SpecialResultsSelectCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsSetSimulationBodyCommand, specialResultsSetSimulationBodyCommand_Execute, specialResultsSetSimulationBodyCommand_Update, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowStreamlinesCommand, SpecialResultsShowStreamlines_Execute, SpecialResultsShowStreamlines_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowDeformationCommand, SpecialResultsShowDeformation_Execute, SpecialResultsShowDeformation_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowParticlesCommand, SpecialResultsShowParticles_Execute, SpecialResultsShowParticles_Update, true);
            // Reuses the cut-plane handlers attached to planeOnCommand above, so showing a plane
            // from this command and creating one from the plane command run the same code.
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowPlaneCommand, SpecialResultsCreateCutPlane_Execute, SpecialResultsCreateCutPlane_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowLICCommand, SpecialResultsShowLIC_Execute, SpecialResultsShowLIC_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowResultsCommand, SpecialResultsShowResultsCommand_Execute, SpecialResultsShowResultsCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsShowVectorsCommand, SpecialResultsShowVectors_Execute, SpecialResultsShowVectors_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsAddSimulationBodyCommand, specialResultsAddSimulationBodyCommand_Execute, specialResultsAddSimulationBodyCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsRemoveSimulationBodyCommand, specialResultsRemoveSimulationBodyCommand_Execute, specialResultsRemoveSimulationBodyCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsSetAsFluidBodyCommand, specialResultsSetAsFluidBodyCommand_Execute, specialResultsSetAsFluidBodyCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsUnsetFluidBodyCommand, specialResultsUnsetFluidBodyCommand_Execute, specialResultsUnsetFluidBodyCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsSetCutterBodyCommand, specialResultsSetCutterBodyCommand_Execute, specialResultsSetCutterBodyCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsUnsetCutterBodyCommand, specialResultsUnsetCutterBodyCommand_Execute, specialResultsUnsetCutterBodyCommand_Update, true);

            // Registers the probe command by name with only a caption; no handlers are attached to
            // it in this method.
            UICommandHelper.CreateTemporaryCommand(
                "SpecialResultsPostCalcsTool",
                "Create Probe",
                null,
                null,
                null);

            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsToolBarCreateNewSolutionCommand, createSolutionCommand_Execute, createSolutionCommand_Update, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.allowEnclosureSelectionCommand, allowEnclosureSelection_Execute, allowEnclosureSelection_Update, true);
            // These two in-context update commands and the append command that follows have no
            // Update handler, so their enabled state is not recalculated by this module.
            UICommandHelper.SetCommandHandlers(CommandContainer.srUpdateInternalVolumeInContextCommand, srUpdateInternalVolumeInContext_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srForceRhUpdateCommand, srForceRhUpdateCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsRedefineCalcCommand, SpecialResultsRedefineCalcCommand_Execute, SpecialResultsRedefineCalcCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsEditCalcLocationCommand, SpecialResultsEditCalcLocationCommand_Execute, SpecialResultsEditCalcLocationCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsAppendDataSetCommand, SpecialResultsAppendDataSet_Execute, null, true);

            // Creates and wires the calculator minitool commands in a separate method, after the
            // calculation commands above.
            GenerateCalculatorMinitoolCommands();

            UICommandHelper.SetCommandHandlers(CommandContainer.srShareForumCommand, srShareForumCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareTutorialsCommand, srShareTutorialsCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareAskCommand, srShareAskCommand_Execute, null, true);

            // The copy-scene command runs CommandContainer's own handler but shares the save-image
            // Update handler. The record-video command below shares it too, so all three of these
            // scene-output commands are enabled or disabled together.
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareCopySceneCommand, CommandContainer.copySceneCommand_Execute, srShareSaveImageCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareSaveImageCommand, srShareSaveImageCommand_Execute, srShareSaveImageCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareRecordVideoCommand, srShareRecordVideoCommand_Execute, srShareSaveImageCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShareUploadResultsCommand, srShareUploadResultsCommand_Execute, null, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.srShareFeedbackCommand, srShareFeedbackCommand_Execute, null, true);

            // The create and clear commands for LIC, streamlines and particle emitters have no
            // Update handlers; each Execute handler has to cope with being called in any state.
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsNewLICCommand, specialResultsNewLICCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsClearLICCommand, specialResultsClearLICCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsLICSizeToBoundingBoxCommand, specialResultsLICSizeToBoundingBoxCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsLICSizeAllToBoundingBoxCommand, specialResultsLICSizeAllToBoundingBoxCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsNewStreamlinesCommand, specialResultsNewStreamlinesCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsClearStreamlinesCommand, specialResultsClearStreamlinesCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsNewParticleEmitterCommand, specialResultsNewParticleEmitterCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsClearParticleEmittersCommand, specialResultsClearParticleEmittersCommand_Execute, null, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.specialResultsDeleteHandleCommand, specialResultsDeleteHandleCommand_Execute, null, true);

            // Among the tool-group commands, only the electrical and thermal groups have Update
            // handlers; the back command and the structural group have none.
            UICommandHelper.SetCommandHandlers(CommandContainer.debugSrSetTestFidelityCommand, debugSrSetTestFidelityCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srToolsGroupBackCommand, srToolsGroupBackCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srElectricalConditionsGroupCommand, srElectricalConditionsGroupCommand_Execute, srElectricalConditionsGroupCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srThermalConditionsGroupCommand, srThermalConditionsGroupCommand_Execute, srThermalConditionsGroupCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srStructuralConditionsGroupCommand, srStructuralConditionsGroupCommand_Execute, null, true);

            // The command named for changing the solution type is served by the handler named for
            // changing the physics type.
            UICommandHelper.SetCommandHandlers(CommandContainer.changeSolutionTypeCommand, changePhysicsTypeCommand_Execute, null, true);

            UICommandHelper.SetCommandHandlers(CommandContainer.topoOptExcludeBodiesCommand, topoOptExcludeBodiesCommand_Execute, topoOptExcludeBodiesCommand_Update, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.topoOptIncludeBodiesCommand, topoOptIncludeBodiesCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.topoOptIncludeAllBodiesCommand, topoOptIncludeAllBodiesCommand_Execute, topoOptIncludeAllBodiesCommand_Update, true);

            // The three part-result commands: the first restores every part's visibility, and the
            // other two go through SetPartResultVisibility with true or false.
            UICommandHelper.SetCommandHandlers(CommandContainer.srShowFullResultCommand, srShowFullResultCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srShowPartResultCommand, srShowPartResultCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.srHidePartResultCommand, srHidePartResultCommand_Execute, null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.useOriginalFacetsForRenderingCommand, useOriginalFacetsForRenderingCommand_Execute, useOriginalFacetsForRenderingCommand_Update, true);

            // The debug dump command exists only in this branch, and its shortcut needs Ctrl,
            // Shift, Alt and F9 held together, combined as Keys flags.
            if (isBeta)
            {
                var debugSaveApolloInfoCommand = UICommandHelper.CreateInvariantCommand("DebugDumpApolloInfo", "Dump Apollo Info", null, null, null);
                debugSaveApolloInfoCommand.Shortcuts.Add(System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt);
                UICommandHelper.SetCommandHandlers(debugSaveApolloInfoCommand, debugDumpApolloInfoCommand_Execute, null, true);
            }

            // Once added to InputEventWatch, the filter gets the graphics scene's input events. No
            // reference to it is kept here, so this method does not remove it.
            SpecialResultsMessageFilter messageFilter = new SpecialResultsMessageFilter();

            UserInterface.GraphicsScene.InputEventWatch.Add(messageFilter);
        }

        /// <summary>
        /// Resets the visibility of every part at once, whatever is selected, and does not make the
        /// SetDrawFlags call that SetPartResultVisibility makes.
        /// </summary>
        private void srShowFullResultCommand_Execute(object sender, UICommandEventArgs e)
        {
            OblaLio.SpecialResultsFoundation.SpecialResultsAssemblyHelper.ResetPartVisibility();
        }

        private void srShowPartResultCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetPartResultVisibility(true);
        }

        private void srHidePartResultCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetPartResultVisibility(false);
        }

        /// <summary>
        /// Shows or hides the results of each body touched by the current selection. A face or mesh
        /// point stands for its parent, while a selected body or mesh stands for itself. Each body
        /// is handled only once. A body that has no id in SpecialResultsBodyTable is skipped. With
        /// an empty selection no visibility changes, but the redraw flag is still set.
        /// </summary>
        private void SetPartResultVisibility(bool visible)
        {
            var window = InteractionWindow.ActiveWindow;
            // Body ids are looked up against the root part's definition, so all of the window's
            // selected bodies are resolved in that one table.
            var partDef = CurrentPartHelper.GetRootPart(window).Definition;

            // Selected items of any other kind are dropped here, so they neither change visibility
            // nor stop the loop.
            var selection = window.RootContext.Selection
                .Where(e => e is INominalFace || e is IMeshPoint || e is INominalBody || e is IMesh);

            // Lets a body be handled only once even when several of its faces or points are
            // selected. For example, selecting two faces of one body plus the body itself makes
            // one SetPartVisibility call, not three.
            var selectedBodies = new Collections.Set<IEvaluation>();

            foreach (var selectionItem in selection)
            {
                // Faces and mesh points give their Parent as the body; bodies and meshes are used
                // directly, so every entry in the set is meant to be a body-level item.
                var bodyItem = (selectionItem is INominalFace || selectionItem is IMeshPoint) ?
                            selectionItem.Parent : selectionItem;

                // The body is added to the set before its id is looked up, so a body without an id
                // is also tried only once.
                if(!selectedBodies.Contains(bodyItem))
                {
                    selectedBodies.Add(bodyItem);
                    uint bodyId = 0;

                    // When TryGetBodyId returns false, the body is left as it is and no error is
                    // raised.
                    if (SpecialResultsBodyTable.TryGetBodyId(partDef, bodyItem, out bodyId))
                    {
                        OblaLio.SpecialResultsFoundation.SpecialResultsAssemblyHelper.SetPartVisibility(bodyId, visible);
                    }
                }
            }

            // Sets the DoDraw flag after all visibility changes, so the view is asked to redraw
            // once for the whole batch rather than once per body.
            ApolloAdapter.ApolloGraphics.Instance.SetDrawFlags(ApolloAdapter.DrawFlags.DoDraw);
        }

        /// <summary>
        /// Opens the test-features form; this handler is attached only to the SrTestFeatures
        /// command, which is always created.
        /// </summary>
        private void SrTestFeatures_Execute(object sender, UICommandEventArgs e)
        {
            OblaLio.Modules.SpecialResults.TestFeaturesForm.Open();
        }

        #endregion

    }
}
