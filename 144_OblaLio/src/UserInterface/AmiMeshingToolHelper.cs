using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provide the collection of helper method to facilitate the update to UI
    /// Because it needs the OblaLio API here
    /// It should not be implemented in the OblaLio.Common project.
    /// </summary>
    public static class AmiMeshingToolHelper
    {
        /// <summary>
        /// Main method called by the UI of both context menu and Tool menu "Remove Mesh Control" button.
        /// </summary>
        /// <param name="toposToDeleteMesh">mesh definition collection to be deleted</param>
        /// <param name="window">interaction window where the mesh definitions are</param>
        /// <param name="deleteMeshSettings">specify whether want to delete the meshing size control as well</param>
        /// <param name="resetSelection">After do the deletion whether the selection should be reset or not</param>
        /// <param name="forceBlockingDelete">flag to enforce deletion of blocking in all scenario because Blocking Supression was set ON causing Physics CAD Tool UI to not display the Blocking Menu option.</param>
        public static void DeleteBlocksAndMeshOnTopos(ICollection<IEvaluation> toposToDeleteMesh, IInteractionWindow window,
            OblaLio.DeleteMeshSetting deleteMeshSettings = OblaLio.DeleteMeshSetting.Nothing,
            bool resetSelection = true, bool forceBlockingDelete = false)
        {
            // The selection is filtered through the shared mesh-selection rule first, so
            // everything below sees only entries that rule accepts, and the caller's collection is
            // not changed.
            toposToDeleteMesh = AmiToolHelper.GetValidMeshSelection(toposToDeleteMesh);
            Collection<IBlockVolume> volumesInSelection = new Collection<IBlockVolume>();
            Collection<IEvaluation> singleBodyFaceEdgeSelection = new Collection<IEvaluation>();

            foreach (var topo in toposToDeleteMesh)
            {
                // A block volume selected directly only feeds the blocking path. The continue
                // skips the body, face and beam checks for it.
                var volume = topo as IBlockVolume;

                if (volume != null)
                {
                    // AddUnique keeps each volume once. The count compared against the blocking's
                    // own volume count further down relies on that.
                    volumesInSelection.AddUnique(volume);
                    continue;
                }

                // Faces and edges resolve to their owning body here, so picking one face of a
                // blocked body still pulls in every block volume of that body's block material.
                var nomBody = topo.GetParentOrSelf<INominalBody>();
                if (nomBody != null)
                {
           
                    // The blocking is looked up from the master of the body, not from the body
                    // itself.
                    var blocking = Blocking.GetBlocking(nomBody.GetMaster());
                    if (blocking != null)
                    {
                        var bm = blocking.GetBlockMaterial(nomBody);
                        if (bm != null)
                        {
                            // All volumes of the material are added, not just the ones touching
                            // the picked entity. Deleting blocks for one body therefore removes
                            // every volume that body's material owns.
                            volumesInSelection.AddUnique(bm.BlockVolumes);
                        }
                    }

                    // Only bodies and faces themselves go to the direct mesh-deletion list. An
                    // edge is still used to find its body's volumes above, but it is not added
                    // here.
                    if ((TypeHelper.IsType<INominalBody>(topo)) ||
                                (TypeHelper.IsType<INominalFace>(topo)))
                    {
                        singleBodyFaceEdgeSelection.Add(topo);
                    }
                }

                // Beams are tested separately from nominal bodies. A beam that is also under a
                // nominal body can reach this check after the body branch has run.
                if ((topo.GetParentOrSelf<IBeam>() != null) &&
                    (TypeHelper.IsType<IBeam>(topo)))
                {
                    singleBodyFaceEdgeSelection.Add(topo);
                }
            }

            var bodiesToDeleteMesh = new List<IEvaluation>();
            var sharedMeshesToDeleteMesh = new List<IEvaluation>();
            var toBeRemovedVolumesDrivenBodies = new List<IEvaluation>();
            // Volumes are grouped by their owning blocking. Each blocking then gets one delete
            // command, covering either the whole blocking or only its picked volumes.
            var blockingOnDeletedBodies = new Dictionary<IBlocking, ICollection<IBlockVolume>>();
            if (volumesInSelection.Any())
            {
                foreach (var volume in volumesInSelection)
                {
                    // A volume whose parent is not a blocking is not grouped. Its bodies and
                    // meshes are still collected below.
                    var blocking = volume.GetParent<IEvaluation>() as IBlocking;
                    if (blocking != null)
                    {
                        if (!blockingOnDeletedBodies.ContainsKey(blocking))
                        {
                            blockingOnDeletedBodies.Add(blocking, new Collection<IBlockVolume>());
                        }

                        blockingOnDeletedBodies[blocking].Add(volume);
                    }

                    // Every body and mesh built from the selected volumes is a candidate here. The
                    // next two loops narrow them to the ones that can really go.
                    foreach (INominalBody body in volume.BlockMaterial.Bodies)
                    {
                        bodiesToDeleteMesh.AddUnique(body);
                    }
                    foreach (IMesh mesh in volume.BlockMaterial.Meshes)
                    {
                        sharedMeshesToDeleteMesh.AddUnique(mesh);
                    }
                }
            }

            // Masters are compared, so a selected volume and its master count as the same volume
            // when checking coverage.
            var allSelectedVolumes = volumesInSelection.Select(s => s.GetMaster()).ToList();
            // A body is marked for removal only when every block volume that drives it is
            // selected. For example, a body driven by volumes A and B is kept when only A is
            // picked, and removed when both A and B are picked.
            foreach (IEvaluation body in bodiesToDeleteMesh)
            {
                ICollection<IBlockVolume> volumesOnBodies;
                if (BlockingBodies.BodyToBlockVolumes.ContainsKey(body) &&
                    BlockingBodies.BodyToBlockVolumes.TryGetValue(body, out volumesOnBodies) &&
                    allSelectedVolumes.ContainsAll(volumesOnBodies))
                {
                    toBeRemovedVolumesDrivenBodies.Add(body);
                }
            }

            // Shared meshes follow the same rule. They are looked up in the same body-to-volume
            // map as bodies.
            foreach (IEvaluation mesh in sharedMeshesToDeleteMesh)
            {
                ICollection<IBlockVolume> volumesOnMeshes;
                if (BlockingBodies.BodyToBlockVolumes.ContainsKey(mesh) &&
                    BlockingBodies.BodyToBlockVolumes.TryGetValue(mesh, out volumesOnMeshes) &&
                    allSelectedVolumes.ContainsAll(volumesOnMeshes))
                {
                    toBeRemovedVolumesDrivenBodies.Add(mesh);
                }
            }

            var nominalFacesToBeDeleted = new List<INominalFace>();
            var nominalEdgesToBeDeleted = new List<INominalEdge>();

            // Bodies picked directly, plus any bodies that are about to lose all of their driving
            // volumes, are the bodies whose controls get cleared.
            var nomBodyGuessListForDeletion = toposToDeleteMesh.OfType<INominalBody>().ToList();

            var deleteFaceList = toposToDeleteMesh.OfType<INominalFace>().ToList();

            if (toBeRemovedVolumesDrivenBodies.Any())
            {
                nomBodyGuessListForDeletion.AddRange(toBeRemovedVolumesDrivenBodies.OfType<INominalBody>().ToList());
            }

            // Mesh controls are removed only for these two settings. With Nothing, or any other
            // value, the whole control-removal block is skipped and only the delete commands below
            // are built.
            var unifiedMeshDeletion = deleteMeshSettings == DeleteMeshSetting.DeleteUnifiedMesh;
            var alsoDeleteMesh = deleteMeshSettings == DeleteMeshSetting.DeleteUnifiedMeshAndAllMeshControls;
            
            if (unifiedMeshDeletion ||
                alsoDeleteMesh)
            {
                //deleting unified mesh
                if (!nomBodyGuessListForDeletion.IsEmpty())
                {
                    // Body-level size controls are unlinked before the faces are scanned.
                    RemoveMeshBodyControls(window, nomBodyGuessListForDeletion);
                    foreach (var nomBody in nomBodyGuessListForDeletion)
                    {
                        // A face is queued if it has any face control, or if any of its edges has
                        // a size or boundary-layer control. This lets edge controls be reached
                        // through their faces below.
                        foreach (var face in nomBody.Faces)
                        {
                            if (AmiToolHelper.IsSelectionOnSizeControl(face)
                                || AmiToolHelper.IsSelectionOnBoundaryLayersControl(face)
                                || AmiToolHelper.IsSelectionOnMapMeshControl(face)
                                || AmiToolHelper.IsSelectionOnMatchControl(face))
                            {
                                deleteFaceList.AddUnique(face);
                            }
                            else if (face.Edges.Any(edge =>
                                AmiToolHelper.IsSelectionOnSizeControl(edge)
                                || AmiToolHelper.IsSelectionOnBoundaryLayersControl(edge)))
                            {
                                deleteFaceList.AddUnique(face);
                            }
                        }
                    }
                }

                // Each face's controls are looked up again through the control classes. Only faces
                // that really hold a face-level control go on to face removal. Faces that were
                // queued only because of their edges still get their edges checked.
                foreach (var face in deleteFaceList)
                {
                    var faceSizeControl = AnalysisMeshFaceControl.GetControl(face);
                    var faceMapMeshControl = AnalysisMeshFaceStyleControl.GetControl(face);
                    var faceBoundaryLayerControl = AnalysisMeshBoundaryLayersControl.GetControl(face);
                    var faceMatchControl = AnalysisMeshMatchControl.GetControl(face);

                    if (faceSizeControl != null || faceMapMeshControl != null
                        || faceBoundaryLayerControl != null || faceMatchControl != null)
                    {
                        nominalFacesToBeDeleted.AddUnique(face);
                    }

                    foreach (var edge in face.Edges)
                    {
                        var edgeSizeControl = AnalysisMeshEdgeControl.GetControl(edge);
                        var edgeBoundaryLayerControl = AnalysisMeshBoundaryLayersControl.GetControl(edge);

                        if (edgeSizeControl != null || edgeBoundaryLayerControl != null)
                        {
                            // An edge control is removed only if every face of that edge outside
                            // the deletion list has no mesh. When all of an edge's faces are in
                            // the list, the filtered set is empty and All returns true, so the
                            // edge is removed. An edge that is shared with a face that is not in
                            // the list and still has a mesh keeps its control, so that mesh is
                            // left as it was.
                            if (edge.Faces.Where(fc => !deleteFaceList.Contains(fc))
                                .All(item => AmiMeshHelper.GetMeshStateOnFace(item) == MelmedexMeshState.NoMesh))
                            {
                                nominalEdgesToBeDeleted.AddUnique(edge);
                            }
                        }
                    }
                }

                // These unlink calls run their own commands right away, one per control type. They
                // happen before, and separately from, the combined command built below, so they do
                // not share its undo step.
                if (nominalFacesToBeDeleted.Any())
                {
                    RemoveMeshControls(window, nominalFacesToBeDeleted);
                }

                if (nominalEdgesToBeDeleted.Any())
                {
                    RemoveMeshEdgeControls(window, nominalEdgesToBeDeleted);
                }
            }
            
            //AMI BLOCK DELETE:
            //If Blocking Suppressed is OFF, we want to:
            //  1) Delete the blocks
            //  2) Delete the Block Mesh Output
            //  2) Delete the Block-Driven Mesh
            var commands = new List<ICommand>();

            if (singleBodyFaceEdgeSelection.Any())
            {
                // This command receives the raw setting and the caller's resetSelection flag.
                commands.Add(new AmiDeleteMeshCommand(window, singleBodyFaceEdgeSelection, deleteMeshSettings, false, resetSelection));
            }

            // Block deletion is considered only when the selected volumes gave at least one body
            // or mesh. Volumes whose material has neither produce no block commands.
            if (bodiesToDeleteMesh.Any() || sharedMeshesToDeleteMesh.Any())
            {
            // Blocking deletion needs the advanced blocking tools to be enabled, or the caller
            // must force it. Otherwise the volumes were only used for the control cleanup above.
            if (UserSettings.Default.BlockingSettings.EnableAdvancedTools || forceBlockingDelete)
            {
                if (toBeRemovedVolumesDrivenBodies.Any())
                {
                    // Only the bodies and meshes that lose all of their driving volumes are passed
                    // here, so outputs that are still partly driven by volumes that were not
                    // picked survive.
                    commands.Add(new DeleteBlockMeshCommand(window, toBeRemovedVolumesDrivenBodies, deleteMeshSettings,
                        true));
                }

                if (blockingOnDeletedBodies.Any())
                {
                    foreach (var valuePair in blockingOnDeletedBodies)
                    {
                        var blocking = valuePair.Key;
                        var blockVolumes = valuePair.Value;
                        // A blocking that has already been deleted is skipped, so it is never
                        // deleted a second time.
                        if (blocking != null && !blocking.IsDeleted && blockVolumes.Any())
                        {
                            // When every volume of a blocking is selected, the whole blocking is
                            // deleted rather than its volumes one by one. For example, 3 of 3
                            // volumes deletes the blocking, while 2 of 3 deletes only those 2
                            // volumes. This relies on the grouped volumes being unique.
                            if (blockVolumes.Count == blocking.BlockVolumes.Count)
                            {
                                Collection<IBlocking> bl = new Collection<IBlocking>();
                                bl.Add(blocking);
                                commands.Add(new DeleteBlocksCommand(window, bl, resetSelection));
                            }
                            else
                            {
                                commands.Add(new DeleteBlocksCommand(window, blockVolumes, resetSelection));
                            }
                        }
                    }
                }
            }
            }

            // When nothing qualified, no command is executed, so nothing is added to the undo
            // history.
            if (commands.Any())
            {
                // All queued commands run as one compound command, named after the first one, so a
                // single undo reverts all of them.
                Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
            }
        }

        /// <summary>
        /// API method to unlink given nominal faces from face meshing control, which automatically deletes the meshing control if there is not any other face left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveMapMeshControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomFaces">list of nominal faces to be unlinked from existing map mesh control</param>
        public static void UnlinkFromExistingMapMeshControl(ICollection<INominalFace> nomFaces)
        {
            //filter for valid faces
            Collection<INominalFace> nomList = new Collection<INominalFace>();
            // Only faces that currently have a map mesh control are passed on. Other faces are
            // dropped, so an input with none of them runs no command.
            foreach (INominalFace nomFace in nomFaces)
            {
                if (AnalysisMeshFaceStyleControl.GetControl(nomFace) != null)
                {
                    nomList.Add(nomFace);
                }
            }

            if (nomList.Any())
            {
                // The command-completed flag is set to true only for the duration of this command.
                // Disposing the SetFlag at the end of the using block ends it, even if the command
                // throws.
                using (SetFlag setFlag = new SetFlag(MelmedexModelingModule.DisableCommandCompleted, true, true))
                {
                    //execute the remove command
                    var removeCommand = new AmiRemoveMapMeshControlCommand(InteractionWindow.ActiveWindow, nomList);
                    Session.Current.ExecuteCommand(removeCommand);
                }
            }
        }

        /// <summary>
        /// API method to unlink given nominal faces from face size control, which automatically deletes the sizing control if there is not any other face left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="evalList">collection of nominal faces to be unlinked from sizing control</param>
        /// <param name="nomList">collection of nominal faces to be checked in case the controls has affected the body or faces</param>
        public static void UnlinkFromExistingSizeControl(ICollection<IEvaluation> evalList, ICollection<IEvaluation> nomList = null)
        {
            // This collection gathers the nominal entities to unlink. Control objects found in the
            // input only contribute the entities they share with nomList.
            Collection<IEvaluation> nomCollection = new Collection<IEvaluation>();
            // The input goes through the same mesh-selection filter as in the main delete path
            // before its types are checked.
            evalList = AmiToolHelper.GetValidMeshSelection(evalList);
            foreach (var eval in evalList)
            {
                //if it is nominal face , we just check whether it has size control associated with it, 
                //if yes add it to the list for unlink, else no operation needed.
                if (TypeHelper.IsType<INominalFace>(eval))
                {
                    var selectedNomFace = eval as INominalFace;
                    if (AnalysisMeshFaceControl.GetControl(selectedNomFace) != null)
                    {
                        nomCollection.AddUnique(eval);
                    }
                }
                else if (TypeHelper.IsType<INominalEdge>(eval))
                {
                    var selectedNomEdge = eval as INominalEdge;
                    if (AnalysisMeshEdgeControl.GetControl(selectedNomEdge) != null)
                    {
                        nomCollection.AddUnique(eval);
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshEdgeControl>(eval))
                {
                    //if it is mesh control
                    //we need to check the underlying face of that mesh control to see whether the face need to be unlinked
                    //to make sure the size control deletion go smooth.
                    if (nomList != null)
                    {
                        var edgeSizeControl = eval as IAnalysisMeshEdgeControl;

                        if (edgeSizeControl != null)
                        {
                            // Only the edges that are both in this control and in nomList are
                            // unlinked, so the rest of the control's edges stay linked.
                            var intersetEdges = edgeSizeControl.Edges.Intersect(nomList);

                            if (intersetEdges.Any())
                            {
                                nomCollection.AddUnique(intersetEdges);
                            }
                        }
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceControl>(eval))
                {
                    //if it is mesh control
                    //we need to check the underlying face of that mesh control to see whether the face need to be unlinked
                    //to make sure the size control deletion go smooth.
                    if (nomList != null)
                    {
                        var faceCtrl = eval as IAnalysisMeshFaceControl;
                        if (faceCtrl != null)
                        {
                            var intersectFaces = faceCtrl.Faces.Intersect(nomList);
                            if (intersectFaces.Any())
                            {
                                nomCollection.AddUnique(intersectFaces);
                            }
                        }
                    }
                }
                else if (TypeHelper.IsType<INominalBody>(eval))
                {
                    // A body is on a size control through its faces, and the remove command takes
                    // faces, so the body's controlled faces are unlinked.
                    var selectedNomBody = eval as INominalBody;
                    nomCollection.AddUnique(selectedNomBody.Faces.Where(face => AmiToolHelper.IsSelectionOnSizeControl(face)).Cast<IEvaluation>());
                }
                else if (TypeHelper.IsType<IBeam>(eval))
                {
                    if (AnalysisMeshBeamSizeControl.GetControl(eval as IBeam) != null)
                    {
                        nomCollection.AddUnique(eval);
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshBeamSizeControl>(eval))
                {
                    // For a beam size control, every beam in nomList is added, whether or not it
                    // belongs to this control. Add is used here rather than AddUnique.
                    if (nomList != null && eval is AnalysisMeshBeamSizeControl)
                    {
                        foreach (var nom in nomList)
                        {
                            if (TypeHelper.IsType<IBeam>(nom))
                            {
                                nomCollection.Add(nom);
                            }
                        }
                    }
                }
            }

            if (nomCollection.Any())
            {
                // The same flag scope as the map mesh unlink is used here, so one command runs for
                // all collected entities.
                using (SetFlag setFlag = new SetFlag(MelmedexModelingModule.DisableCommandCompleted, true, true))
                {
                    //execute the remove command
                    var removeCommand = new AmiRemoveFromSizeControlCommand(InteractionWindow.ActiveWindow, nomCollection);
                        Session.Current.ExecuteCommand(removeCommand);
                }
            }
        }

        /// <summary>
        /// API method to unlink given nominal faces from face boundary layers control, which automatically deletes the boundary layer control if there is not any other face left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveBoundaryLayersControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomFaces">collection of nominal faces to be unlinked from sizing control</param>
        public static void UnlinkFromExistingBoundaryLayersControl(ICollection<INominalFace> nomFaces)
        {
            Collection<INominalFace> nomList = new Collection<INominalFace>();
            // Faces without a boundary-layer control are dropped before the command is built.
            foreach (INominalFace nomFace in nomFaces)
            {
                if (AnalysisMeshBoundaryLayersControl.GetControl(nomFace) != null)
                {
                    nomList.Add(nomFace);
                }
            }

            if (nomList.Any())
            {
                using (SetFlag setFlag = new SetFlag(MelmedexModelingModule.DisableCommandCompleted, true, true))
                {
                    //execute the remove command
                    var removeCommand = new AmiRemoveBoundaryLayersControlCommand(InteractionWindow.ActiveWindow, nomList);
                    Session.Current.ExecuteCommand(removeCommand);
                }
            }
        }


        /// <summary>
        /// API method to unlink given nominal edges from edge boundary layers control, which automatically deletes the boundary layer control if there is not any other edge left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveBoundaryLayersControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomEdges">collection of nominal edges to be unlinked from boundary layer control</param>
        public static void UnlinkFromExistingEdgeBoundaryLayersControl(ICollection<INominalEdge> nomEdges)
        {
            Collection<INominalEdge> nomList = new Collection<INominalEdge>();
            // Edges without a boundary-layer control are dropped. The same command type as for
            // faces is reused, here with an edge list.
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (AnalysisMeshBoundaryLayersControl.GetControl(nomEdge) != null)
                {
                    nomList.Add(nomEdge);
                }
            }

            if (nomList.Any())
            {
                using (SetFlag setFlag = new SetFlag(MelmedexModelingModule.DisableCommandCompleted, true, true))
                {
                    //execute the remove command
                    var removeCommand = new AmiRemoveBoundaryLayersControlCommand(InteractionWindow.ActiveWindow, nomList);
                    Session.Current.ExecuteCommand(removeCommand);
                }
            }
        }

        /// <summary>
        /// API method to unlink given nominal faces from face match control, which automatically deletes the match control if there is not any other face left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveMatchControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="evals">collection of nominal faces to be unlinked from existing match control</param>
        public static void UnlinkFromExistingMatchControl(ICollection<IEvaluation> evals)
        {
            // filter for valid faces
            var nomList = new Collection<INominalFace>();
            foreach (var eval in evals)
            {
                // The as cast yields null for entries that are not faces. Only entries with a
                // match control found are kept.
                var nomFace = eval as INominalFace;
                if (AnalysisMeshMatchControl.GetControl(nomFace) != null)
                {
                    nomList.Add(nomFace);
                }
            }

            if (nomList.Any())
            {
                using (SetFlag setFlag = new SetFlag(MelmedexModelingModule.DisableCommandCompleted, true, true))
                {
                    //execute the remove command
                    var removeCommand = new AmiRemoveMatchControlCommand(InteractionWindow.ActiveWindow, nomList);
                    Session.Current.ExecuteCommand(removeCommand);
                }
            }
        }

        /// <summary>
        /// API method to remove edge from existing mesh control by unlink, which automatically deletes the control if there is not any other selections left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveEdgeFromMeshControl(IInteractionWindow activeWindow, ICollection<INominalEdge> nomList)
        {
            // Only edges that are on a size control are used. They are passed as nomList, while
            // the window's current selection becomes the list to unlink.
            Collection<IEvaluation> sizingControl = new Collection<IEvaluation>();
            foreach (var selection in nomList)
            {
                if (AmiToolHelper.IsSelectionOnSizeControl(selection))
                {
                    sizingControl.AddUnique(selection);
                }
            }

            if (sizingControl.Any())
            {
                // Passing the current selection as evalList lets selected control objects be
                // matched against these edges through the intersection branches.
                UnlinkFromExistingSizeControl(activeWindow.RootContext.Selection, sizingControl);
                // True means an unlink was issued, not that something was actually unlinked.
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove edge from existing mesh control by unlink, which automatically deletes the control if there is not any other selections left linking to it
        /// This method encapsulate the supporting methods to simplify the other modules to consume the unlink method
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveBodyFromMeshControl(IInteractionWindow activeWindow, ICollection<INominalEdge> nomList)
        {
            Collection<IEvaluation> size = new Collection<IEvaluation>();
            // The same pattern applies here: the filtered entries narrow the window selection
            // passed to UnlinkFromExistingSizeControl.
            foreach (var nomBody in nomList)
            {
                if (AmiToolHelper.IsSelectionOnSizeControl(nomBody))
                {
                    size.AddUnique(nomBody);
                }
            }

            if (size.Any())
            {
                UnlinkFromExistingSizeControl(activeWindow.RootContext.Selection, size);
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove faces from size control, which automatically deletes the control if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// Also context passed in should not be the PELRAVEX session interaction context, it has problem because that session context does not have the proper context color visible if the interaction context from other modules, always use the context color instead of selection color.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveFaceFromSizeControl(IInteractionWindow activeWindow, ICollection<INominalFace> nomList)
        {
            // Faces on a size control narrow the current window selection in the same way as the
            // edge variant.
            Collection<IEvaluation> sizingControl = new Collection<IEvaluation>();
            foreach (var selection in nomList)
            {
                if (AmiToolHelper.IsSelectionOnSizeControl(selection))
                {
                    sizingControl.AddUnique(selection);
                }
            }

            if (sizingControl.Any())
            { 
                UnlinkFromExistingSizeControl(activeWindow.RootContext.Selection, sizingControl);
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove faces from map mesh control(face meshing), which automatically deletes the control if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveMapMeshControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveFaceFromMapMeshControl(IInteractionWindow activeWindow, ICollection<INominalFace> nomList)
        {
            // Unlike the size helpers, this one unlinks the filtered faces directly, and the
            // window selection is not used.
            Collection<IEvaluation> mapMeshControl = new Collection<IEvaluation>();
            foreach (var nomFace in nomList)
            {
                if (AmiToolHelper.IsSelectionOnMapMeshControl(nomFace))
                {
                    mapMeshControl.AddUnique(nomFace);
                }
            }

            if (mapMeshControl.Any())
            {
                // The cast holds because the collection was filled only from the INominalFace
                // input.
                UnlinkFromExistingMapMeshControl(mapMeshControl.ToList().Cast<INominalFace>().ToList());
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove faces from face boundary layers control, which automatically deletes the control if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveBoundaryLayersControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal faces used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveFaceFromBoundaryLayersControl(IInteractionWindow activeWindow, ICollection<INominalFace> nomList)
        {
            // The faces are unlinked directly, and the window argument is not used.
            Collection<IEvaluation> boundaryLayersControl = new Collection<IEvaluation>();
            foreach (var selection in nomList)
            {
                if (AmiToolHelper.IsSelectionOnBoundaryLayersControl(selection))
                {
                    boundaryLayersControl.AddUnique(selection);
                }
            }

            if (boundaryLayersControl.Any())
            {
                UnlinkFromExistingBoundaryLayersControl(boundaryLayersControl.ToList().Cast<INominalFace>().ToList());
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove edges from edge boundary layers control, which automatically deletes the control if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveBoundaryLayersControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveEdgeFromBoundaryLayersControl(IInteractionWindow activeWindow, ICollection<INominalEdge> nomList)
        {
            // The edges are unlinked directly, and the window argument is not used.
            Collection<IEvaluation> boundaryLayersControl = new Collection<IEvaluation>();
            foreach (var selection in nomList)
            {
                if (AmiToolHelper.IsSelectionOnBoundaryLayersControl(selection))
                {
                    boundaryLayersControl.AddUnique(selection);
                }
            }

            if (boundaryLayersControl.Any())
            {
                UnlinkFromExistingEdgeBoundaryLayersControl(boundaryLayersControl.ToList().Cast<INominalEdge>().ToList());
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove faces from mesh controls, which automatically deletes the controls if there is not any other selections left linking to it
        /// Keep in mind the match control has to be deleted last because the map mesh control can utilize the existing match control, not breaking the match.
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveMeshControls(IInteractionWindow activeWindow, ICollection<INominalFace> nomList)
        {
            Collection<IEvaluation> sizingControl = new Collection<IEvaluation>();
            Collection<IEvaluation> boundaryControl = new Collection<IEvaluation>();
            Collection<IEvaluation> mapMeshControl = new Collection<IEvaluation>();
            Collection<IEvaluation> matchControl = new Collection<IEvaluation>();
            // A face can sit on several controls at once and then appears in several lists, so up
            // to four separate commands can run for it.
            foreach (var nomFace in nomList)
            {
                if (AmiToolHelper.IsSelectionOnMapMeshControl(nomFace))
                {
                    mapMeshControl.AddUnique(nomFace);
                }

                if (AmiToolHelper.IsSelectionOnBoundaryLayersControl(nomFace))
                {
                    boundaryControl.AddUnique(nomFace);
                }

                if (AmiToolHelper.IsSelectionOnSizeControl(nomFace))
                {
                    sizingControl.AddUnique(nomFace);
                }
                
                if (AmiToolHelper.IsSelectionOnMatchControl(nomFace))
                {
                    matchControl.AddUnique(nomFace);
                }
            }

            // The calls below run in a fixed order, and each one executes its own command
            // immediately.
            if (mapMeshControl.Any())
            {
                UnlinkFromExistingMapMeshControl(mapMeshControl.ToList().Cast<INominalFace>().ToList());
            }

            if (boundaryControl.Any())
            {
                UnlinkFromExistingBoundaryLayersControl(boundaryControl.ToList().Cast<INominalFace>().ToList());
            }

            if (sizingControl.Any())
            {
                // nomList is null, so only the nominal faces in the list are handled, and the
                // control-type branches stay inactive.
                UnlinkFromExistingSizeControl(sizingControl, null);
            }

            if (matchControl.Any())
            {
                UnlinkFromExistingMatchControl(matchControl);
            }

            // True means at least one unlink was issued.
            if (mapMeshControl.Any() || sizingControl.Any() || boundaryControl.Any() || matchControl.Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove edges from mesh controls, which automatically deletes the controls if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// CHECK: PELRAVEX-24419 for detail about the CMD/UI thread and null application window issue
        /// </summary>
        /// <param name="nomList">collection of selected nominal edges used to unlink</param>
        /// <param name="activeWindow">active interaction window, used to get the selection while unlinking</param>
        public static Boolean RemoveMeshEdgeControls(IInteractionWindow activeWindow, ICollection<INominalEdge> nomList)
        {
            Collection<IEvaluation> sizingControl = new Collection<IEvaluation>();
            Collection<IEvaluation> boundaryControl = new Collection<IEvaluation>();
            // An edge can be on both a size control and a boundary-layer control, and then it is
            // unlinked from each of them in turn.
            foreach (var nomEdge in nomList)
            {
                if (AmiToolHelper.IsSelectionOnSizeControl(nomEdge))
                {
                    sizingControl.AddUnique(nomEdge);
                }

                if (AmiToolHelper.IsSelectionOnBoundaryLayersControl(nomEdge))
                {
                    boundaryControl.AddUnique(nomEdge);
                }
            }

            if (sizingControl.Any())
            {
                // nomList is null, so only the nominal edges themselves are unlinked.
                UnlinkFromExistingSizeControl(sizingControl, null);
            }

            if (boundaryControl.Any())
            {
                UnlinkFromExistingEdgeBoundaryLayersControl(boundaryControl.ToList().Cast<INominalEdge>().ToList());
            }

            if (sizingControl.Any() || boundaryControl.Any())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// API method to remove body controls, which automatically deletes the controls if there is not any other selections left linking to it
        /// It calls sketch API to execute the AmiRemoveFromSizeControlCommand, which cannot be executed in CMD shell programming mode, you should use ClientModule's ExecuteCommand method to call it
        /// because only ClientModule will handle the problem current MainWindow is null which will cause the sketch session cannot execute commands, althought the sketch code is executed in UI thread.
        /// </summary>
        /// <param name="nomList">collection of selected nominal bodies used to unlink</param>
        /// <param name="activeWindow">active interaction window</param>
        public static Boolean RemoveMeshBodyControls(IInteractionWindow activeWindow, ICollection<INominalBody> nomList)
        {
            // Only body size controls are handled here. Face and edge controls on the body are
            // removed through its faces by the caller.
            Collection<IEvaluation> sizingControl = new Collection<IEvaluation>();
            foreach (var nomBody in nomList)
            {
                if (AmiToolHelper.IsSelectionOnSizeControl(nomBody))
                {
                    sizingControl.AddUnique(nomBody);
                }
            }

            if (sizingControl.Any())
            {
                UnlinkFromExistingSizeControl(sizingControl, null);
            }

            // This repeats the test above, so the result is true exactly when a body size unlink
            // was issued.
            if (sizingControl.Any())
            {
                return true;
            }
            return false;
        }
    }
}
