/*
 * Keeps the meshing module in step with session events: clip-plane section cuts, mesh display,
 * undo/redo data for the mesh inputs, and mesh settings carried over when bodies, faces or edges
 * are rebuilt. The session-updated handler runs the clip-plane step first, then the mesh-control
 * tracker step, then refreshes the display; on undo or redo it also queues a blocking display
 * refresh. Nominal body tracking events carry a map from each tracked body, face or edge to its
 * survivors, and the handlers copy mesh settings, mesh controls and blocking data from each item
 * onto those survivors. Meshing licence state is shared through MeshingLicensingChecked, which is
 * set on a successful take and cleared on release or failure. The remaining members register
 * ribbon command handlers and expose display flags.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.SessionCore;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;
using UpdatedOriginator = OblaLio.SessionCore.UpdatedOriginator;
using NominalBodyTrackingEventArgs = OblaLio.SessionCore.NominalBodyTrackingEventArgs;

namespace OblaLio
{
    // This module handles the Melmedex Meshing Ribbon tab UI
    internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
    {
        /// <summary>
        /// Runs once per type, so the highlighting overlay handler is subscribed to the static
        /// delegate a single time however many module instances exist.
        /// </summary>
        static MelmedexMeshingModule()
        {
            // Goes through the AutoUpdate setter, so the graphics scene is notified only when
            // BlockingMeshSettings.AutoUpdate was not already true.
            AutoUpdate = true;
            IsBlockingHydra = false;
            AmiMeshHelper.UpdateMeshHighlightingDelegate += UpdateMeshHighlightingOverlay;
        }

        /// <summary>
        /// Initial method to update the appearance of elements in the scene.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="updatedEventArgs"></param>
        public void UpdateMeshForSessionUpdated(object sender, UpdatedEventArgs updatedEventArgs)
        {
            // Both steps return early when no window is active. They run before the display
            // refresh below, so that refresh sees clip planes and tracker state that are already
            // updated.
            UpdateClipPlaneForSessionUpdated(sender, updatedEventArgs);
            UpdateMeshControlTrackersForSessionUpdated(sender, updatedEventArgs);

            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                AmiMeshHelper.UpdateMeshDisplayIfNecessary(window);
                // Only undo and redo queue the blocking refresh. It is appended to the session as
                // a command named "Update Blocking" rather than run inline, and the cached blocked
                // topologies are rebuilt with both flags false.
                if (updatedEventArgs.Originator == UpdatedOriginator.Undo || updatedEventArgs.Originator == UpdatedOriginator.Redo)
                {
                    // The lambda captures this window, so the queued refresh targets the window
                    // that was active when the event arrived.
                    Session.Current.AppendCommand("Update Blocking", () => BlockingHelper.UpdateBlockingMeshDisplayIfNecessary(window));
                    OblaLio.Commands.BlockingHelper.UpdateCachedBlockedTopos(window.Document, false, false);
                }
            }
        }

        /// <summary>
        /// UI command handler. It does nothing while either module's DisableCommandCompleted flag
        /// is set. It acts only for the three clip-plane commands and forces validation of the
        /// section cuts.
        /// </summary>
        private void UpdateClipPlanesForUICommand(object sender, EventArgs e)
        {
            if (AmiMeshHelper.DisableCommandCompleted || MelmedexModelingModule.DisableCommandCompleted) return;

            // A sender that is not a UICommand gives null here and is ignored by the check below.
            UICommand command = sender as UICommand;
            if (command == null || !IsValidUICommandForClipPlaneUpdate(command))
            {
                return;
            }

            UpdateClipPlanesForMesh(true);
        }

        /// <summary>
        /// Decides whether a session update must rebuild the mesh section cuts. Undo and redo
        /// always do so. Any other update needs an active transform tool or transform command, plus
        /// at least one selected planar datum that the window uses as a clip plane.
        /// </summary>
        private void UpdateClipPlaneForSessionUpdated(object sender, UpdatedEventArgs updatedEventArgs)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            // Reconstitute our updated clip planes.
            if (updatedEventArgs.Originator == UpdatedOriginator.Undo || updatedEventArgs.Originator == UpdatedOriginator.Redo)
            {
                // The window's clip datums are re-read before the section cuts are rebuilt from
                // them; reversing these two calls would cut with the datums from before the undo
                // or redo.
                window.UpdateClipDatums();
                UpdateClipPlanesForMesh();
                return;
            }

            // Tools and commands (SM and Hydra) can update their placement by dragging, so update when updating them.
            TransformTool transformTool = ActiveTool as TransformTool;
            TransformCommand rigidCommand = Session.Current.CurrentCommand as TransformCommand;
            if (transformTool == null && rigidCommand == null)
            {
                return;
            }

            // If no clip plane datums are selected, we don't need to anything.
            if (!((IHasSelection)window.RootContext).Selection.Any(eval => eval is IDatumPlanarBase && ((IHostWindow)window).ClipDatums.ContainsKey(eval as IDatumPlanarBase)))
            {
                return;
            }

            // If our current command is a transform (move, size, etc...), we want to update these after it is committed, or if
            // we are doing a live update in hydra.
            if ((GraphicsSceneContext.IsMouseDrag == false && rigidCommand != null) || 
                (GraphicsSceneContext.IsMouseDrag) && IncubatorOptions.HydraClipPlaneDragUpdate)
            {
                // Reached when a transform command is active and no mouse drag is under way, or
                // during any drag while HydraClipPlaneDragUpdate is on. A drag with that option
                // off, or a transform tool alone with no command and no drag, skips the rebuild.
                UpdateClipPlanesForMesh();
            }
        }

        /// <summary>
        /// Runs before a commit and only reports deleted clip planes for the active window; it
        /// never sets e.Cancel, so the commit is not blocked.
        /// </summary>
        private void UpdateClipPlanesBeforeCommit(object sender, CancelEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                AmiMeshHelper.UpdateForClipPlanesDeleted(window);
            }
        }

        /// <summary>
        /// forceValidate is passed straight to UpdateSectionCutPlanes; it is true only for the
        /// clip-plane UI commands and false for session updates.
        /// </summary>
        private void UpdateClipPlanesForMesh(bool forceValidate = false)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            // With no clip datums and no current clip plane ids in the mesh outputs there is
            // nothing to cut, so all mesh controls are shown again. If the outputs still report
            // ids, the cut update still runs even with no datums.
            if (window.ClipDatums.IsEmpty() && !IsHydraMeshSectionsInitialized(window))
            {
                window.SetMelmedexMeshControlVisibility(MelmedexMeshControlVisibility.ShowAll, false);
                return;
            }

            AmiMeshHelper.UpdateSectionCutPlanes(window, forceValidate);
        }

        /// <summary>
        /// Exact, case-sensitive match on three command names; any other name gives false, and so
        /// does a name that differs only in letter case.
        /// </summary>
        private bool IsValidUICommandForClipPlaneUpdate(UICommand command)
        {
            return command.CommandName.Equals("ClipWithDatumPlane") ||
                   command.CommandName.Equals("ClipPlaneFlipDirection") ||
                   command.CommandName.Equals("ClipPlaneUnitePlanes");
        }
        
        /// <summary>
        /// False when the document has no mesh outputs. Otherwise true only if the outputs list at
        /// least one current clip plane id.
        /// </summary>
        private bool IsHydraMeshSectionsInitialized(IInteractionWindow window)
        {
            IAnalysisMeshOutputs outputs = AnalysisMeshDataContainer.GetOutputs(window.Document);
            return outputs != null && outputs.GetCurrentClipPlaneIds().Any();
        }

        /// <summary>
        /// Acts only on undo or redo. It first tells the mesh modeler to ignore mesh control
        /// tracker updates for this undo or redo. Then, on the document's undo-capable input
        /// container, it attempts recovery if the last undo or redo failed, and finally replays the
        /// stored entries.
        /// </summary>
        private void UpdateMeshControlTrackersForSessionUpdated(object sender, UpdatedEventArgs updatedEventArgs)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (updatedEventArgs.Originator == UpdatedOriginator.Undo || updatedEventArgs.Originator == UpdatedOriginator.Redo)
            {
                ILorlaLin modeler = AmiMeshHelper.GetMeshModeler(window);
                if (modeler != null)
                {
                    AmiMeshHelper.IgnoreMeshControlTrackerUpdatesForUndoRedo(modeler);
                }

                IDocument doc = window.Document;
                if (doc != null)
                {
                    IAnalysisMeshDataContainerUndoRedo undoRedoContainer = AnalysisMeshDataContainer.GetInputs(doc) as IAnalysisMeshDataContainerUndoRedo;
                    if (undoRedoContainer != null)
                    {
                        // Try to recover from undo/redo failure. Currently, failures during mesh pauses can occur due 
                        // to an occasional corruption in the data used for creating the undo/redo actions.
                        if (undoRedoContainer.DidUndoOrRedoFail)
                        {
                            // Recovery runs before ProcessStoredEntries, so the stored entries are
                            // replayed against the recovered data.
                            undoRedoContainer.TryRecoverFromUndoRedoFailure();
                        }

                        // Process the stored actions after the session has completed any undo/redo processing.
                        undoRedoContainer.ProcessStoredEntries();
                    }
                }
            }
        }
        
        /// <summary>
        /// On each committed command, records an undo action for the document's mesh inputs. It
        /// then refreshes the mesh driver only after guard checks on the model manager, the mesh
        /// modeler, the document type and the presence of blocking definitions.
        /// </summary>
        private void CurrentCommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            IAnalysisMeshInputs amc = AnalysisMeshDataContainer.GetInputs(window.Document);
            if (amc == null)
            {
                return;
            }

            IAnalysisMeshDataContainerUndoRedo undoRedoAmc = amc as IAnalysisMeshDataContainerUndoRedo;
            if (undoRedoAmc != null)
            {
                // This undo action is recorded whenever the inputs support undo, even when one of
                // the guards below returns before the mesh is refreshed.
                undoRedoAmc.AddAnalysisMeshDataContainerUndoAction();
            }

            IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(window.Document);
            ICyroTra amm = modelingData.DocumentModelManager;
            ILorlaLin amo = modelingData.DocumentMeshModeler;

            if (amm == null || !amm.IsInitialized || amo == null || amo.IsInitialized)
            {
                return;
            }

            Document doc = window.Document as Document;
            if (doc == null)
            {
                return;
            }

            // Walk.Filter keeps only IBlockingDef definitions; a document without any ends here
            // and the mesh is not refreshed.
            if (!Walk.Filter<IBlockingDef>(doc.Definitions).Any())
            {
                return;
            }

            // The mesh is flagged as needing an update before RefreshDriver is called with
            // ForceIfNecessary, so the driver sees it as out of date.
            amo.NeedUpdateMesh = true;
            amo.RefreshDriver(Melmedex.Common.Interop.AnsMeshingDriver.UpdateStateType.ForceIfNecessary, true);
        }

        /// <summary>
        /// Handles CurrentNominalBodyTracking events to propogate mesh controls between Nominal entities.
        /// </summary>
        private void CurrentNominalBodyTracking(object sender, NominalBodyTrackingEventArgs e)
        {
            // Tracking events are ignored when no window is active or the mesh is hidden.
            if (ActiveWindow == null)
            {
                return;
            }

            if (!ShowMesh)
            {
                return;
            }

            // Mesh settings and controls are transferred before blocking data is propagated, and
            // both steps read the same tracker.
            UpdateMeshSettingFromNominalTracker(e.NominalBodyTracker);
            UpdateBlockingFromNominalTracker(e.NominalBodyTracker);
        }

        /// <summary>
        /// For bodies and faces, removes the item itself from its survivor set so settings are not
        /// copied onto their own source, then transfers the settings. Edge sets are only pruned in
        /// the loop; the face and edge maps then go to TransferMeshControls together. Example: face
        /// F split into {F, F2} becomes {F2}, and F's settings are copied to F2.
        /// </summary>
        private void UpdateMeshSettingFromNominalTracker(IEvaluationTracker evaluationTracker)
        {
            INominalBodyTracker tracker = evaluationTracker as INominalBodyTracker;

            foreach (var item in tracker.GetItemToSurvivorDictionary<INominalBody>())
            {
                var survivors = item.Value;
                var definition = item.Key;

                survivors.Remove(definition);
                MelmedexMeshSettingsTransferHelper.TransferMeshBodySettings(definition, survivors);
            }

            var faceTracker = tracker.GetItemToSurvivorDictionary<INominalFace>();
            foreach (var item in faceTracker)
            {
                HashSet<INominalFace> survivors = item.Value;
                INominalFace definition = item.Key;

                survivors.Remove(definition);
                MelmedexMeshSettingsTransferHelper.TransferMeshFaceSettings(definition, survivors);
            }

            var edgeTracker = tracker.GetItemToSurvivorDictionary<INominalEdge>();
            foreach (var item in edgeTracker)
            {
                HashSet<INominalEdge> survivors = item.Value;
                INominalEdge definition = item.Key;

                survivors.Remove(definition);
                // Deleted edges are dropped as well, so controls move only to edges that still
                // exist.
                survivors.RemoveWhere(edge => edge.IsDeleted);
            }

            // Runs once after all loops, on the face and edge maps as pruned above.
            MelmedexMeshControlTransferHelper.TransferMeshControls(faceTracker, edgeTracker);
        }

        /// <summary>
        /// Pushes blocking mesh data from each tracked body and face onto its survivors. It then
        /// rebuilds the block modeler's cached edge groups from the edge map. Without a block
        /// modeler nothing is propagated or cached, although the maps are still fetched. The
        /// survivor sets here are not pruned of the item itself.
        /// </summary>
        private void UpdateBlockingFromNominalTracker(IEvaluationTracker evaluationTracker)
        {
            INominalBodyTracker tracker = evaluationTracker as INominalBodyTracker;
            var blockModeler = BlockingHelper.GetBlockModeler(InteractionWindow.ActiveWindow);
            var amm = AmiMeshHelper.GetModelManager(InteractionWindow.ActiveWindow);

            foreach (var item in tracker.GetItemToSurvivorDictionary<INominalBody>())
            {
                var survivors = item.Value;
                var definition = item.Key;

                if (blockModeler != null)
                {
                    BlockModelerHelper.PropagateBlockingMesh(definition, survivors, blockModeler, amm);
                }
            }

            var faceTracker = tracker.GetItemToSurvivorDictionary<INominalFace>();
            foreach (var item in faceTracker)
            {
                HashSet<INominalFace> survivors = item.Value;
                INominalFace definition = item.Key;

                if (blockModeler != null)
                {
                    BlockModelerHelper.PropagateBlockingMesh(definition, survivors, blockModeler, amm);
                }
            }

            var edgeTracker = tracker.GetItemToSurvivorDictionary<INominalEdge>();
            if (blockModeler != null)
            {
                // The cache is cleared on every tracking event, so it holds only the edge groups
                // from the latest event.
                blockModeler.CachedEdgesToComposite.Clear();
                foreach (var item in edgeTracker)
                {
                    HashSet<INominalEdge> survivors = item.Value;
                    INominalEdge definition = item.Key;

                    // Edges with no survivors add no group.
                    if (blockModeler != null && survivors.Any())
                    {
                        // Each survivor is added through AddUnique into a new list, and the list
                        // goes into the cache as one group. Example: edge E split into E1 and E2
                        // adds the single group [E1, E2].
                        List<IEvaluation> edges = new List<IEvaluation>();
                        foreach (IEvaluation edge in survivors)
                        {
                            edges.AddUnique(edge);
                        }
                        if (edges.Any())
                        {
                            blockModeler.CachedEdgesToComposite.AddUnique(edges);
                        }
                    }
                }
            }
        }
        
        // Propagate mesh settings from tracked bodies and faces to their survivors.
        private void PropagateMesh(object sender, NominalBodyTrackingEventArgs e)
        {
            // Requires an active window whose document is a concrete Document and a mesh modeler.
            // For bodies and faces it removes the item from its own survivor set, then propagates
            // the mesh. The body call passes true as its last argument, while the face call uses
            // the default.
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (!(window.Document is Document))
            {
                return;
            }

            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);
            if (meshModeler == null)
            {
                return;
            }

            INominalBodyTracker tracker = e.NominalBodyTracker;
            foreach (var item in tracker.GetItemToSurvivorDictionary<INominalBody>())
            {
                var survivors = item.Value;
                var definition = item.Key;

                survivors.Remove(definition);
                MelmedexMeshSettingsTransferHelper.PropagateMesh(definition, survivors, meshModeler, true);
            }

            var faceTracker = tracker.GetItemToSurvivorDictionary<INominalFace>();
            foreach (var item in faceTracker)
            {
                var survivors = item.Value;
                var definition = item.Key;

                survivors.Remove(definition);
                MelmedexMeshSettingsTransferHelper.PropagateMesh(definition, survivors, meshModeler);
            }
        }
        
        /// <summary>
        /// False with no active window. True for any window when delayed load is off. Otherwise the
        /// delayed modeling handler decides for that window's document.
        /// </summary>
        private bool IsMeshingEnabledForActiveDocument()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return false;
            }

            if (!MelmedexModelingModule.DelayedLoadEnabled)
            {
                return true;
            }

            return modelingModule.DelayedModelingHandler.IsModelingEnabled(window.Document);
        }

        /// <summary>
        /// doc falls back to the active window's document and stays null when there is no window,
        /// for example during application start-up. Nothing changes at all while special results
        /// are active.
        /// </summary>
        public void SetMeshingEnabledForActiveDocument(bool isEnabled, IDocument doc = null)
        {
            if (doc == null)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    doc = window.Document;
                }
            }

            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                return;
            }

            if (isEnabled)
            {
                if (!MeshingLicensingChecked)
                {
                    // Logs licence presence before any take is attempted.
                    Trace.WriteLine("IsMeshingLicensePresent is " + License.Instance.IsMeshingLicensePresent);
                    // Short-circuit evaluation means TakeMeshingLicense is called only when a
                    // licence is present.
                    if (License.Instance.IsMeshingLicensePresent && License.Instance.TakeMeshingLicense())
                    {
                        Trace.WriteLine("Meshing check true");
                        MeshingLicensingChecked = true;
                    }
                    else
                    {
                        // The flag stays false, so the next enable call tries to take the licence
                        // again. Returning here also leaves the document's validity unchanged.
                        MeshingLicensingChecked = false;
                        Trace.WriteLine("Meshing check false");
                        // don't show the missing license message when we are creating the application, there isn't a session yet.
                        if (doc != null)
                        {
                            Session.Current.StatusQueue.ReportStatus(Resources.MeshingLicensingFailed, StatusMessageType.Error);
                        }
                        return;
                    }
                }
            }
            else if (MeshingLicensingChecked && MeshingDocumentsOpened == 1)
            {
                // Reached only when disabling, with the licence held and MeshingDocumentsOpened
                // exactly 1; with two documents open the licence is kept. If the release fails the
                // flag stays true.
                if (License.Instance.ReleaseMeshingLicense())
                {
                    MeshingLicensingChecked = false;
                }
            }

            // Validity is recorded for enable and disable alike once the licence logic has not
            // returned early; without a document nothing is recorded.
            if (doc != null)
            {
                modelingModule.DelayedModelingHandler.SetValidityForDocument(doc, isEnabled);
            }
        }

        /// <summary>
        /// Creates the invariant Testing ribbon tab and Test Tools group commands. The tab gets no
        /// execute handler, only an update handler that controls its visibility.
        /// </summary>
        internal void AddTestToolsCommands()
        {
            UICommand testingPath = UICommandHelper.CreateInvariantCommand("Ami.TestingRibbonTab", "Testing");
            UICommandHelper.SetCommandHandlers(testingPath, null, AmiTestingRibbonTab_Update, true);
            UICommand testToolsGroup = UICommandHelper.CreateInvariantCommand("Ami.TestToolsGroup", "Test Tools");
        }

        /// <summary>
        /// The tab shows only while the mesh is shown and the MelmedexMeshingTestTools option is
        /// on; the cast expects the sender to be a UICommand.
        /// </summary>
        private void AmiTestingRibbonTab_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Visible = ShowMesh && IncubatorOptions.MelmedexMeshingTestTools;
        }

        #region Update for UI events

        private bool MeshTabVisibility { get; set; }

        /// <summary>
        /// The getter is true only when both face-specified and body-specified meshes are shown.
        /// The setter sets both flags, but turning either one off on its own makes the getter
        /// false.
        /// </summary>
        private bool MeshGraphicsVisible
        {
            get
            {
                return showFaceSpecifiedMeshes && showBodySpecifiedMeshes;
            }
            set
            {
                showFaceSpecifiedMeshes = value;
                showBodySpecifiedMeshes = value;
            }
        }

        /// <summary>
        /// Backed by BlockingMeshSettings.AutoUpdate. Assigning the value it already has neither
        /// writes it nor calls SetMelmedexMeshingAutoUpdate, so the setting and the graphics scene
        /// change together.
        /// </summary>
        public static bool AutoUpdate
        {
            get { return BlockingMeshSettings.AutoUpdate; }
            set
            {
                if (BlockingMeshSettings.AutoUpdate != value)
                {
                    BlockingMeshSettings.AutoUpdate = value;
                    GraphicsSceneContext.SetMelmedexMeshingAutoUpdate(value);
                }
            }
        }

        public static bool IsBlockingHydra { get; set; }

        /// <summary>
        /// True when an active window exists and its mesher state is anything other than Off.
        /// </summary>
        public static bool GetShowMeshFlag
        {
            get
            {
                return InteractionWindow.ActiveWindow != null &&
                    InteractionWindow.ActiveWindow.MesherState != MesherState.Off;
            }
        }
        #endregion


        #region UI Commands

        /// <summary>
        /// Registers execute and update handler pairs for the meshing ribbon commands by id. A few
        /// commands are created first as temporary or invariant commands with labels before their
        /// handlers are attached.
        /// </summary>
        internal void AddControlsTabCommands()
        {
            UICommandHelper.SetCommandHandlers("Ami.PhysicsRoot", AmiPhysicsRoot_Execute, AmiPhysicsRoot_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.Structural", AmiStructural_Execute, AmiStructural_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.FluidDynamics", AmiFluidDynamics_Execute, AmiFluidDynamics_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.Explicit", AmiExplicit_Execute, AmiExplicit_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ContactDetectionTool", AmiContactDetectionTool_Execute, AmiContactDetectionTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.SizeControlTool", AmiSizeControlTool_Execute, AmiSizeControlTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.MethodControlTool", AmiMethodControlTool_Execute, AmiMethodControlTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.FaceStyleControlTool", AmiFaceStyleTool_Execute, AmiFaceStyleTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.BoundaryLayersControlTool", AmiInflationTool_Execute, AmiInflationTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.SolidStyleControlTool", AmiSolidStyleTool_Execute, AmiSolidStyleTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.MatchControlTool", AmiMatchTool_Execute, AmiMatchTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.Connect", AmiConnect_Execute, AmiConnect_Update, true);
            // The temporary command is created with its label before its handlers are attached on
            // the next line.
            UICommandHelper.CreateTemporaryCommand("Ami.EnableMeshing", "Enable Meshing");
            UICommandHelper.SetCommandHandlers("Ami.EnableMeshing", AmiEnableMeshing_Execute, AmiEnableMeshing_Update, true);

            // The four mesh state images are stored in fields here, ahead of registering the
            // update-mesh tool handlers.
            meshOnImage = ImageResources.AmiMeshOn32;
            meshOffImage = ImageResources.AmiMeshOff32;
            meshPauseImage = ImageResources.AmiMeshPause32;
            meshPlayImage = ImageResources.AmiMeshPlay32;

            UICommandHelper.SetCommandHandlers("Ami.UpdateMeshTool", AmiMeshPlayTool_Execute, AmiMeshPlayTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.MeshBodiesTool", AmiMeshBodiesTool_Execute, AmiMeshBodiesTool_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.DeleteMeshTool", AmiDeleteMeshTool_Execute, AmiDeleteMeshTool_Update, true);

            UICommandHelper.CreateTemporaryCommand("Ami.MeshRepairGroup", "Repair");
            UICommandHelper.CreateTemporaryCommand("Ami.SuppressTopologyTool", "Suppress", ImageResources.AmiShowMesh, "Suppress edges/vertices in the mesh");
            UICommandHelper.SetCommandHandlers("Ami.SuppressTopologyTool", AmiSuppressTopologyTool_Execute, AmiSuppressTopologyTool_Update, true);

            // The export group is created with an empty label.
            UICommandHelper.CreateInvariantCommand("Ami.ExportFileGroup", string.Empty);
            UICommandHelper.SetCommandHandlers("Ami.ExportFile", AmiExport_Execute, AmiExport_Update, true);

            UICommandHelper.SetCommandHandlers("Ami.DisplayRoot", AmiDisplayRoot_Execute, AmiDisplayRoot_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowMeshed", AmiShowMeshed_Execute, AmiShowMeshed_Update, true);
            // This id and "Ami.ShowMeshed" are bound to the same handler pair, so both run the
            // same code.
            UICommandHelper.SetCommandHandlers("AmiShowMesh", AmiShowMeshed_Execute, AmiShowMeshed_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowDefeatured", AmiShowDefeatured_Execute, AmiShowDefeatured_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowFailed", AmiShowFailed_Execute, AmiShowFailed_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowDirty", AmiShowDirty_Execute, AmiShowDirty_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowMeshGraphics", AmiShowMeshGraphics_Execute, AmiShowMeshGraphics_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowFaceSpecifiedMesh", AmiShowFaceSpecifiedMesh_Execute, AmiShowFaceSpecifiedMesh_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowBodySpecifiedMesh", AmiShowBodySpecifiedMesh_Execute, AmiShowBodySpecifiedMesh_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowMeshControls", AmiShowMeshControls_Execute, AmiShowMeshControls_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowPeriscope", AmiShowPeriscope_Execute, AmiShowPeriscope_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowFullMesh", AmiShowFullMesh_Execute, AmiShowFullMesh_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowConnectivityEdges", AmiShowConnectivityEdges_Execute, AmiShowConnectivityEdges_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.ShowConnectivityFaces", AmiShowConnectivityFaces_Execute, AmiShowConnectivityFaces_Update, true);
            UICommandHelper.SetCommandHandlers("Ami.MeshQualityTool", AmiMeshQualityTool_Execute, AmiMeshQualityTool_Update, true);
        }
        #endregion
    }
}
