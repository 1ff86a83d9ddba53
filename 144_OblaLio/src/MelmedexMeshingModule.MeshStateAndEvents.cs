/*
 * Manages whether meshing is shown for the active document and reacts to modeling-session events
 * so that mesh, blocking and ribbon state keep up with model changes. Closing the meshing tab or
 * toggling meshing goes through SetShowMesh, which saves or restores the auto-update setting and
 * resets the active tool. The mesher-state icon is then recomputed from ShowMesh,
 * IsMeshingPossible and AutoUpdate. Per-document mesh and block modelers are created in
 * OnDocumentInitialized. The paired OnStartModelerUpdate and OnEndModelerUpdate calls register
 * this module for topology notifications, run blocking updates and queue mesh updates. Part,
 * transform, topology and suppression events forward their changes to the document's mesh modeler
 * and block modeler.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using OblaLio.Ribbon;
    using OblaLio.UserInterface;
    using System.Diagnostics;
    using OblaLio.ElroNia;
    using OblaLio.ElroNia.ComponentReferences;
    using OblaLio.ElroNia.BRep;
    using OblaLio.UICommands;
    using OblaLio.Commands;
    using OblaLio.Collections;
    using Melmedex.Common.Interop.HydraMesh;
    using Melmedex.Common.Interop.AnsMeshingDriver;
    using Melmedex.Common.Interop.idldsgelib;
    using OblaLio.BlockModeler;

    internal partial class MelmedexMeshingModule : BaseModule, IMelmedexModelingNotifications, ICyroTraUpdateNotifications
    {
        /// <summary>
        /// Handles the meshing tab's close command: it hides meshing, records the tab as closed in
        /// user settings, and leaves any meshing control tool for the normal selection tool.
        /// </summary>
        private void AmiCloseTab_Execute(object sender, EventArgs e)
        {
            // Turn off the Meshing Tool tabs (the CAE Prepare will be auto-displayed)
            SetShowMesh(false, true);
            UpdateMeshStateButtonInDesignWindow();

            // Make sure the tab is closed.
            RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("CaePrepareRibbonTab"), true, false, false);

            // The sender is the tab's UICommand, and its name is the key under which the tab's
            // visibility is saved.
            var command = (UICommand)sender;
            // The existing entry is removed first so that the Add below cannot throw on a
            // duplicate key; the saved value for the tab ends up as the false string either way.
            if (UserSettings.Default.CustomizedRibbonTabs.ContainsKey(command.CommandName))
            {
                UserSettings.Default.CustomizedRibbonTabs.Remove(command.CommandName);
            }
            UserSettings.Default.CustomizedRibbonTabs.Add(command.CommandName, bool.FalseString);

            var currentTool = ActiveTool;
            // If one of the four meshing control tools is active, it is replaced with the normal
            // selection tool so that no tab-specific tool stays active after the tab closes.
            if (TypeHelper.IsType<AmiSizeControlTool>(currentTool)
                || TypeHelper.IsType<AmiFaceStyleControlTool>(currentTool)
                || TypeHelper.IsType<AmiBoundaryLayersControlTool>(currentTool)
                || TypeHelper.IsType<AmiMatchControlTool>(currentTool))
            {
                SetToolCommand.Execute(ActiveWindow,
                                           new SelectionTool(ActiveWindow, SelectionToolMode.Normal),
                                           UICommandHelper.SelectCommand.Text,
                                           SetToolOperation.None);
            }
        }

        /// <summary>
        /// The close-tab command is kept visible in all states.
        /// </summary>
        private void AmiCloseTab_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = true;
        }

        /// <summary>
        /// When delayed loading is enabled, the flag is stored per active document through the
        /// meshing-enabled accessors; otherwise it lives in the showMesh field. The setter writes
        /// only when the value actually changes.
        /// </summary>
        private bool ShowMesh
        {
            get
            {
                if (MelmedexModelingModule.DelayedLoadEnabled)
                    return IsMeshingEnabledForActiveDocument();
                return showMesh;
            }
            set
            {
                if (MelmedexModelingModule.DelayedLoadEnabled)
                {
                    if (IsMeshingEnabledForActiveDocument() != value)
                        SetMeshingEnabledForActiveDocument(value);
                }
                else
                {
                    if (showMesh != value)
                        showMesh = value;
                }
            }
        }
        
        /// <summary>
        /// The order matters. The shown state and graphics switch first, and then auto-update is
        /// either saved and switched off (hiding) or restored (showing). For example, hiding with
        /// AutoUpdate true sets cacheAutoUpdateMesh to true and AutoUpdate to false, and showing
        /// again sets AutoUpdate back to true and disables the manual update button.
        /// </summary>
        private void SetShowMesh(bool value, bool updateScenes)
        {
            ShowMesh = value;
            isMelmedexMeshTabVisible = value;
            ShowMeshGraphics(value, updateScenes);

            UICommand updateMeshTool = UICommandManager.Instance.GetUICommand("Ami.UpdateMeshTool");
            // Without the update-mesh command, the method returns after the graphics change, so
            // neither the auto-update caching nor the tool reset below runs.
            if (updateMeshTool == null)
                return;
            if (value)
            {
                if (cacheAutoUpdateMesh)
                {
                    // A catch-up mesh update runs only if the root part has bodies, at least one
                    // of them has a mesh body, and the mesh modeler reports a dirty meshing state.
                    IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
                    if ((part != null) && part.WalkAllBodies.Any() &&
                        part.WalkAllBodies.Where(nomBody => OblaLio.Commands.AmiMeshHelper.GetMeshBody(nomBody) != null).ToList().Any() && IsMeshingStateDirty(part))
                    {
                        AmiMeshUpdateCommand command = new AmiMeshUpdateCommand(InteractionWindow.ActiveWindow);
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
                    }
                    AutoUpdate = true;
                    // With auto-update back on, the manual update button is disabled, but only
                    // when meshing is possible at all.
                    if (IsMeshingPossible())
                        updateMeshTool.Enabled = false;
                }
                else
                {
                    // Auto-update was off when the tab was hidden, so AutoUpdate is left unchanged
                    // and the manual update button is offered instead.
                    if (IsMeshingPossible())
                        updateMeshTool.Enabled = true;
                }
            }
            else
            {
                // The current auto-update setting is saved before it is switched off, so the next
                // show can restore it.
                cacheAutoUpdateMesh = AutoUpdate;
                AutoUpdate = false;
                if (InteractionWindow.ActiveWindow != null)
                {
                    // Any tool mode, selection and interaction in progress are cancelled before
                    // the tool is reset to normal selection.
                    InteractionWindow.ActiveWindow.ActiveTool.CancelMode();
                    InteractionWindow.ActiveWindow.CancelSelection();
                    InteractionWindow.ActiveWindow.CancelInteraction(false);

                    SetToolCommand.Execute(ActiveWindow,
                                            new SelectionTool(ActiveWindow, SelectionToolMode.Normal),
                                            UICommandHelper.SelectCommand.Text,
                                            SetToolOperation.None);
                }

                IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
                // With no root part or no bodies, there are no failed bodies to clear.
                if ((part == null) || (!part.WalkAllBodies.Any()))
                    return;
                // Bodies whose meshing failed are marked dirty, and the user gets an info status
                // that lists them.
                ICollection<IEvaluation> failedBodies = OblaLio.Commands.AmiMeshHelper.MarkFailedBodiesDirty(part.WalkAllBodies.Cast<IEvaluation>().ToList());
                if (failedBodies != null && failedBodies.Any())
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(
                        Properties.Resources.AmiMeshingClearedFailingMeshedBodies,
                        StatusMessageType.Info,
                        failedBodies);
            }
        }

        /// <summary>
        /// This will update the icon for mesher state in the active design window.
        /// </summary>
        private void UpdateMeshStateButtonInDesignWindow()
        {
            IInteractionWindow designWindow = InteractionWindow.ActiveWindow;
            if (designWindow == null)
                return;
            if (ApplicationHelper.Instance.IsDisco)//DISCO does not use the designwindow
                return;

            // The icon has three states. It is Disable unless meshing is shown and possible;
            // otherwise AutoUpdate chooses between AutoEnable and ProhibitAutoUpdate.
            designWindow.MesherState = (ShowMesh && IsMeshingPossible()) ? (AutoUpdate ? MesherState.AutoEnable : MesherState.ProhibitAutoUpdate) : MesherState.Disable;
            // The Axes scene is refreshed so that the window redraws with the new mesher state.
            designWindow.UpdateScenes(UpdateSceneType.Axes);

        }

        /// <summary>
        /// Refreshes the mesher icon, then makes the meshing controls tab visible, enabled and
        /// active. The blocking tab's visibility follows the meshing-integration option.
        /// </summary>
        private void AmiMeshingMode_Execute(object sender, UICommandEventArgs e)
        {
            UpdateMeshStateButtonInDesignWindow();
            UICommand entry = UICommandManager.Instance.GetUICommand("Ami.ControlsRibbonTab");
            entry.Visible = true;
            UICommandManager.Instance.GetUICommand("Blocking.RibbonTab").Visible = IncubatorOptions.MelmedexMeshingIntegration;
            UICommandManager.Instance.IsUICommandEnabled(entry, true);
            RibbonManager.Instance.ActivateRibbonTab(entry, true, false, false);
        }

        /// <summary>
        /// The toggle shows as checked exactly when ShowMesh is true.
        /// </summary>
        private void AmiMeshingMode_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = ShowMesh;
        }

        private static bool IsEnabled()
        {
            return IncubatorOptions.MelmedexMeshingIntegration;
        }

        /// <summary>
        /// Both branches need non-empty geometry and an active part of Normal or SheetMetalFolded
        /// type. With meshing integration, existing meshes alone are enough even when there are no
        /// nominal bodies; without it, nominal bodies are required.
        /// </summary>
        private bool IsMeshingPossible()
        {
            if (IncubatorOptions.MelmedexMeshingIntegration)
                return !UpdateInfo.IsGeometryEmpty && (UpdateInfo.HasNomBodies || UpdateInfo.HasMeshes) &&
                   UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);

            return !UpdateInfo.IsGeometryEmpty && UpdateInfo.HasNomBodies &&
                   UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
        }

        private bool IsSettingsInitialized()
        {
            // Settings count as initialized only when the root part has at least one analysis mesh
            // part settings child.
            IPart root = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            return (root != null) && root.GetChildren<IAnalysisMeshPartSettings>().Any();
        }

        public static void ForceRegisterValidRootSettings(IInteractionWindow window)
        {
            // A window id of 0 is ignored. Otherwise the indexer assignment marks the window's
            // settings as valid, overwriting any earlier entry for that id.
            var windowId = InteractionWindow.GetWindowId(window);
            if (windowId == 0) return;
            validSettings[windowId] = true;
        }

        private bool IsMeshDataExists()
        {
            IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (part == null)
                return false;
            // A body counts only when it has a mesh body and that mesh body is not empty; a null
            // mesh body is checked first so IsEmpty is never read from it.
            return part.WalkAllBodies.Any(nomBody => (OblaLio.Commands.AmiMeshHelper.GetMeshBody(nomBody) != null) && (!OblaLio.Commands.AmiMeshHelper.GetMeshBody(nomBody).IsEmpty));
        }

        public static bool HasBodySettingsDefined()
        {
            IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (part == null)
                return false;

            // Returns true as soon as any body under the root part has analysis mesh body
            // settings.
            return part.WalkAllBodies.Any(b => AnalysisMeshBodySettings.GetSettings(b) != null);
        }

        public static bool HasActiveMeshBodies()
        {
            IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (part == null)
                return false;
            // Returns false when there is no root part or no body is an active mesh body.
            return part.WalkAllBodies.Any(OblaLio.Commands.AmiMeshHelper.IsActiveMeshBody);
        }

        public static bool HasActiveBeams()
        {
            IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (part == null)
                return false;

            // Get all IBeam type
            IList<IBeam> beamBodies = part.GetChildren<IBeam>();

            // Get all SketchCurve type
            IList<OblaLio.Sketch.ISketchCurve> sketchCurves = part.GetChildren<OblaLio.Sketch.ISketchCurve>();
            if ((sketchCurves != null) && (sketchCurves.Any()))
            {
                // Check if any ISketchCurve is an IBeam
                foreach (OblaLio.Sketch.ISketchCurve aBeam in sketchCurves)
                {
                    IBeam beam = OblaLio.UserInterface.AmiToolHelper.GetBeamFromCurve(aBeam);
                    if (beam != null)
                        beamBodies.Add(beam);
                }
            }

            // The result is true only if at least one collected beam is an active mesh beam.
            return beamBodies.Any() && beamBodies.Any(OblaLio.Commands.AmiMeshHelper.IsActiveMeshBeam);
        }

        private bool IsMeshingStateDirty(IPart part)
        {
            // A part without a mesh modeler is treated as not dirty.
            ILorlaLin meshModeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(part);
            return ((meshModeler != null) && meshModeler.IsMeshingStateDirty());
        }

        private bool IsAnyMeshControlsDefined()
        {
            IPart part = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
            if (part == null)
                return false;

            // The four control kinds are checked in order, and the check stops at the first kind
            // that has any instance.
            return part.WalkChildren<IAnalysisMeshFaceControl>().Any() || // Any Face Sizing
                   part.WalkChildren<IAnalysisMeshEdgeControl>().Any() || // Any Edge Sizing
                   part.WalkChildren<IAnalysisMeshFaceStyleControl>().Any() || // Any Face Mesh Type
                   part.WalkChildren<IAnalysisMeshBoundaryLayersControl>().Any(); // Any Inflation
        }

        /* Event Handlers - IMelmedexModelingNotifications */
        public void OnDocumentInitialized(IDocument document, ICyroTra modelManager)
        {
            // Each per-document component is created only when it is still null, so a repeated
            // call for the same document keeps the existing modelers.
            Document curDoc = document as Document;
            IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(document);
            if (modelingData.DocumentMeshModeler == null)
            {
                ILorlaLin meshModeler = new OblaLio.LorlaLin.LorlaLin(modelManager);
                modelingData.DocumentMeshModeler = meshModeler;
                // The new mesh modeler is registered with the status queue so that it can publish
                // dynamic status.
                OblaLio.UserInterface.Session.Current.StatusQueue.InitializeDynamicStatus(meshModeler);
            }

            // The opened-documents counter goes up on every call, including repeated ones.
            ++MeshingDocumentsOpened;

            if (modelingData.DocumentBlockModeler == null)
                modelingData.DocumentBlockModeler = new BlockModeler.BlockModeler(modelManager);

            if (modelingData.DocumentMeshDataContainer == null)
            {
                // If creating the mesh data container returns null, the slot stays null and a
                // later call tries again.
                IAnalysisMeshDataContainer meshDataContainer = AnalysisMeshDataContainer.TryCreateMeshDataContainer((IDocument)curDoc);
                if (meshDataContainer != null)
                    modelingData.DocumentMeshDataContainer = meshDataContainer;
            }

            // Under delayed loading, meshing is switched on for this document and the meshing tab
            // is made visible.
            if (MelmedexModelingModule.DelayedLoadEnabled)
            {
                isMelmedexMeshTabVisible = true;
                SetMeshingEnabledForActiveDocument(true, document);
                if (MeshingDocumentsOpened > 0 || IncubatorOptions.ShowMeshTab)
                    AmiToolRibbonHelper.SetAmiMeshingTabVisible();
            }
        }

        /// <summary>
        /// Commands that implement IAutoUpdateMesh set isAutoEnabled to the opposite of their
        /// Disable flag. Other commands leave it unchanged.
        /// </summary>
        public void OnStartCommandCompleted(ICommand command)
        {
            // Ensure UI is in the correct state in the beginning of each command execution
            UpdateMeshStateButtonInDesignWindow();
            IAutoUpdateMesh iAutoUpdateMeshCommand = command as IAutoUpdateMesh;
            if (iAutoUpdateMeshCommand != null)
            {
                isAutoEnabled = !iAutoUpdateMeshCommand.Disable;
            }
            return;
        }

        public void OnStartModelerUpdate(IDocument document, ICyroTra modelManager)
        {
            try
            {
                // Registration here is paired with the unregistration in OnEndModelerUpdate, so
                // topology notifications arrive only while a modeler update is running.
                modelManager.RegisterNotificationHandler(this);
                OblaLio.Commands.AmiMeshHelper.UpdateTrackers(AutoUpdate);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("An exception occurred while updating mesh topology: " + ex.Message);
                Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
            }
        }

        public void OnEndModelerUpdate(IDocument document, ICyroTra modelManager, IInteractionWindow window,
            List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities)
        {
            // Non-Document documents are ignored before any blocking or mesh work starts.
            Document curDoc = document as Document;
            if (curDoc == null)
                return;
            IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(document);
            ILorlaLin meshModeler = modelingData.DocumentMeshModeler;
            IBlockModeler blockModeler = modelingData.DocumentBlockModeler;
            // The blocking update runs outside the try block, so exceptions from it are not caught
            // here.
            BlockingUpdate(document, modelManager, meshModeler, blockModeler, addedEntities, changedEntities, deletedEntities);
            try
            {
                modelManager.UnregisterNotificationHandler(this);

                // If command-completed processing is disabled or meshing is already running, only
                // the highlighting overlay is refreshed, and no further updates are queued.
                if (OblaLio.Commands.AmiMeshHelper.DisableCommandCompleted || OblaLio.Commands.AmiMeshHelper.IsMeshingInProgress())
                {
                    UpdateMeshHighlightingOverlay(window);
                    return;
                }
                using (new SetFlag(OblaLio.Commands.AmiMeshHelper.DisableCommandCompleted, true))
                {
                    // Within a DisableCommandCompleted flag scope, the blocking mesh-control
                    // update is appended as a command and cached blocked topologies are processed.
                    Session.Current.AppendCommand(Properties.Resources.MelmedexMeshingUpdateMesh, BlockingHelper.UpdateBlockingMeshControls);
                    if (blockModeler != null)
                        OblaLio.Commands.BlockingHelper.ProcessBlockingCachedTopologies(blockModeler, modelManager, meshModeler);
                }
                if (meshModeler == null)
                    return;
                // In blocking-Hydra mode, the mesh update is skipped. Pending Windows messages are
                // pumped only when background meshing is disabled.
                if (IsBlockingHydra)
                {
                    if (OblaLio.Commands.AmiMeshHelper.GetDisableMeshingBackground())
                        System.Windows.Forms.Application.DoEvents();
                    return;
                }
 
                using (new SetFlag(OblaLio.Commands.AmiMeshHelper.DisableCommandCompleted, true))
                {
                    // The queued command refreshes the overlay and reports the modeler's results.
                    // It then regenerates the mesh when AutoUpdate is on, or only starts a new
                    // undo key when it is off.
                    Session.Current.AppendCommand(Properties.Resources.MelmedexMeshingUpdateMesh, () => 
                    {
                        UpdateMeshHighlightingOverlay(window);
                        IEvalContext evalContext = DocManager.Instance.GetContext(document);
                        OblaLio.Commands.AmiMeshHelper.ReportStatus(meshModeler.Results, evalContext);
                        if (AutoUpdate)
                            OblaLio.Commands.AmiMeshHelper.UpdateMesh(curDoc);
                        else
                            // If Manual Update, get a new Undo/Redo key to separate Meshing changes from future commands
                            meshModeler.UpdateUndoKey();
                    });
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("An exception occurred while updating mesh topology: " + ex.Message);
                Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
            }
        }
        public void BlockingUpdate(IDocument document, ICyroTra modelManager, ILorlaLin meshModeler, IBlockModeler blockModeler,
            List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities)
        {
            // A null document is ignored, and nothing happens without a block modeler.
            if (document == null)
                return;
            using (new SetFlag(OblaLio.Commands.AmiMeshHelper.DisableCommandCompleted, true))
            {
                if (blockModeler != null)
                {
                    // Entity changes reach the block modeler first, then it is marked active and
                    // its cached blocked topologies are refreshed.
                    OblaLio.Commands.BlockingHelper.OnModelManagerUpdate(document, blockModeler, meshModeler, addedEntities, changedEntities, deletedEntities);
                    blockModeler.DocumentActive = true;
                    OblaLio.Commands.BlockingHelper.UpdateCachedBlockedTopos(document, false);
                    // Archiver registration is requested only while no request is pending.
                    if (!MelmedexBlockingsArchiver.BlockingArchiverRequested)
                        MelmedexBlockingsArchiver.RequestRegister();
                }
            }
        }

        public void OnAssemblyCreated(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
        {
        }

        public void OnAssemblyAboutToBeDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
        {
        }

        public void OnAssemblyDeleted(ICyroTra modelManager, IMelmedexAssemblyReference assemblyReference)
        {
        }

        public void OnPartCreated(ICyroTra modelManager, IMelmedexPartReference partReference)
        {
            // Adding a part reinitializes the document's global mesh options, if a mesh modeler
            // exists.
            ILorlaLin meshModeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(modelManager.Document);
            if (meshModeler != null)
                meshModeler.GlobalMeshOptions.ReInitialize();
        }

        public void OnPartAboutToBeDeleted(ICyroTra modelManager, IMelmedexPartReference partReference)
        {
            ILorlaLin meshModeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(modelManager.Document);
            if (meshModeler == null)
                return;
            // Sorts the part's body references before deletion. Cached blocked ones are recorded
            // in the block modeler's ToposToDelete. Active meshed ones that are not cached blocked
            // are queued for mesh deletion. Those whose PartId differs from the deleted part are
            // kept for display data. For example, a cached blocked body goes only to
            // ToposToDelete, even if it is meshed.
            List<IMelmedexTopologyReference> bodyRefs = modelManager.QueryHelper.GetBodyReferencesByPartId(partReference.Id).ToList();
            IBlockModeler blockModeler = OblaLio.Commands.BlockingHelper.GetBlockModeler(modelManager.Document);
            List<IMelmedexTopologyReference> bodyRefsToDelete = new List<IMelmedexTopologyReference>();
            List<IMelmedexTopologyReference> bodyRefsForPartDisplayData = new List<IMelmedexTopologyReference>();
            foreach (IMelmedexTopologyReference bodyRef in bodyRefs)
            {
                if (bodyRef != null)
                {
                    bool cachedBlockedTopo = false;
                    if (blockModeler != null)
                    {
                        cachedBlockedTopo = blockModeler.CachedBlockedTopos.Contains(bodyRef);
                        if (cachedBlockedTopo)
                            blockModeler.ToposToDelete[bodyRef] = null;
                    }
                    // AddUnique keeps each reference at most once in the display-data list.
                    if (bodyRef.PartId != partReference.Id)
                        bodyRefsForPartDisplayData.AddUnique(bodyRef);
                    if (meshModeler.IsActiveAndHasMesh(bodyRef) && !cachedBlockedTopo)
                        bodyRefsToDelete.Add(bodyRef);
                }
            }
            if (bodyRefsToDelete.Any())
                meshModeler.AddToposToDelete(bodyRefsToDelete);
            // The part's display data is updated even when the list is empty.
            meshModeler.UpdatePartMeshDisplayData(partReference, bodyRefsForPartDisplayData);
        }

        public void OnPartDeleted(ICyroTra modelManager, IMelmedexPartReference partReference)
        {
        }

        public void OnPartTransformChanged(ICyroTra modelManager, IMelmedexPartReference partReference)
        {
            // Only parts that have a region mesh react to a transform change.
            if (partReference == null)
                return;
            ILorlaLin meshModeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(modelManager.Document);
            if ((meshModeler == null) || (meshModeler.RegionMeshConfig == null))
                return;

            IRegionMesh regionMesh = null;
            try
            {
                regionMesh = meshModeler.RegionMeshConfig.GetRegionMesh(partReference.Id);
            }
            catch (Exception)
            {
                regionMesh = null;
            }
            if (regionMesh != null)
            {
                // The component transform array becomes the matrix entries, is assigned to the
                // region mesh, and triggers a node-display refresh.
                double[] matCollection = modelManager.QueryHelper.GetComponentTransform(partReference);
                MessageSeverity severity = MessageSeverity.MessageSeverity_OK;
                try
                {
                    idlDSGeMatrix3d transformMatrix = new idlDSGeMatrix3d();
                    transformMatrix.m_entry = matCollection;
                    regionMesh.Transform = transformMatrix;
                    meshModeler.RefreshDriver(UpdateStateType.UpdateState_NodeDisplay, false);
                }
                catch (Exception)
                { 
                    // Any failure while applying the transform is reported as an error severity
                    // instead of being thrown.
                    severity = MessageSeverity.MessageSeverity_Error;
                }
                // mark the part display data as "dirty" so it will get updated
                meshModeler.PartMeshDisplayFinish(partReference, severity);
            }
        }

        public void OnTopologyUpdated(ICyroTra modelManager, IMelmedexTopologyUpdateCollection topologyUpdates)
        {
            // Mesh states are updated first; blocking preprocessing then runs inside a
            // DisableCommandCompleted flag scope, and only when a block modeler exists.
            OblaLio.Commands.AmiMeshHelper.UpdateTopologyMeshStates(modelManager, topologyUpdates);
            using (new SetFlag(OblaLio.Commands.AmiMeshHelper.DisableCommandCompleted, true))
            {
                IBlockModeler blockModeler = OblaLio.Commands.BlockingHelper.GetBlockModeler(modelManager.Document);
                if (blockModeler != null)
                    OblaLio.Commands.BlockingHelper.PreProcessBlockingCachedTopologies(blockModeler, modelManager, topologyUpdates);
            }
        }

        public void OnSuppressionChanged(ICyroTra modelManager, IMelmedexPartReference partReference, bool isSuppressed)
        {
            ILorlaLin meshModeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(modelManager.Document);
            if (meshModeler == null)
                return;
            // Null references are dropped, and only meshed topologies are kept, before the
            // suppression state is changed.
            List<IMelmedexTopologyReference> bodyRefs = modelManager.QueryHelper.GetBodyReferencesByPartId(partReference.Id).ToList()
                .Where(bodyRef => bodyRef != null).ToList().Where(meshModeler.IsTopologyMeshed).ToList();
            if (bodyRefs.Any())
                meshModeler.SetSuppressionState(bodyRefs, isSuppressed);
            // Global mesh options are reinitialized even when no meshed body was affected.
            meshModeler.GlobalMeshOptions.ReInitialize();
        }
    }
}
