/*
 * Handles the toolbar and tool-guide commands of a face-style mesh-control tool. Completing the
 * tool applies pending body mesh-type conversions from the convert options, then converts gathered
 * block faces, or creates a style control on gathered nominal faces, or falls back to blocking
 * conversions. The End, Corner and Side buttons set VertexMode and apply it to a single selected
 * edge point or block vertex, and their Update handlers derive Enabled and Checked from the same
 * state. The handlers share the pending collections (blockFaces, blkSidePoints, blkEndPoints,
 * nomFaces, corner/end/side points), SelectMode, VertexMode and allowVertexSelection, and each
 * toolbar event handler returns at once when the tool is inactive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using BriveVik.MeshModeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// $NEW-V181$
    /// </summary>
    internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
    {
        /// <summary>
        /// Runs the whole completion in stages: body conversion first, then exactly one of the
        /// block-face, nominal-face or blocking-conversion branches, and finally a success report
        /// for SelectedFaces and a refresh of the command's Enabled state.
        /// </summary>
        private void ToolGuideFaceStyleControlComplete_Execute(object sender, UICommandEventArgs e)
        {
            // Without the options group there are no face-style settings to read, so nothing is
            // applied.
            if (!IsActive || faceStyleToolOptionsGroup == null)
                return;

            bool bodiesConverted = false;
            // Volumes picked in the main selection join the pending blockVolumes without
            // duplicates, and a non-empty blockVolumes then suppresses the body path below.
            IEnumerable<IBlockVolume> selectedVolumes = CurrentContext.Selection.OfType<IBlockVolume>();
            if (selectedVolumes.Any())
                CollectionHelper.AddUnique(blockVolumes, selectedVolumes);

            // Bodies are gathered only when no block volumes are pending; otherwise the list stays
            // null and the body-conversion block is skipped.
            List<INominalBody> bodies = !blockVolumes.Any() ? CurrentContext.Selection.OfType<INominalBody>().ToList() : null;
            if (bodies != null && bodies.Any())
            {
                ElementShapeType? elementShape = null;
                BlockingDecompositionType? decompositionType = null;

                // Because && binds tighter than ||, SweepFaces mode alone selects the swept
                // decomposition, while Body mode needs the ToSwept option as well.
                if (SelectMode == MappedMeshControlSelectMode.SweepFaces || SelectMode == MappedMeshControlSelectMode.Body && convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToSwept)
                {
                    decompositionType = BlockingDecompositionType.Swept;
                    bodiesConverted = true;
                }
                // These checks do not exclude one another: a later matching check overrides
                // decompositionType, and the element-shape checks set elementShape independently,
                // so one pass can request both a decomposition and a shape.
                if (SelectMode == MappedMeshControlSelectMode.Body && convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToMapped)
                {
                    decompositionType = BlockingDecompositionType.Mapped;
                    bodiesConverted = true;
                }
                if (SelectMode == MappedMeshControlSelectMode.Body && convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToFree)
                {
                    decompositionType = BlockingDecompositionType.Free;
                    bodiesConverted = true;
                }
                if (SelectMode == MappedMeshControlSelectMode.Body && convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.Hexahedral)
                {
                    elementShape = ElementShapeType.Hexahedral;
                    bodiesConverted = true;
                }
                if (SelectMode == MappedMeshControlSelectMode.Body && convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.Tetrahedral)
                {
                    elementShape = ElementShapeType.Tetrahedral;
                    bodiesConverted = true;
                }

                // The command runs only if at least one of the two settings was chosen; the
                // secondary selection's nominal faces go with it as sweep faces.
                if (decompositionType.HasValue || elementShape.HasValue)
                {
                    List<IEvaluation> sweepFaces = CurrentContext.SecondarySelection.OfType<INominalFace>().ToList<IEvaluation>();
                    Session.Current.ExecuteCommand(new AmiSetBodyMeshTypeCommand(Window, bodies, decompositionType, elementShape, sweepFaces));
                }

                // bodiesConverted is true whenever a decomposition or shape was chosen above, so
                // this block follows a command that was just executed.
                if (bodiesConverted)
                {
                    if (bodies.Any())
                    {
                        // convertType is taken from the option alone, whatever SelectMode is, and
                        // elementShape is overwritten only when the option names tetrahedral or
                        // hexahedral, keeping its earlier value otherwise.
                        ConvertBlockType? convertType = null;
                        if (convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToSwept)
                            convertType = ConvertBlockType.Swept;
                        if (convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToMapped)
                            convertType = ConvertBlockType.Mapped;
                        if (convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToFree)
                            convertType = ConvertBlockType.Free;
                        if (convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.Tetrahedral)
                            elementShape = ElementShapeType.Tetrahedral;
                        if (convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.Hexahedral)
                            elementShape = ElementShapeType.Hexahedral;

                        var blockedBodies = new Collection<INominalBody>();
                        // Only bodies already meshed with blocking have their blocking updated; if
                        // none qualify, UpdateBlocking is not called.
                        foreach (INominalBody body in bodies)
                        {
                            if (AmiMeshHelper.IsTopologyMeshedWithBlocking(body))
                                CollectionHelper.AddUnique(blockedBodies, body);
                        }
                        if (blockedBodies.Any())
                            BlockingHelper.UpdateBlocking(Window, blockedBodies, convertType, elementShape);
                    }
                    // After a conversion the selection is cleared and the tool returns to Body
                    // mode for the next pick.
                    CleanUpSelection();
                    SelectMode = MappedMeshControlSelectMode.Body;
                }
            }

            if (blockFaces.Any())
            {
                // The resolved face shape may be null, and it is passed to the command as it
                // stands.
                ElementShapeType? faceElementShape = GetResolvedFaceElementShape();
                // Vertex validation is done only for exactly one block face; with several faces
                // the gathered side and end points go to the command without it.
                if (blockFaces.Count == 1)
                {
                    IBlockFace blockFace = blockFaces.FirstOrDefault();
                    ValidateVertices(blockFace, blkSidePoints, blkEndPoints);
                }
                Session.Current.ExecuteCommand(new ConvertBlockFaceCommand(Window, blockFaces, faceStyleToolOptionsGroup.ConvertBlockType, faceElementShape, blkSidePoints, blkEndPoints));
                // The pending faces and points are cleared after the command has run, so the next
                // conversion starts from empty collections.
                blockFaces.Clear();
                blkSidePoints.Clear();
                blkEndPoints.Clear();
                // Leaving vertex mode happens only when VertexMode is End or None; Corner and Side
                // keep the tool in vertex selection.
                if (SelectMode == MappedMeshControlSelectMode.Vertex)
                {
                    if (VertexMode == MappedMeshControlVertexTypeMode.End || VertexMode == MappedMeshControlVertexTypeMode.None)
                        SelectMode = MappedMeshControlSelectMode.Face;
                }
                allowVertexSelection = false;
                Window.CloseMiniToolbar(null);
            }
            else if (nomFaces.Any())
            {
                // Nominal faces are handled only when no block faces were pending, since the
                // branches are exclusive.
                CreateFaceStyleControl(nomFaces, currentElementShape);
                SelectMode = MappedMeshControlSelectMode.Face;
                Window.CloseMiniToolbar(null);
                CleanUpSelection();
            }
            else
            {
                // With neither block faces nor nominal faces pending, completion falls through to
                // the blocking conversions.
                ApplyBlockingConversions();
            }

            var command = (UICommand)sender;
            // The success message carries the affected faces as evaluations, and the list is
            // cleared so the same faces are not reported twice.
            if (SelectedFaces.Any())
            {
                Session.Current.StatusQueue.ReportStatus(Resources.MappingOptionsSuccessMessage, StatusMessageType.Information, SelectedFaces.Cast<IEvaluation>().ToList(), global::OblaLio.SessionCore.CommandStatusEventArgs.NotificationType.Information);
                SelectedFaces.Clear();
            }
            // Enabled is recomputed at once, since the pending collections were just emptied.
            command.Enabled = IsCompleteEnabled;
        }

        /// <summary>
        /// Sets End as the vertex type and applies it to the pick only when exactly one edge point
        /// or one block vertex is selected; with none or several the mode still changes but no
        /// point is updated.
        /// </summary>
        private void ToolbarFaceStyleEndSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The mode must be set before the Update calls, which read VertexMode to decide how
            // the point is classified.
            VertexMode = MappedMeshControlVertexTypeMode.End;
            IEnumerable<IEdgePoint> edgePoints = CurrentContext.SecondarySelection.OfType<IEdgePoint>();
            if (edgePoints.Count() == 1)
                UpdateEdgePoint(edgePoints.First());

            IEnumerable<IBlockVertex> blockVertices = CurrentContext.SecondarySelection.OfType<IBlockVertex>();
            if (blockVertices.Count() == 1)
                UpdateBlockingPoint(blockVertices.First());

            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Selection, false, true);
        }

        private void ToolbarFaceStyleEndSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;
            // Enabled when the tool guide allows vertex selection, or when a block vertex is
            // selected on a mapped control while allowVertexSelection is set; && binds tighter
            // than ||, so the last three conditions form one group.
            command.Enabled = IsVertexSelectionToolGuideEnabled() || CurrentContext.SecondarySelection.OfType<IBlockVertex>().Any() && IsMappedControl() && allowVertexSelection;
            command.Checked = VertexMode == MappedMeshControlVertexTypeMode.End;
        }

        /// <summary>
        /// Same flow as End selection, with Corner as the vertex type.
        /// </summary>
        private void ToolbarFaceStyleCornerSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            VertexMode = MappedMeshControlVertexTypeMode.Corner;
            IEnumerable<IEdgePoint> edgePoints = CurrentContext.SecondarySelection.OfType<IEdgePoint>();
            if (edgePoints.Count() == 1)
                UpdateEdgePoint(edgePoints.First());

            IEnumerable<IBlockVertex> blockVertices = CurrentContext.SecondarySelection.OfType<IBlockVertex>();
            if (blockVertices.Count() == 1)
                UpdateBlockingPoint(blockVertices.First());

            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Selection, false, true);
        }

        private void ToolbarFaceStyleCornerSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;
            // Unlike End and Side, Corner stays disabled while any block faces are pending, and
            // block vertices alone never enable it.
            command.Enabled = IsVertexSelectionToolGuideEnabled() && !blockFaces.Any();
            command.Checked = VertexMode == MappedMeshControlVertexTypeMode.Corner;
        }

        /// <summary>
        /// Same flow as End selection, with Side as the vertex type.
        /// </summary>
        private void ToolbarFaceStyleSideSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            VertexMode = MappedMeshControlVertexTypeMode.Side;
            IEnumerable<IEdgePoint> edgePoints = CurrentContext.SecondarySelection.OfType<IEdgePoint>();
            if (edgePoints.Count() == 1)
                UpdateEdgePoint(edgePoints.First());

            IEnumerable<IBlockVertex> blockVertices = CurrentContext.SecondarySelection.OfType<IBlockVertex>();
            if (blockVertices.Count() == 1)
                UpdateBlockingPoint(blockVertices.First());

            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Selection, false, true);
        }

        /// <summary>
        /// Uses the same enable rule as End selection, so the two buttons are enabled together.
        /// </summary>
        private void ToolbarFaceStyleSideSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;
            command.Enabled = IsVertexSelectionToolGuideEnabled() || CurrentContext.SecondarySelection.OfType<IBlockVertex>().Any() && IsMappedControl() && allowVertexSelection;
            command.Checked = VertexMode == MappedMeshControlVertexTypeMode.Side;
        }

        private void ToolbarFaceStyleReset_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;
            command.Enabled = IsVertexSelectionToolGuideEnabled();
            // Checked is always false, so Reset acts as a plain push button rather than a toggle.
            command.Checked = false;
        }

        private void ToolbarFaceStyleReset_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Edge-point picks and block-point picks are held apart, so both must be reset before
            // the selection scene is redrawn.
            ResetEdgePoint(sidePoints, cornerPoints, endPoints);
            ResetBlockPoints();
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.Selection, false, true);
        }

        /// <summary>
        /// Builds FaceStyleInputs from the options group and runs a single
        /// AmiSetFaceMeshTypeCommand with the gathered corner, end and side points.
        /// </summary>
        internal void CreateFaceStyleControl(ICollection<INominalFace> selectedFaces, ElementShapeType currentElementShape)
        {
            // Nothing happens for an empty face list, a missing options group or any listed
            // conflict, and the mini toolbar stays open in these cases.
            if (!selectedFaces.Any() || faceStyleToolOptionsGroup == null || ConflictsList.Any())
                return;

            // The toolbar closes before the shape check, so it is closed even when an unresolved
            // shape makes the method return.
            Window.CloseMiniToolbar(null);
            ElementShapeType? resolvedElementShape = GetResolvedFaceElementShape();
            // The resolved shape only gates the call; the command receives the currentElementShape
            // argument.
            if (!resolvedElementShape.HasValue)
                return;

            MapMeshMethod method;
            // UsePrime swaps the two basic methods for their prime forms, for example Triangles
            // becomes PrimeTriangles, and every other method passes through unchanged.
            switch (currentMeshMethod)
            {
                case MapMeshMethod.Quadrilaterals:
                    method = UsePrime ? MapMeshMethod.PrimeQuadrilaterals : MapMeshMethod.Quadrilaterals;
                    break;
                case MapMeshMethod.Triangles:
                    method = UsePrime ? MapMeshMethod.PrimeTriangles : MapMeshMethod.Triangles;
                    break;
                default:
                    method = currentMeshMethod;
                    break;
            }

            // ElementSize is 0 unless the user changed it, and ActiveSize is ElementSize only when
            // no size control exists and the option asks for element size; otherwise it is None.
            var styleInputs = new FaceStyleInputs
            {
                ConstrainBoundary = faceStyleToolOptionsGroup.ConstrainBoundary,
                NumberDivision = ((ISpinInputOption)faceStyleToolOptionsGroup.NumberDivision).GetIntegerValue(),
                Method = method,
                ElementSize = faceStyleToolOptionsGroup.ElementSize.IsUserModified ? ((IValueOption<double>)faceStyleToolOptionsGroup.ElementSize).Value : 0d,
                ActiveSize = faceStyleToolOptionsGroup.HasSizeControl() ? ActiveMapSize.None : faceStyleToolOptionsGroup.UseMapMeshSize == ActiveMapSize.ElementSize ? ActiveMapSize.ElementSize : ActiveMapSize.None,
                MeshType = faceStyleToolOptionsGroup.FaceStyleMeshType
            };

            Session.Current.ExecuteCommand(new AmiSetFaceMeshTypeCommand(Window, selectedFaces, currentElementShape, styleInputs, cornerPoints, endPoints, sidePoints, AutoMesh));
            SelectMode = MappedMeshControlSelectMode.Face;
            // With one face the gathered vertices are kept for further picks; with several they
            // are cleared.
            if (selectedFaces.Count > 1)
                CleanVertexCollection();

            ctrlSelectedVertices.Clear();
            // Setting refresh marks the state for redraw before a full scene update is requested.
            refresh = true;
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.All, false, false);
        }

        /// <summary>
        /// Collects up to four commands and runs them as one command array, so they execute
        /// together under the style-control command's name.
        /// </summary>
        private void SetFaceMeshType(ICollection<INominalFace> selectedFaces, ElementShapeType currentElementShape, FaceStyleInputs styleInputs)
        {
            var commands = new List<ICommand>();
            // Each selected face is mapped to its existing control and all faces of those controls
            // are flattened, so the element-shape setting reaches every face sharing a control
            // with a selected face.
            List<INominalFace> controlledFaces = selectedFaces
                .Select(face => AnalysisMeshFaceStyleControl.GetControl(face))
                .ToList()
                .SelectMany(control => control.Faces)
                .ToList();

            if (controlledFaces.Any())
            {
                // The setting stores the shape as its integer enum value in string form.
                var settings = new Dictionary<string, string>
                {
                    { AnalysisMeshSettingsParameterType.ElementShape.ToString(), Convert.ToString((int)currentElementShape) }
                };
                commands.Add(new AmiMeshFaceSettingsCommand(Window, controlledFaces, settings, false, true));
            }

            CollectionHelper.AddUnique(nomFaces, SelectedFaces);
            commands.Add(new AmiCreateFaceStyleControlCommand(Window, selectedFaces, cornerPoints, endPoints, sidePoints, styleInputs, AutoMesh));
            // If the settings command was added first, the create command is at index 1; otherwise
            // it is the only command at index 0, so the name always comes from the create command.
            string commandName = commands.Count > 1 ? commands[1].Name : commands[0].Name;

            ICollection<IEvaluation> facesToMesh = new Collection<IEvaluation>();
            if (AutoMesh)
            {
                // Only faces not yet meshed are queued for automatic meshing.
                foreach (INominalFace face in SelectedFaces.Where(nomFace => !AmiMeshHelper.IsTopologyMeshed(nomFace)))
                    facesToMesh.Add(face);

                // Body settings are initialized only when some queued face's parent body has none,
                // and only when no queued face is already meshed.
                if (facesToMesh.Any(t => t is INominalFace && AnalysisMeshBodySettings.GetSettings(t.GetParent<INominalBody>()) == null))
                {
                    if (!facesToMesh.Any(t => t is INominalFace && AmiMeshHelper.IsTopologyMeshed(t)))
                    {
                        var faceSettings = new Dictionary<string, string>();
                        IEnumerable<IEvaluation> facesWithoutBodySettings = facesToMesh.Where(t => t is INominalFace && AnalysisMeshBodySettings.GetSettings(t.GetParent<INominalBody>()) == null);
                        var bodies = new Collection<INominalBody>();
                        foreach (IEvaluation evaluation in facesWithoutBodySettings)
                            CollectionHelper.AddUnique(bodies, evaluation.GetParentOrSelf<INominalBody>());

                        ICommand initializeCommand = AmiMeshSettingsHelper.CalculateDefaultsAndInitializeBodySettings(Window, bodies);
                        // When no initialization command is returned, the nested pair is not added
                        // and meshing may still proceed below.
                        if (initializeCommand != null)
                        {
                            // The initialization runs together with a face-settings command on
                            // nomFaces that has no settings entries.
                            commands.Add(CommandArrayCommand.MakeCommandFromCommands(new List<ICommand>
                            {
                                initializeCommand,
                                new AmiMeshFaceSettingsCommand(Window, nomFaces, faceSettings, false, true)
                            }, initializeCommand.Name));
                        }
                    }
                }

                // Meshing is added only when faces are queued and the check reports that automatic
                // meshing is possible.
                checkForAutoMesh(facesToMesh, out bool canAutoMesh);
                if (facesToMesh.Any() && canAutoMesh)
                    commands.Add(new AmiMeshBodiesCommand(Window, facesToMesh));
            }

            Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commandName));
        }
    }
}
