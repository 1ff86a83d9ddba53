using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Does the work behind MeshMethods (as V19's MeshMethodsStatic).
    /// </summary>
    internal class MeshMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Splits the selection into direct (AMI) meshing and block meshing, then runs each as one
        /// undoable command array.
        /// </summary>
        public void CreateMesh(Window window, ICollection<IDocObject> objects)
        {
            var winOrig = Window.Unwrap("window", window);
            var origObjects = DocObjectGeneral.Unwrap("objects", objects);

            // Windows and objects are captured.
            if (origObjects.FirstOrDefault() is null)
            {
                return;
            }

            // Meshing may be loaded on demand, so it is enabled before any meshing command is
            // built.
            InitializeDelayedLoadedMeshing();

            // Split up user selection by type.
            var inputBodies = origObjects.OfType<INominalBody>().ToList();
            var inputFaces = origObjects.OfType<INominalFace>().ToList();
            var inputMeshes = origObjects.OfType<IMesh>().ToList();

            List<ICommand> printCommand = new List<ICommand> { };
            List<ICommand> blockCommand = new List<ICommand> { } ;
            // Bodies for each type of meshing to be executed.
            var bodySet = inputBodies.GetBodiesforDirectMeshing(); // for AMI Meshing
            var blockBodySet = inputBodies.GetBodiesforBlockMeshing(); // for Blocking Meshing
            var faceBodySet = inputFaces.GetBodiesforBlockMeshing(); // for Blocking Meshing

            // Body settings are initialised for the selected bodies; selected faces are only used
            // when no bodies were selected.
            if (inputBodies.Any())
            {
                if (bodySet.Any() || (!blockBodySet.Any() && !faceBodySet.Any()))
                    printCommand.Add(winOrig.CalculateDefaultsAndInitializeBodySettings(inputBodies));
                else
                    blockCommand.Add(winOrig.CalculateDefaultsAndInitializeBodySettings(inputBodies));
            }
            else
                if (faceBodySet.Any())
            {
                blockCommand.Add(winOrig.CalculateDefaultsAndInitializeBodySettings(faceBodySet));
            }

            // If neither set picks up a body, every selected body falls back to direct meshing.
            if (!bodySet.Any() && !blockBodySet.Any() && !faceBodySet.Any())
            {
                // When no body commands are to be executed,
                // create AMI Meshing commands for all input bodies.
                bodySet.AddUnique(inputBodies); // for AMI Meshing
            }

            if (bodySet.Any())
            {
                // AMI Meshing for Bodies. (body-by-body)
                List<IEvaluation> evalBodies = new List<IEvaluation>();
                foreach (INominalBody body in bodySet)
                {
                    evalBodies.Add((IEvaluation)body);
                }

                printCommand.Add(new AmiMeshBodiesCommand(winOrig, evalBodies));


                // The mesh is refreshed only if the command array ran.
                if (UserInterface.Session.Current.ExecuteCommand(
                     CommandArrayCommand.MakeCommandFromCommands(printCommand, "Add Bodies")))
                {
                    UpdateMesh();
                }
            }

            // Startup Toolset(Blocking) or Melmedex Standard Toolset.
            if (blockBodySet.Any() || faceBodySet.Any() || inputMeshes.Any())
            {
                {
                    // Auto blocking is preferred when faces were selected, or when no selected
                    // body is solid.
                    var startupMeshModePreference = faceBodySet.Any();
                    var hasSolidBodies = inputBodies.Any(item => item is not null && AmiMeshSettingsHelper.IsSolidBody(item));
                    if (!startupMeshModePreference && !hasSolidBodies)
                    {
                        startupMeshModePreference = true;
                    }

                    // Selected faces override the body-based blocking set, so bodies owning those
                    // faces are blocked instead.
                    if (faceBodySet.Any())
                    {
                        blockBodySet = faceBodySet;
                    }
                    // Run Blocking
                    {
                        var vBodies = new Collection<INominalBody>();
                        var vNoHoleFaces = new Collection<INominalFace>();
                        var vSweepSourceFaces = new Collection<INominalFace>();
                        BlockingDecompositionType? decompositionType = BlockingDecompositionType.Hex; //ant_hex default value Type
                        double? defeaturingTolerance = null;
                        BlockingInitType blockingInitType = BlockingInitType.ProtoType; //default is protoType
                        bool generateAnnulusMesh = false;
                        string targetMeshFolder = null;
                        var logFile = BlockingDebugOptions.CreateLogFile;

                        foreach (INominalBody body in blockBodySet)
                        {
                            var settings = AnalysisMeshBodySettings.GetSettings(body);

                            decompositionType = settings.BlockingDecomposition;

                            blockingInitType = BlockingHelper.GetBlockingInitType(body, decompositionType);
                            if (blockingInitType == BlockingInitType.ProtoType && startupMeshModePreference)
                            {
                                blockingInitType = BlockingInitType.AutoBlocking;
                            }
                            // When solid bodies are present, a body that would be auto-blocked is
                            // left out of blocking.
                            if (hasSolidBodies && blockingInitType == BlockingInitType.AutoBlocking) continue;
                            vBodies.AddUnique(body);

                            // Gather info for block body.
                            if (inputFaces.Any() && AmiMeshSettingsHelper.IsSolidBody(body))
                            {
                                if (blockingInitType == BlockingInitType.AutoBlocking)
                                {
                                    // Selected faces on the same body become no-hole faces, and
                                    // only for auto blocking.
                                    foreach (INominalFace face in inputFaces)
                                    {
                                        if (body == face.Parent)
                                        {
                                            vNoHoleFaces.AddUnique(face);
                                        }
                                    }
                                }
                            }

                            vSweepSourceFaces.AddUnique(settings.SweepSourceFaces);

                            // -1 stands for "no tolerance set" when the body has none.
                            double defeaturingToleranceSetting = settings.DefeaturingTolerance.HasValue ? settings.DefeaturingTolerance.Value : -1;

                            // Defeaturing tolerance is the same for all Blocking bodies.
                            if (!defeaturingTolerance.HasValue)
                            {
                                defeaturingTolerance = defeaturingToleranceSetting;
                            }

                            // Once annulus meshing is on, it stays on; any later body, even one
                            // with the setting false, keeps it true.
                            if (generateAnnulusMesh == false && settings.CreateOGridInflation.HasValue)
                            {
                                generateAnnulusMesh = settings.CreateOGridInflation.Value;
                            }
                            else if (generateAnnulusMesh)
                            {
                                generateAnnulusMesh = true;
                            }
                        }

                        //Give the mesh defeaturing tolerance if there are no block bodies
                        if (inputMeshes.Any() && defeaturingTolerance == null)
                        {
                            defeaturingTolerance = -1;
                        }
                        var mappingType = BlockingHelper.GetMappingType(decompositionType);

                        // The blocking command always uses the last body's decomposition and init
                        // type, even when vBodies is empty.
                        blockCommand.Add(new CreateBlockingCommand(InteractionWindow.ActiveWindow, vBodies, inputMeshes, vNoHoleFaces, vSweepSourceFaces, blockingInitType, mappingType, generateAnnulusMesh, logFile, targetMeshFolder, defeaturingTolerance ?? -1, false, null, false, 0, 0, false));

                        if (blockCommand.Any())
                        {
                            UserInterface.Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(blockCommand, "Add Blockbodies"));
                        }
                        
                        // Without advanced tools, the region mesh is created for the new blockings
                        // right away.
                        if (UserSettings.Default.BlockingSettings.EnableAdvancedTools == false)
                        {
                            BlockingHelper.EnsureRegionMeshExistsForBlockings(winOrig, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns early when there is no document or mesh modeler, so this can be called before
        /// meshing is set up.
        /// </summary>
        public void UpdateMesh()
        {
            var window = Window.Unwrap("window", Window.ActiveWindow);
            var document = (OblaLio.Document)window.Document;

            if (document is null)
            {
                return;
            }

            if (MelmedexSessionModelManager.Instance.GetDocMeshModeler(document) is null)
            {
                return;
            }

            InitializeDelayedLoadedMeshing();

            // Background meshing stays off during the refresh and goes back to its earlier state
            // afterwards, even if the refresh throws.
            using (new BackgroundMeshingDisabler())
            {
                {
                    AmiMeshHelper.UpdateTrackers(true);
                    AmiMeshHelper.UpdateMesh(document);
                    BlockingHelper.UpdateBlockingsMeshDisplay(document);
                    if (UserSettings.Default.BlockingSettings.EnableAdvancedTools == false)
                    {
                        BlockingHelper.EnsureRegionMeshExistsForBlockings(window, true);
                    }
                }
            }
        }

        /// <summary>
        /// When meshing is loaded on demand, runs the command that loads it; otherwise it is loaded
        /// already and nothing is done.
        /// </summary>
        public void InitializeDelayedLoadedMeshing()
        {
            if (!IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad)
            {
                return;
            }

            if (UICommandManager.Instance.GetUICommand("Ami.EnableMeshing") is not null)
            {
                UICommandManager.Instance.ExecuteUICommand("Ami.EnableMeshing");
            }
        }

        /// <summary>
        /// Saves the active window's document as a compressed Fluent mesh (as V19's SaveFluentMesh).
        /// </summary>
        public int SaveFluentMesh(string path)
        {
            return OblaLio.Commands.BlockingHelper.SaveMesh((OblaLio.Document)Window.Unwrap("window", Window.ActiveWindow).Document, path, "Fluent", true);
        }

        /// <summary>
        /// Saves the background-meshing flag, sets it to true, and puts the saved value back when
        /// disposed.
        /// </summary>
        internal class BackgroundMeshingDisabler : IDisposable
        {
            private readonly bool _isBackgroundMeshingDisabled;
            public BackgroundMeshingDisabler()
            {
                _isBackgroundMeshingDisabled = AmiMeshHelper.GetDisableMeshingBackground();
                AmiMeshHelper.SetDisableMeshingBackground(true);
            }

            public void Dispose()
            {
                AmiMeshHelper.SetDisableMeshingBackground(_isBackgroundMeshingDisabled);
            }
        }
    }
}
