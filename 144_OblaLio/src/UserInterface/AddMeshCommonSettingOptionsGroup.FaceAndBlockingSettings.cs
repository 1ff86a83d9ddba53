/*
 * Applies face and blocking mesh settings from the meshing tool panel and keeps the decomposition
 * combo box in step with the current selection. Face settings either run as a face settings
 * command when meshing is swept, or are passed into the blocking path. The blocking path does
 * these steps in order: it bundles body and face settings commands into one command, may convert a
 * solid block to a sheet, deletes existing blocks when decomposition inputs change, and rebuilds
 * blocking from values parsed out of the settings dictionary. It then validates blocking displays
 * and reports mesher status. Switching decomposition stores the new value first, then refreshes
 * the combo list and the meshing type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region AMI Meshing Interface for Work Flow
        #region Create or Update the Face Settings Command through CommandHistory
        /// <summary>
        /// Picks a path from Handler.MeshingType. Swept meshing runs a face settings command
        /// directly. Blocking and any other type pass the faces to CreateOrUpdateBlockingSettings
        /// with an empty body list, so only the face branches of that method run.
        /// disableStateChange reaches only the swept command.
        /// </summary>
        private void CreateOrUpdateFaceSettings(ICollection<INominalFace> faceEvals, Dictionary<string, string> settingsDict, bool disableStateChange = false)
        {
            // Records the handler state before the command runs; the success branch below resets
            // it and registers the undo case under the command's name.
            Handler.SetHandlerOldState();

            switch (Handler.MeshingType)
            {
                case MeshingType.Swept:
                    AmiMeshFaceSettingsCommand faceSettingsCommand;

                    faceSettingsCommand = new AmiMeshFaceSettingsCommand(Window, faceEvals, settingsDict, disableStateChange, true);

                    // The handler is updated only when ExecuteCommand reports success; on failure
                    // an error status is reported against the faces that were passed in.
                    if (Session.Current.ExecuteCommand(faceSettingsCommand))
                    {
                        Handler.ResetHandlerState();
                        // The resettable list is rebuilt from every selected face rather than only
                        // faceEvals, so reset options cover the whole selection.
                        Handler.ResettableList = AmiMeshSettingsHelper.GetResetableSettingsForSelection(GetAllSelectedFaces());
                        Handler.HandleUndoCase(faceSettingsCommand.Name);
                    }
                    else
                        Session.Current.StatusQueue.ReportStatus(Resources.AmiSettingsFailedToApplyFaceMeshSettings, StatusMessageType.Error, faceEvals);
                    break;

                case MeshingType.Blocking:
                default:
                    // The body list and sweep list stay empty and isSurfaceBlocking is passed as
                    // true, so the later solid-body check is skipped and the surface-style init
                    // types apply.
                    List<INominalBody> nomBodies = new List<INominalBody>();
                    // OfType also drops null entries, so a null in faceEvals never reaches the
                    // blocking code.
                    List<INominalFace> nomFaces = faceEvals.OfType<INominalFace>().ToList();
                    List<IEvaluation> sweepFaces = new List<IEvaluation>();
                    CreateOrUpdateBlockingSettings(nomBodies, nomFaces, sweepFaces, settingsDict, true);
                    break;
            }
        }

        /// <summary>
        /// Runs in this order: settings commands, an optional solid-to-sheet block conversion,
        /// block deletion when decomposition inputs are present, blocking recreation, display
        /// validation, and a status report. When no bodies are passed, every body-level step uses
        /// the parent bodies of the faces. The external-file branch returns early after the
        /// settings commands and block deletion have already run.
        /// </summary>
        public void CreateOrUpdateBlockingSettings(ICollection<INominalBody> nomBodies,
                                                    ICollection<INominalFace> nomFaces,
                                                    ICollection<IEvaluation> sweepFaces,
                                                    Dictionary<string, string> settingsDict, bool isSurfaceBlocking)
        {
            // Returns with no effect when there are neither bodies nor faces; sweepFaces alone
            // starts nothing.
            if (!nomBodies.Any() && !nomFaces.Any())
                return;

            // Settings commands
            var commands = new List<ICommand>();

            // Apply Bodies if any
            if (nomBodies.Any())
                commands.Add(new AmiMeshBodiesSettingsCommand(Window, nomBodies, settingsDict, sweepFaces));

            #region SetBlockedModel
            // Faces also push settings onto their parent bodies. Null parents are skipped, and so
            // are bodies whose stored settings already say Standard decomposition.
            if (nomFaces.Any())
            {
                var nomBodiesFromFaces = new List<INominalBody>();

                // Get body of faces
                foreach (INominalFace nomFace in nomFaces)
                {
                    INominalBody body = nomFace.Parent;
                    if (body is null)
                        continue;

                    IAnalysisMeshBodySettings bodySettings = AnalysisMeshBodySettings.GetSettings(body);
                    if (bodySettings is not null)
                        if (!(bodySettings.BlockingDecomposition is null) && bodySettings.BlockingDecomposition == BlockingDecompositionType.Standard)
                            continue;

                    // AddUnique keeps each body once when several selected faces share the same
                    // parent.
                    nomBodiesFromFaces.AddUnique(body);
                }

                // The body command is added before the face command, so body settings apply first
                // inside the combined command; no sweep faces are passed for bodies found through
                // faces.
                if (nomBodiesFromFaces.Any()) commands.Add(new AmiMeshBodiesSettingsCommand(Window, nomBodiesFromFaces, settingsDict, null));
                commands.Add(new AmiMeshFaceSettingsCommand(Window, nomFaces, settingsDict, false, false));
            }
            #endregion

            #region Execute Commands
            // All settings commands run as one command array named after the first command.
            // Example: two bodies plus faces give one body command for the bodies, one for the
            // face parents and one face command, all executed together.
            if (commands.Any()) Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
            #endregion

            // Blocks are deleted and rebuilt from scratch only when one of these four keys is
            // present; a null dictionary gives false. Example: a dictionary holding only
            // "ElementShape" leaves existing blocks in place.
            bool applyDecomposition = settingsDict is null ? false : settingsDict.ContainsKey("BlockingDecomposition") || 
                                                                     settingsDict.ContainsKey("DefeaturingTolerance") ||
                                                                     settingsDict.ContainsKey("ConnectTolerance") || 
                                                                     settingsDict.ContainsKey("CartesianSize");
            #region Hex set type execution
            var nomBodiesIfModified = new Collection<INominalBody>();

            #region In case of ElementShapeType, recalculate valid block volume HexaBlockType
            if (settingsDict is not null && settingsDict.ContainsKey("ElementShape"))
            {
                // The parse result is ignored. If parsing fails, elementShape holds the enum's
                // default value, and that value is compared with HexDominant.
                Enum.TryParse<ElementShapeType>(settingsDict["ElementShape"], out var elementShape);

                if (elementShape == ElementShapeType.HexDominant)
                {
                    // Only bodies passed in directly are checked here, not the parents of faces.
                    // Blocking is looked up on the master of each body.
                    foreach (INominalBody nomBody in nomBodies)
                    {
                        IBlocking blocking = Blocking.GetBlocking(Occurrence.GetMaster(nomBody));
                        if (blocking == null)
                            continue;

                        foreach (IBlockVolume blockVolume in blocking.BlockVolumes)
                        {
                            // The first Solid block volume found is converted to SolidSheet
                            // through its first block face. The break then stops the search, so
                            // each blocking gets at most one conversion.
                            if (blockVolume.HexaBlockType == HexaBlockType.Solid)
                            {
                                IBlockFace bockFace = blockVolume.BlockFaces.First();
                                if (bockFace == null)
                                    continue;

                                List<IEvaluation> changeable = new List<IEvaluation>() { bockFace };
                                Session.Current.ExecuteCommand(new ConvertBlockTypeCommand(Window,
                                                                                           changeable,
                                                                                           ConvertBlockType.SolidSheet,
                                                                                           null, null, false, 0.05));
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            #region Delete blocks if decomposition is changed
            // A body counts as having decomposition as soon as it has blocking, even if it has no
            // block material; only the block volumes of a found material are collected for
            // deletion.
            Collection<INominalBody> nomBodiesWithDecomposition = new Collection<INominalBody>();
            if (applyDecomposition)
            {
                Collection<IEvaluation> blockedTopos = new Collection<IEvaluation>();

                foreach (var nomBody in nomBodies)
                {
                    IBlocking blocking = Blocking.GetBlocking(Occurrence.GetMaster(nomBody));
                    if (blocking == null)
                        continue;

                    nomBodiesWithDecomposition.AddUnique(nomBody);

                    IBlockMaterial material = blocking.GetBlockMaterial(nomBody);
                    if (material == null)
                        continue;

                    foreach (IBlockVolume blockVolume in material.BlockVolumes)
                        blockedTopos.AddUnique(blockVolume);
                }

                // Delete blocking only
                if (nomBodiesWithDecomposition.Any())
                {
                    // Deletion runs as a single task command under the delete command's name
                    // whenever any body had blocking, even if no block volumes were collected. The
                    // chosen setting keeps preserved blocking meshes.
                    Session.Current.ExecuteCommand(DeleteObjectsCommand.CommandName, new Task(() => AmiMeshingToolHelper.DeleteBlocksAndMeshOnTopos(blockedTopos, Window, DeleteMeshSetting.DoNotOverridePreservedBlockingMesh, false, true)));
                }
            }
            #endregion

            
            // Collects the inputs for CreateBlockingCommand; mesherIdCollection is passed empty.
            var nomFacesTemp = new Collection<INominalFace>(); // Selected faces of blocked bodies
            var mesherIdCollection = new Collection<IMesh>();
            Collection<ICommand> commandCollection = new Collection<ICommand>(); // Command collection set

            // Only the face-only branch below sets this, and it also stops the later solid-body
            // test from turning on surface blocking.
            bool isCreating = false; // True when the blocking is driven by face selections

            bool setAutoBlocking = false;
            BlockingInitType blockingInitType = BlockingInitType.BlockModel;

            // The block modeler is fetched once. If it exists, every body or face with blocking
            // sets setAutoBlocking and reads the init type from its own blocking, so with several
            // the last one wins.
            var blockModeler = BlockingHelper.GetBlockModeler(Window);
            if (nomBodies.Any())
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    IBlocking blocking = Blocking.GetBlocking(Occurrence.GetMaster(nomBody));
                    if (blocking is null)
                        continue;

                    // The body is stored as passed, possibly an occurrence, while the blocking
                    // lookup uses its master.
                    nomBodiesIfModified.AddUnique(nomBody);
                    if (blockModeler != null)
                    {
                        setAutoBlocking = true;
                        blockingInitType = Blocking.GetBlockingInitType(blockModeler, blocking);
                    }
                }
            }

            // Case: No body selections, use the parent bodies of the selected faces
            if (!nomBodies.Any() && nomFaces.Any())
            {
                // Runs only when no bodies were selected. For each face whose parent master has
                // blocking, the parent body is marked for rebuilding and the face is kept for
                // creation. The face's mesh sizes are updated right away through its own command,
                // before blocking is rebuilt.
                foreach (INominalFace nomFace in nomFaces)
                {
                    INominalBody occurrence = nomFace.Parent;
                    INominalBody nomBody = Occurrence.GetMaster(occurrence);
                    IBlocking blocking = Blocking.GetBlocking(nomBody);

                    if (blocking is null)
                        continue;

                    nomBodiesIfModified.AddUnique(nomFace.Parent);
                    nomFacesTemp.AddUnique(nomFace);
                    isCreating = true; // Blocking Tool face creation triggered

                    // A fresh collection is created inside the loop, so each queued task captures
                    // its own face and blocking.
                    var nomFaceEvals = new Collection<IEvaluation> { nomFace };
                    Session.Current.ExecuteCommand("update Mesh", new Task(() => BlockingHelper.SetEvalsWithUpdatedMeshSizes(nomFaceEvals, false, blocking)));

                    if (blockModeler != null)
                    {
                        setAutoBlocking = true;
                        blockingInitType = Blocking.GetBlockingInitType(blockModeler, blocking);
                    }
                }
            }

            // The debug option is read once and passed to CreateBlockingCommand.
            bool logFile = BlockingDebugOptions.CreateLogFile;

            // If blocking is not face driven and not already marked as surface blocking, it
            // becomes surface blocking unless at least one body passes IsSolidBody. An empty body
            // list also turns it on.
            if (!isCreating && !isSurfaceBlocking)
            {
                bool are1DOr2DBodies = nomBodies.Any(item => item is not null && AmiMeshSettingsHelper.IsSolidBody(item));
                if (!are1DOr2DBodies)
                    isSurfaceBlocking = true;
            }

            // Special setting to determine the type of decomposition for blocking
            int? selectedDecompositionType = AmiMeshSettingsHelper.ResolveIntegerProperty
                                            (AnalysisMeshSettingsParameterType.BlockingDecomposition, nomBodiesIfModified);

            // The decomposition stored across the affected bodies is resolved first, and ThinSweep
            // is treated as MultiZone. An explicit "BlockingDecomposition" entry, parsed as an
            // integer, then overrides the stored value.
            if (selectedDecompositionType == (int)BlockingDecompositionType.ThinSweep)
                selectedDecompositionType = (int)BlockingDecompositionType.MultiZone;

            if (settingsDict is not null && settingsDict.ContainsKey("BlockingDecomposition"))
                selectedDecompositionType = Convert.ToInt32(settingsDict["BlockingDecomposition"]);


            // Without an init type from the block modeler, the init type follows the surface flag.
            // The switch below overrides either choice for any decomposition it lists.
            if (!setAutoBlocking)
                blockingInitType = isSurfaceBlocking ? BlockingInitType.Automatic : BlockingInitType.BlockModel;

            MappingType mappingType = MappingType.NoGeometryMapping;

            // Maps the decomposition type to an init type and a mapping type. Example: Standard on
            // a solid body gives BlockModel with SweepAndRemapping. BiggestBoundingBoxGap gives
            // Empty and Load gives ExternalDocument whatever the surface flag is. A null or
            // unlisted value keeps the earlier init type and no geometry mapping.
            if (selectedDecompositionType is not null)
            {
                switch (selectedDecompositionType)
                {
                    case (int)BlockingDecompositionType.MultiZone:
                    case (int)BlockingDecompositionType.LinkedAuto:
                    case (int)BlockingDecompositionType.BlockModel:
                    case (int)BlockingDecompositionType.Aggressive:
                    case (int)BlockingDecompositionType.LinkedAggressive:
                        blockingInitType = isSurfaceBlocking ? BlockingInitType.Automatic : BlockingInitType.BlockModel;
                        mappingType = MappingType.NoGeometryMapping;
                        break;
                    case (int)BlockingDecompositionType.LinkedBlocking:
                    case (int)BlockingDecompositionType.Cartesian:
                        blockingInitType = isSurfaceBlocking ? BlockingInitType.Automatic : BlockingInitType.BlockModel;
                        mappingType = MappingType.AutoMappingEdges;
                        break;
                    case (int)BlockingDecompositionType.Standard:
                        blockingInitType = isSurfaceBlocking ? BlockingInitType.Automatic : BlockingInitType.BlockModel;
                        mappingType = MappingType.SweepAndRemapping;
                        break;
                    case (int)BlockingDecompositionType.BiggestBoundingBoxGap:
                        blockingInitType = BlockingInitType.Empty;
                        mappingType = MappingType.NoGeometryMapping;
                        break;
                    case (int)BlockingDecompositionType.Load:
                        blockingInitType = BlockingInitType.ExternalDocument;
                        mappingType = MappingType.NoGeometryMapping;
                        break;
                    default:
                        break;
                }
            }

            string fullExternalFilePath = null;

            // ExternalDocument asks the user for a file. Cancelling returns silently, and a path
            // that does not exist reports an error and returns; in both cases no blocking is
            // created.
            if (blockingInitType == BlockingInitType.ExternalDocument)
            {
                fullExternalFilePath = FileHelper.GetOpenFileNameFromUser(dialog =>
                {
                    dialog.Title = Resources.BrowseForExternalDocument;
                    dialog.Filter = Resources.AmiAddToolLoadBlockingFilter;
                });

                if (string.IsNullOrEmpty(fullExternalFilePath))
                    return;
                else if (!File.Exists(fullExternalFilePath))
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.AmiAddToolCannotFindBlockingFile, StatusMessageType.Error, (ICollection<IEvaluation>)null);
                    return;
                }
            }

            MeshBasedDefeaturingType preInitializedDefeaturingType = MeshBasedDefeaturingType.DoNotDefeaturize;
            // Enum.TryParse accepts numeric strings, so the fallback is the integer value of
            // DoNotDefeaturize. That type is used when the key is missing or its value cannot be
            // parsed.
            if (!Enum.TryParse(settingsDict.ContainsKey("MeshBasedDefeaturing") ? settingsDict["MeshBasedDefeaturing"] :
                                               Convert.ToString((int)MeshBasedDefeaturingType.DoNotDefeaturize),
                                               out preInitializedDefeaturingType))
                preInitializedDefeaturingType = MeshBasedDefeaturingType.DoNotDefeaturize;

            // Same parsing for the Cartesian size type, with the same fallback.
            MeshBasedDefeaturingType preInitializedCartesianType = MeshBasedDefeaturingType.DoNotDefeaturize;
            if (!Enum.TryParse(settingsDict.ContainsKey("CartesianSizeType") ? settingsDict["CartesianSizeType"] :
                                               Convert.ToString((int)MeshBasedDefeaturingType.DoNotDefeaturize),
                                               out preInitializedCartesianType))
                preInitializedCartesianType = MeshBasedDefeaturingType.DoNotDefeaturize;

            // The tolerance is read from CartesianSize for Cartesian mapping and from
            // DefeaturingTolerance otherwise. It stays 0 when the key is missing or its value does
            // not parse.
            double meshBasedDefeaturingTolerance = 0;

            if (mappingType == MappingType.Cartesian)
            {
                if (settingsDict.ContainsKey("CartesianSize") && !double.TryParse(settingsDict["CartesianSize"], out meshBasedDefeaturingTolerance))
                    meshBasedDefeaturingTolerance = 0;
            }
            else
            {
                if (settingsDict.ContainsKey("DefeaturingTolerance") && !double.TryParse(settingsDict["DefeaturingTolerance"], out meshBasedDefeaturingTolerance))
                    meshBasedDefeaturingTolerance = 0;
            }

            // Which defeaturing type applies depends on the decomposition being Cartesian, not on
            // the mapping type.
            MeshBasedDefeaturingType preInitializedType = selectedDecompositionType == (int)BlockingDecompositionType.Cartesian ? 
                                                                                        preInitializedCartesianType : preInitializedDefeaturingType;
            // Sweep path thickness
            double sweepPathThickness = 0;
            // Thickness and the sweep division count default to 0 when absent or not parseable.
            if (settingsDict.ContainsKey("Thickness") && !double.TryParse(settingsDict["Thickness"], out sweepPathThickness))
                sweepPathThickness = 0;

            int sweepNumSegment = 0;
            if (settingsDict.ContainsKey("SweepNumDivisions") && !int.TryParse(settingsDict["SweepNumDivisions"], out sweepNumSegment))
                sweepNumSegment = 0;

            // The defeaturing type can replace the parsed tolerance. Example: a tolerance of "0.2"
            // stays 0.2 under Actual, becomes -1.0 under DoNotDefeaturize, and becomes 0.0 under
            // DefeaturingTolerance.
            switch (preInitializedType)
            {
                case MeshBasedDefeaturingType.DoNotDefeaturize:
                    meshBasedDefeaturingTolerance = -1.0;
                    break;
                case MeshBasedDefeaturingType.DefeaturingTolerance:
                    meshBasedDefeaturingTolerance = 0.0;
                    break;
                case MeshBasedDefeaturingType.Actual:
                default:
                    break;
            }

            // The flag is raised only while the create blocking command runs and is cleared right
            // after it.
            BlockingHelper.DisableCommandCompleted = true;

            // Sweep source faces are resolved from the same bodies that will be rebuilt.
            ICollection<INominalFace> nomBodiesSweep = AmiMeshSettingsHelper.GetBlockingSweepSourceFaces(nomBodiesIfModified);
            // A blocking command is created only when at least one body or face parent had
            // blocking. It carries the face selections and the isCreating flag for face-driven
            // creation.
            if (nomBodiesIfModified.Any())
                commandCollection.Add(new CreateBlockingCommand(Window,
                                                                    nomBodiesIfModified,
                                                                    mesherIdCollection,
                                                                    nomFacesTemp,
                                                                    nomBodiesSweep,
                                                                    blockingInitType,
                                                                    mappingType,
                                                                    true,
                                                                    logFile,
                                                                    fullExternalFilePath,
                                                                    meshBasedDefeaturingTolerance,
                                                                    isCreating,
                                                                    null,
                                                                    false,
                                                                    sweepPathThickness,
                                                                    sweepNumSegment,
                                                                    false));

            // The collection holds at most one command here; it is still wrapped into a command
            // array named after that command.
            if (commandCollection.Any())
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commandCollection, commandCollection[0].Name));

            BlockingHelper.DisableCommandCompleted = false;
            #endregion

            #region Create or Update settings for Blocked or Mapped valid blocking parts
            // Blockings are collected again after recreation so each affected display is validated
            // against the new blocks; AddUnique validates a blocking shared by several faces only
            // once.
            var nomBodyWithBlocking = new Collection<IBlocking>();
            if (nomBodies.Any())
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    IBlocking blocking = Blocking.GetBlocking(Occurrence.GetMaster(nomBody));
                    if (blocking is null)
                        continue;

                    nomBodyWithBlocking.AddUnique(blocking);
                }
            }

            // Mirrors the earlier face-only branch: face parents are used only when no bodies were
            // passed.
            if (!nomBodies.Any() && nomFaces.Any())
            {
                foreach (INominalFace nomFace in nomFaces)
                {
                    INominalBody nomBody = Occurrence.GetMaster(nomFace.Parent);
                    IBlocking blocking = Blocking.GetBlocking(nomBody);

                    if (blocking is null)
                        continue;

                    nomBodyWithBlocking.AddUnique(blocking);
                }
            }

            if (nomBodyWithBlocking.Any())
            {
                foreach (IBlocking blocking in nomBodyWithBlocking)
                    GraphicsSceneContext.GetBlockingDisplay(blocking).Validate();
            }

            #region Mesher status report update in terms of sweeping
            // The status report needs a Document; any other window document ends the method here.
            if (!(Window.Document is Document doc))
                return;

            var dmc = DocManager.Instance.GetContext(doc);
            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(Window);

            // Mesher results are reported only when a mesh modeler is available for the window.
            if (meshModeler != null)
                AmiMeshHelper.ReportStatus(meshModeler.Results, dmc);
            #endregion
            #endregion
        }
        #endregion

        /// <summary>
        /// First writes the chosen decomposition into the current setting value. For enhanced
        /// properties, the change is applied to the resolved selection when the resolved value is
        /// missing or different, or when the handler's stored setting disagrees with it; enhanced
        /// property changes are applied in every case. The combo and meshing type are refreshed
        /// last.
        /// </summary>
        public void SwitchNewDecompositionOption(BlockingDecompositionType decompositionType)
        {
            // Set Decomposition pull down menu value
            UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType.BlockingDecomposition, Convert.ToString((int)decompositionType), true);
            if (IsFromEnhancedProperties())
            {
                int? enhancedPropertiesValue = ResolveIntegerPropertyValue(AnalysisMeshSettingsParameterType.BlockingDecomposition);
                if (enhancedPropertiesValue is null || 
                    (int)decompositionType != enhancedPropertiesValue.Value ||
                    (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.BlockingDecomposition) &&
                     Handler.CurrentMeshSettings.BlockingDecomposition != (BlockingDecompositionType)enhancedPropertiesValue.Value))
                {
                    ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.BlockingDecomposition, Convert.ToString((int)decompositionType), ResolveSelectionForSettingsChange());
                }

                ApplySettingChangesForEnhancedProperties();
            }

            UpdateNewDecompositionValues();
        }

        /// <summary>
        /// Works out which decomposition to show, rebuilds the combo's option list, and sets the
        /// meshing type to match. Nothing happens until the decomposition control is initialized.
        /// </summary>
        private void UpdateNewDecompositionValues()
        {
            if (!IsNewDecompositionInitialized)
                return;

            // These four options are fixed as enabled; only the bounding box option depends on the
            // advanced tools setting.
            bool isAutomaticDecompositionEnabled = true;
            bool isAggressiveDecompositionEnabled = true;
            bool isFreeDecompositionEnabled = true;
            bool isStandardDecompositionEnabled = true;
            bool isBoundingBoxDecompositionEnabled = UserSettings.Default.BlockingSettings.EnableAdvancedTools;

            BlockingDecompositionType? blockingDecompositionType = new BlockingDecompositionType?();

            // If the selection is valid, an active value exists and the current settings hold no
            // decomposition, the active value is kept. Under Ami meshing, ThinSweep is shown as
            // MultiZone.
            if (Handler.IsValidMeshingSelection && ActiveBlockingDecomposition.HasValue && Handler.CurrentMeshSettings is not null &&
                Handler.CurrentMeshSettings.BlockingDecomposition is null)
            {
                blockingDecompositionType = new BlockingDecompositionType?(Handler.BlockingMeshingType == BlockingMeshingType.Ami && ActiveBlockingDecomposition == BlockingDecompositionType.ThinSweep ? BlockingDecompositionType.MultiZone : ActiveBlockingDecomposition.Value);
            }
            else
            {
                // Otherwise the decomposition in the current settings wins, with the setting's
                // default value as the fallback.
                int? defaultValueOfT = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.BlockingDecomposition);
                BlockingDecompositionType? defaultdecompositiontype =  !defaultValueOfT.HasValue ? new BlockingDecompositionType?() : (BlockingDecompositionType)defaultValueOfT.GetValueOrDefault();

                ActiveBlockingDecomposition = Handler.CurrentMeshSettings is not null && Handler.CurrentMeshSettings.BlockingDecomposition.HasValue.Equals(true) ? Handler.CurrentMeshSettings.BlockingDecomposition : defaultdecompositiontype;

                // BiggestBoundingBoxGap and Load appear in the list only with advanced tools, so
                // without them these values fall back to the default.
                if (ActiveBlockingDecomposition.HasValue && !UserSettings.Default.BlockingSettings.EnableAdvancedTools && 
                    (ActiveBlockingDecomposition == BlockingDecompositionType.BiggestBoundingBoxGap || 
                     ActiveBlockingDecomposition == BlockingDecompositionType.Load))
                    ActiveBlockingDecomposition = defaultdecompositiontype;
                
                blockingDecompositionType = ActiveBlockingDecomposition;

                // If no value can be resolved, the method returns and the combo is left as it is.
                if (!blockingDecompositionType.HasValue)
                    return;
            }
            BlockingDecompositionType valueOrDefault = blockingDecompositionType.GetValueOrDefault();
            List<string> stringList = new List<string>();

            #region List decomposition options
            // None is offered only under the incubator option or the legacy check; the other
            // entries follow the flags above, and Cartesian and ThinSweep are always listed.
            if (IncubatorOptions.MelmedexAutoMeshing || LegacyBehavior.IsLegacy(1.322))
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionNone);
            if (isAutomaticDecompositionEnabled)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionBlockingAutomatic);
            if (isStandardDecompositionEnabled)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionStandard);
            if (isAggressiveDecompositionEnabled)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionAggressive);
            if (isFreeDecompositionEnabled)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionFree);
            if (isBoundingBoxDecompositionEnabled)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionBoundingBox);
            stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionCartesian);
            stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionThinSweep);
            if (UserSettings.Default.BlockingSettings.EnableAdvancedTools)
                stringList.Add(Resources.MeshingAddMeshToolOptionDecompositionLoad);
            #endregion
            string currentDecompositionString = GetCurrentDecompositionString(valueOrDefault);

            #region Reset Combo options
            // Items are replaced only when the option list has changed; otherwise only the
            // selected value is updated, and only if it differs. Null items also fall through to
            // setting the value.
            if (!(DecompositionCombo.Items is null) && !DecompositionCombo.Items.SequenceEqual(stringList))
                DecompositionCombo.SetItems(stringList, currentDecompositionString);
            else if (DecompositionCombo.Value != currentDecompositionString)
                DecompositionCombo.SetValue(currentDecompositionString);
            #endregion

            // ThinSweep switches the tool to swept meshing and every other value to blocking,
            // which decides the path CreateOrUpdateFaceSettings takes.
            SwitchMeshingType(valueOrDefault != BlockingDecompositionType.ThinSweep ? MeshingType.Blocking : MeshingType.Swept);

            // The resolved value is written back only when the settings hold no decomposition, so
            // an explicit stored choice is never replaced.
            if (Handler.CurrentMeshSettings is not null)
            {
                if (Handler.CurrentMeshSettings.BlockingDecomposition is null)
                    Handler.CurrentMeshSettings.BlockingDecomposition = new BlockingDecompositionType?(valueOrDefault);
            }
        }
        #endregion
    }
}
