/*
 * Turns a pull-tool drag into modeling commands for four pull modes: offset, thicken, draft and
 * edge offset, each a puller class that reads the tool's shared selection cache. State is gathered
 * in StartPull or SetupHandles and read by each later Pull call, which builds a command for the
 * current drag distance or returns null when nothing applies. The offset puller may combine
 * sheet-metal edge extrusions, face offsets, edge or curve extrusions and mesh offsets into one
 * command array. The thicken puller instead returns the first command that fits the selection
 * kind. The draft and edge-offset pullers create their own handles, and the draft puller reads the
 * drag distance as an angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Line = OblaLio.Geometry.Line;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Offsets the selected faces, extrudes selected edges and curves, and offsets meshes,
    /// gathering every resulting command into one result per drag.
    /// </summary>
    internal class OffsetPuller : ExtrudeBasePuller
    {
        /// <summary>
        /// Set from the tool and handle in StartPull; selects between plain offset and copy offset
        /// for the hint text, the Action value and the commands built.
        /// </summary>
        bool copyFaces;
        /// <summary>
        /// Holds sheet-metal wall side faces and the edge-extrusion commands that replace
        /// offsetting them. It is filled by reference in StartPull and reused, with a new distance,
        /// on every Pull.
        /// </summary>
        private ExtrudePuller.ExtrudeSheetMetalWallSideFacesByEdges extrudeWallSideFacesByEdges = new ExtrudePuller.ExtrudeSheetMetalWallSideFacesByEdges();

        public OffsetPuller(PullTool tool)
            : base(tool)
        {
            this.copyFaces = false;
        }

        public override string Text
        {
            get
            {
                // The count picks the singular or plural format, so one face uses the single-face
                // text and any other count, zero included, uses the plural text.
                int numFaces = SelectionCache.SelectedOrPreselectedFaces.Count;
                if (this.copyFaces)
                    return string.Format(numFaces == 1 ? Properties.Resources.PullActionCopyOffsetFace : Properties.Resources.PullActionCopyOffsetFaces, numFaces);
                else
                    return string.Format(numFaces == 1 ? Properties.Resources.PullActionOffsetFace : Properties.Resources.PullActionOffsetFaces, numFaces);
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            // Worked out before the sheet-metal lookup below, because that lookup is skipped when
            // this is true.
            this.copyFaces = OffsetFacePuller.IsCopyFaces(Tool, handle as TrackTransformHandle);

            var transformHandle = handle as TrackTransformHandle;

            // A null is passed here when the handle isn't a TrackTransformHandle.
            Tool.UpdateLinearRulerDimensioningSchemeWhenHandleChanged(transformHandle);
            // The sheet-metal side-face lookup is skipped for copy offsets and for handles other
            // than TrackTransformHandle. In those cases the cached extrusion commands are cleared.
            if (!copyFaces && transformHandle != null)
            {
                // The lookup is started at distance 0.0; Pull later resets the returned commands
                // to the real drag distance.
                var nominalFaces = SelectionCache.SelectedOrPreselectedFaces;
                SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                ExtrudePuller.GetSheetMetalWallSideFacesToExtrudeByExtrudeEdges(Window, Tool, nominalFaces, ref this.extrudeWallSideFacesByEdges, 0.0, sheetMetalSettings.Create2DCorners);
            }
            else
            {
                // A fresh, empty holder makes Pull skip the sheet-metal branch.
                this.extrudeWallSideFacesByEdges = new ExtrudePuller.ExtrudeSheetMetalWallSideFacesByEdges();
            }

            // The same feature-flag and license test guards the mesh part of Pull, so commands
            // built here are used only when it still holds.
            if (IncubatorOptions.MeshOffset
                && (License.Instance.AdditiveMfg || License.Instance.IsTorbeFen))
            {
                // Groups the selected mesh points by their parent mesh so that each mesh gets one
                // offset command for all of its points. For example, two points on mesh A and one
                // on mesh B give two commands.
                Dictionary<IMesh, IList<IMeshPoint>> selectedPointMapping = new Dictionary<IMesh, IList<IMeshPoint>>();
                foreach (var item in SelectionCache.SelectedOrPreselectedPoints)
                {
                    // Selected points that aren't mesh points are skipped.
                    var meshPoint = item.Key as IMeshPoint;
                    if (meshPoint == null)
                        continue;

                    IMesh meshParent = meshPoint.Parent;
                    if (selectedPointMapping.ContainsKey(meshParent))
                    {
                        selectedPointMapping[meshParent].Add(meshPoint);
                    }
                    else
                    {
                        IList<IMeshPoint> meshPoints = new List<IMeshPoint>();
                        meshPoints.Add(meshPoint);
                        selectedPointMapping[meshParent] = meshPoints;
                    }
                }

                // The list is reused across pulls and emptied here, so commands from an earlier
                // pull aren't carried over.
                if (meshOffsetCommands == null)
                    meshOffsetCommands = new List<MeshOffsetCommand>();
                else
                    meshOffsetCommands.Clear();

                foreach (var meshPointMapping in selectedPointMapping)
                {
                    meshOffsetCommands.Add(new MeshOffsetCommand(((IHasRootContext)Window).RootContext, meshPointMapping.Value));
                }

                // A whole selected mesh gets its own command. A mesh that is both selected and has
                // selected points gets two commands.
                foreach (var selectedMesh in SelectionCache.SelectedMeshes)
                {
                    meshOffsetCommands.Add(new MeshOffsetCommand(((IHasRootContext)Window).RootContext, selectedMesh));
                }
            }

            // The base start runs last, after this puller's own state is ready.
            base.StartPull(handle);
        }

        /// <summary>
        /// Built in StartPull, then updated to the current distance and added on each Pull.
        /// </summary>
        ICollection<MeshOffsetCommand> meshOffsetCommands;

        /// <summary>
        /// Returns null without a TrackTransformHandle. Otherwise it collects up to four kinds of
        /// commands: sheet-metal edge extrusions, a face offset, an edge or curve extrusion, and
        /// mesh offsets. It returns null for none, the single command for one, and an array named
        /// after the first for more.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            TrackTransformHandle transformHandle = handle as TrackTransformHandle;
            if (transformHandle == null)
                return null;

            // The order of adds decides the order of commands in the array and which one gives the
            // array its name.
            var commands = new List<ICommand>();
            string origBuffer = null;

            //faces
            var nominalFaces = new List<INominalFace>(SelectionCache.SelectedOrPreselectedFaces);
            // Both values come from the StartPull lookup and are null or empty when that lookup
            // was skipped.
            var extrudeEdgeCommands = this.extrudeWallSideFacesByEdges.extrudeSheetMetalEdgesCommands;
            var sheetMetalEdge2WallSideFace = this.extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace;
            if (extrudeEdgeCommands != null && extrudeEdgeCommands.Count > 0)
            {
                double distanceInSheetDirection = distance;
                SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                // The cached commands are edited in place to the current distance rather than
                // rebuilt.
                ExtrudePuller.ResetExtrudeSheetMetalEdgesCommand(extrudeEdgeCommands, distanceInSheetDirection, sheetMetalSettings.Create2DCorners);
                commands.AddRange(extrudeEdgeCommands);

                if (sheetMetalEdge2WallSideFace != null && sheetMetalEdge2WallSideFace.Count > 0)
                {
                    // Wall side faces handled by the edge extrusions are removed from the face
                    // offset, so the same face isn't changed twice; they are still reported in
                    // pullResults.
                    nominalFaces.RemoveAll(nomFace => sheetMetalEdge2WallSideFace.ContainsValue(nomFace));
                    pullResults.AddFaces(sheetMetalEdge2WallSideFace.Values);
                }
            }
            // Skipped when every selected face was a sheet-metal wall side face taken over above.
            if (nominalFaces.Count > 0)
            {
                // Sharp is used whenever thin mode is off or MaintainThin is cleared. MaintainThinBody
                // is chosen only when thin is enabled and MaintainThin is set.
                OffsetMode offsetMode = !Tool.IsThinEnabled || !Tool.Options.MaintainThin ? OffsetMode.Sharp : OffsetMode.MaintainThinBody;
                commands.Add(new OffsetFacesCommand(Window, distance, transformHandle.Direction,
                 offsetMode, nominalFaces, copyFaces, Tool.Options.ExtrudeType));
            }

            // Sketch curves whose geometry is a point curve are left out; only the rest are passed
            // to the edge extrusion.
            ICollection<Sketch.ISketchCurve> curves = new List<Sketch.ISketchCurve>(SelectionCache.SelectedSketchCurves.Count);
            foreach (Sketch.ISketchCurve curve in SelectionCache.SelectedSketchCurves)
            {
                if (curve.GetGeometry<Geometry.IPointCurve>() == null)
                    curves.Add(curve);
            }

            // Runs when there is at least one edge or one non-point curve.
            if (SelectionCache.SelectedOrPreselectedEdges.Count + curves.Count > 0)
            {
                // A face-curve handle offsets its own face curves; any other handle extrudes the
                // selected edges and curves along the handle direction.
                OffsetFaceCurveHandle offsetFaceCurveHandle = handle as OffsetFaceCurveHandle;
                if (offsetFaceCurveHandle != null)
                {
                    commands.Add(new OffsetFaceCurveCommand(((IHasRootContext)Window).RootContext, pullResults, offsetFaceCurveHandle.FaceCurvesToOffset, offsetFaceCurveHandle.Direction, distance));
                }
                else
                {
                    // The plane only carries the handle location and direction into the extrusion
                    // as origin and DirZ.
                    IPlane plane = new Plane(transformHandle.Location, transformHandle.Direction);
                    commands.Add(new ExtrudeEdgesCommand(((IHasRootContext)Window).RootContext, plane.Origin, plane.DirZ,
                     SelectionCache.SelectedOrPreselectedEdges, curves, distance, pullResults, Tool.IsSymmetric, copyFaces,
                     Tool.Options.NaturalExtend, Tool.Options.ExtrudeType));
                }
            }

            if (
                IncubatorOptions.MeshOffset
                && (License.Instance.AdditiveMfg || License.Instance.IsTorbeFen))
            {
                // Null when StartPull ran without the flag and license test passing, in which case
                // no mesh commands are added.
                if (meshOffsetCommands != null)
                {
                    foreach (var meshOffsetCommand in meshOffsetCommands)
                    {
                        // Each cached command is updated to the new distance and added again on
                        // every pull.
                        meshOffsetCommand.Update(distance);
                        commands.Add(meshOffsetCommand);
                    }
                }
            }

            // origBuffer is never reassigned in this method, so this sets the script recorder's
            // buffer to null.
            Session.Current.ScriptingContext.ScriptRecordManager.Buffer = origBuffer;
            if (commands.Count == 0)
                return null;

            if (commands.Count == 1)
                return commands[0];

            // With two or more commands they are wrapped together, and the name of the first
            // command names the array.
            return new CommandArrayCommand(commands, commands[0].Name);
        }

        /// <summary>
        /// Follows copyFaces as set by the last StartPull.
        /// </summary>
        public override PullAction Action
        {
            get
            {
                if (this.copyFaces)
                    return PullAction.CopyOffset;
                else
                    return PullAction.Offset;
            }
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

    }

    /// <summary>
    /// Thickens faces, or, depending on the selection and options, offsets surfaces, extrudes
    /// edges, sweeps points, pulls axes or extrudes block faces and edges.
    /// </summary>
    internal class ThickenPuller : ExtrudeBasePuller
    {
        /// <summary>
        /// Captured from the tool at StartPull. It picks the hint text and Action, and is passed to
        /// the thicken, edge and point commands.
        /// </summary>
        bool symmetric;
        /// <summary>
        /// Handle location at StartPull, used as the start of the point sweep. It stays unset when
        /// the handle isn't a TrackTransformHandle.
        /// </summary>
        Point3D? location;
        /// <summary>
        /// Passed to ThickenFacesCommand alongside the handle direction; set only through the
        /// Direction property.
        /// </summary>
        bool direction;
        bool copyFaces;
        /// <summary>
        /// True when surface faces are selected and the ThickenSurfaces option is off; such a pull
        /// then offsets instead of thickening.
        /// </summary>
        bool offsetSurfaces;
        /// <summary>
        /// Snapshot of the points selected at StartPull, used by the point-sweep branch of Pull.
        /// </summary>
        IDictionary<IEvaluation, Point3D> selectedOrPreselectedPoints;

        public ThickenPuller(PullTool tool)
            : base(tool)
        {
            this.copyFaces = false;
            this.offsetSurfaces = false;
        }

        public bool Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        public override string Text
        {
            get
            {
                int numFaces = SelectionCache.SelectedOrPreselectedFaces.Count;
                // The symmetric case and the plain case share the thicken text; only a
                // non-symmetric pull with selected axes shows the slot hint.
                if (this.symmetric)
                    return string.Format(numFaces == 1 ? Properties.Resources.PullActionThickenFace : Properties.Resources.PullActionThickenFaces, numFaces);
                else if (SelectionCache.SelectedAxes.Count > 0)
                    return Properties.HintResources.PullCreateSlot;
                else
                    return string.Format(numFaces == 1 ? Properties.Resources.PullActionThickenFace : Properties.Resources.PullActionThickenFaces, numFaces);
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            // Unlike OffsetPuller, the base start runs first here, before this puller reads its
            // own state.
            base.StartPull(handle);
            this.symmetric = Tool.IsSymmetric;
            if (handle is TrackTransformHandle)
                this.location = ((TrackTransformHandle)handle).Location;


            this.copyFaces = OffsetFacePuller.IsCopyFaces(Tool, handle as TrackTransformHandle);
            // With ThickenSurfaces off and surface faces selected, Pull goes to the offset path
            // instead of ThickenFacesCommand.
            this.offsetSurfaces = !Tool.Options.ThickenSurfaces && SelectionCache.HasSelectedSurfaceFaces;

            this.selectedOrPreselectedPoints = Tool.SelectionCache.SelectedOrPreselectedPoints;

            var cylinderHandle = handle as PullCylinderHandle;
            if (cylinderHandle != null)
            {
                // A cylinder handle is switched into thicken mode for this pull.
                cylinderHandle.Thicken = true;
            }

            Tool.UpdateLinearRulerDimensioningSchemeWhenHandleChanged(handle as TrackTransformHandle);
        }

        /// <summary>
        /// Tries the selection kinds in a fixed order and returns the first command built: faces,
        /// then edges or curves, then points, then axes, then block faces, then block edges. The
        /// point, block-face and block-edge branches may yield no command and fall through to the
        /// next test.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handleBase, double distance, PullResults pullResults)
        {
            TrackTransformHandle handle = handleBase as TrackTransformHandle;
            if (handle == null)
                return null;

            ICollection<Sketch.ISketchCurve> curves = new List<Sketch.ISketchCurve>(SelectionCache.SelectedSketchCurves.Count);
            foreach (Sketch.ISketchCurve curve in SelectionCache.SelectedSketchCurves)
            {
                if (curve.GetGeometry<Geometry.IPointCurve>() == null)
                    curves.Add(curve);
            }

            if (SelectionCache.SelectedOrPreselectedFaces.Count > 0)
            {
                // Copy or surface-offset pulls go through ExtrudePuller.OffsetThin, which can set
                // origBuffer by reference.
                if (offsetSurfaces || copyFaces)
                {
                    string origBuffer = null;
                    ICommand command = ExtrudePuller.OffsetThin(Window, handle, distance, SelectionCache, copyFaces,
                        Tool.Options.ExtrudeType, ref origBuffer);

                    // The buffer value OffsetThin left in origBuffer is written back to the script
                    // recorder.
                    Session.Current.ScriptingContext.ScriptRecordManager.Buffer = origBuffer;
                    return command;
                }
                else
                {
                    // The handle direction and the direction flag are passed as separate
                    // arguments.
                    return new ThickenFacesCommand(((IHasRootContext)Window).RootContext, SelectionCache.SelectedOrPreselectedFaces, distance,
                     handle.Direction, direction, symmetric, Tool.DefaultGeometryCommandOptions, Tool.Options.ExtrudeType,
                     pullResults, true);
                }
            }
            else if (SelectionCache.SelectedOrPreselectedEdges.Count + curves.Count > 0)
            {
                IPlane plane = new Plane(handle.Location, handle.Direction);
                // Holding Ctrl on a handle that isn't driven gives true for the argument that
                // follows symmetric.
                bool naturalExtend = (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) && !handle.IsDriven);
                return new ExtrudeEdgesCommand(((IHasRootContext)Window).RootContext, handle.Location, plane.DirZ,
                 SelectionCache.SelectedOrPreselectedEdges, curves, distance, pullResults, symmetric, naturalExtend,
                 Tool.Options.NaturalExtend, Tool.Options.ExtrudeType);
            }
            else if (selectedOrPreselectedPoints.Count > 0) // 拉动时选中点的情况, 可以将面片沿着边界延伸
            {
                // The sweep takes a positive length and carries the sign in its direction. For
                // example, distance -5 (rejected by Accuracy.LengthIsPositive) gives a length of 5
                // along the reversed handle direction.
                var posOffsetDistance = Math.Abs(distance);

                var trajectoryDir = Accuracy.LengthIsPositive(distance) ? handle.Direction : -handle.Direction;
                var startPointPos = this.location.Value;
                var endDistance = posOffsetDistance;
                var trajectory = new Line(startPointPos, trajectoryDir);

                // Snapping to the trajectory ends is asked for only when the pull is symmetric and
                // symmetric pulling is enabled in the options.
                bool snapToEndPointsOfTrajectory = this.symmetric && Tool.Options.EnablePullSymetric;

                var creatorCommand = SweepPointCommand.TryCreate(Window, selectedOrPreselectedPoints, startPointPos, trajectoryDir, endDistance, false, true, snapToEndPointsOfTrajectory, distance);
                // When TryCreate returns null, control falls through to the axis and block tests
                // below.
                if (creatorCommand != null)
                {
                    creatorCommand.SnapToEndPointsOfTrajectory = !snapToEndPointsOfTrajectory;
                    return creatorCommand;
                }
            }

            if (SelectionCache.SelectedAxes.Count > 0)
            {
                // Unfolded sheet-metal parts get their own axis command, with the same arguments
                // as the general one.
                if (SelectionCache.IsUnfoldedSheetMetalPart)
                {
                    // Shift not pressed gives true for the first flag, and Ctrl pressed gives true
                    // for the second.
                    return new UnfoldedSheetMetalPullAxesCommand(Window, distance, handle.Direction,
                        SelectionCache.SelectedAxes, !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift),
                        ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control), Tool.IsSymmetric, Tool.Options.ExtrudeType);
                }
                return new PullAxesCommand(Window, distance, handle.Direction, SelectionCache.SelectedAxes,
                      !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift),
                      ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control), Tool.IsSymmetric, Tool.Options.ExtrudeType);
            }
            else if (SelectionCache.SelectedOrPreselectedBlockFaces.Count > 0)
            {
                bool associateVertices = Tool.Options.SnapAssociatedVertices;
                // A null from TryCreate drops through to the block-edge test.
                ExtrudeBlockFacesCommand blockCommand = ExtrudeBlockFacesCommand.TryCreate(Window, SelectionCache.SelectedOrPreselectedBlockFaces, distance, handle.Direction, null, associateVertices);
                if (blockCommand != null)
                    return blockCommand;
            }

            // A separate if rather than an else branch, so block edges are tried whenever no
            // earlier branch returned.
            if (SelectionCache.SelectedOrPreselectedBlockEdges.Count > 0)
            {
                bool associateVertices = Tool.Options.SnapAssociatedVertices;
                ExtrudeBlockEdgesUpToBodyCommand blockCommand = ExtrudeBlockEdgesUpToBodyCommand.TryCreate(((IHasRootContext)Window).RootContext, SelectionCache.SelectedOrPreselectedBlockEdges, null, null, pullResults, handle.Direction, Tool.Options.ExtrudeType, distance, associateVertices);
                if (blockCommand != null)
                    return blockCommand;
            }

            return null;
        }

        public override PullAction Action
        {
            get
            {
                if (this.symmetric)
                    return PullAction.ThickenSymmetric;
                else
                    return PullAction.Thicken;
            }
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

    }

    /// <summary>
    /// Drafts faces about a parting plane or along driver edges, chosen by the handle that
    /// SetupHandles builds from the primary and secondary selections.
    /// </summary>
    internal class DraftPuller : BasePuller
    {
        public DraftPuller(PullTool tool)
            : base(tool)
        {
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                // SetupHandles adds at most one handle of its own, so the first handle is the one
                // selected.
                if (Handles.Count == 0)
                    return null;
                return Handles[0];
            }
        }

        public override string Text
        {
            get
            {
                int numFaces = SelectionCache.SelectedOrPreselectedFaces.Count;
                int numEdges = SelectionCache.SelectedOrPreselectedEdges.Count;

                // Hints are checked in priority order: the Alt-next-selection state, then modifier
                // keys, then the type of the active handle, and last a face-count text.
                if (Window.NextSelectionAlt)
                {
                    if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                    {
                        return Properties.HintResources.PullDraftAdd;
                    }
                    else
                    {
                        return Properties.HintResources.PullDraftPickPlane;
                    }
                }
                else if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) && ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt))
                {
                    return Properties.HintResources.PullDraftAdd;
                }
                else if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                {
                    return Properties.HintResources.PullDraftAddFace;
                }
                else if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt))
                {
                    return Properties.HintResources.PullDraftPickPlane;
                }
                else if (Tool.ActiveHandle is PullDraftHandle)
                {
                    return Properties.HintResources.PullDraftFacesAboutPlane;
                }
                else if (Tool.ActiveHandle is PullDraftEdgesHandle)
                {
                    if (this.SelectionCache.Selection.Count > 0 &&
                        this.SelectionCache.SecondarySelection.Count > 0)
                    {
                        ICollection<INominalFace> facesToDraft = this.SelectionCache.SelectedOrPreselectedFaces;
                        if (facesToDraft.Count > 0)
                        {
                            ISurface driverSurface;
                            IPlane partingPlane;
                            Direction draftReferenceDirection;
                            // The edge-driven hint changes only when the draft reference gives a
                            // driver surface other than the parting plane. It then depends on
                            // whether the secondary selection holds edges.
                            if (CommandHelper.GetDraftReference(facesToDraft, this.SelectionCache.SecondarySelection, out draftReferenceDirection, out driverSurface, out partingPlane))
                            {
                                ICollection<INominalEdge> driverEdges = ToolHelper.GetSelectedEdges(this.SelectionCache.SecondarySelection);
                                if (driverSurface != null && driverSurface != partingPlane)
                                {
                                    if (driverEdges.Count > 0)
                                        return Properties.HintResources.PullDraftEdgeDrivenWithLimit;
                                    else
                                        return Properties.HintResources.PullDraftEdgeDrivenOnPartingLine;
                                }
                            }
                        }
                    }
                    return Properties.HintResources.PullDraftEdgeDrivenBasic;
                }

                return string.Format(numFaces == 1 ? Properties.Resources.PullActionDraftFace : Properties.Resources.PullActionDraftFacess, numFaces);
            }
        }

        /// <summary>
        /// Returns the connected group of selected faces that holds the first face. It grows a list
        /// breadth-first over adjacent faces and keeps only faces that were selected. For example,
        /// with A and B adjacent and C apart, starting from A gives A and B. Zero or one faces are
        /// returned as they are.
        /// </summary>
        ICollection<INominalFace> GetFirstConnectedFaces(ICollection<IEvaluation> selections)
        {
            ICollection<INominalFace> faces = ToolHelper.GetSelectedFaces(selections);
            if (faces.Count <= 1)
                return faces;

            //get connected faces list
            List<INominalFace> connectedFaces = new List<INominalFace>();
            connectedFaces.Add(CollectionHelper.GetFirstMember(faces));

            // connectedFaces grows during the loop, so the bound is read again each pass until no
            // new face is added.
            for (int i = 0; i < connectedFaces.Count; i++)
            {
                var adjFaces = connectedFaces[i].AdjacentFaces;
                foreach (var face in adjFaces)
                {
                    //just support faces connected
                    if (!faces.Contains(face))
                        continue;

                    //pick up faces unique
                    if (!connectedFaces.Contains(face))
                        connectedFaces.Add(face);
                }
            }

            return connectedFaces;
        }

        /// <summary>
        /// Builds at most one draft handle. It needs both a primary selection (faces to draft) and
        /// a secondary selection (the reference), and the draft reference must resolve.
        /// </summary>
        public override void SetupHandles()
        {
            base.SetupHandles();

            if (this.SelectionCache.Selection.Count == 0 || this.SelectionCache.SecondarySelection.Count == 0)
                return;

            ICollection<INominalFace> facesToDraft = this.SelectionCache.SelectedOrPreselectedFaces;
            if (facesToDraft.Count == 0)
                return;



            ICollection<INominalEdge> driverEdges = ToolHelper.GetSelectedEdges(this.SelectionCache.SecondarySelection);


            //create draft edges handle
            {
                ICollection<IEvaluation> refFaces = this.SelectionCache.SecondarySelection;
                // With a connected group of several reference faces and no driver edges, the first
                // face alone serves as reference and the whole group drives the handle.
                ICollection<INominalFace> firstConnectedFaces = GetFirstConnectedFaces(refFaces);

                bool createByConnectedFaces = firstConnectedFaces.Count > 1 && driverEdges.Count == 0;
                if (createByConnectedFaces)
                {
                    refFaces = new List<IEvaluation>();
                    refFaces.Add(CollectionHelper.GetFirstMember(firstConnectedFaces));
                }

                Direction draftReferenceDirection;
                ISurface driverSurface;
                IPlane partingPlane;
                // If this first reference fails, no handle is added, even if the full secondary
                // selection would resolve.
                if (CommandHelper.GetDraftReference(facesToDraft, refFaces, out draftReferenceDirection, out driverSurface, out partingPlane))
                {
                    IInteractionHandler draftEdgesHandle = null;
                    if (createByConnectedFaces)
                    {
                        draftEdgesHandle = PullDraftEdgesHandle.CreateHandle(Window, facesToDraft, draftReferenceDirection, firstConnectedFaces);
                    }

                    // Fallback when the connected-faces handle wasn't made: the reference is
                    // recomputed from the full secondary selection, overwriting the direction,
                    // surface and plane found above.
                    if (draftEdgesHandle == null && CommandHelper.GetDraftReference(facesToDraft, this.SelectionCache.SecondarySelection, out draftReferenceDirection, out driverSurface, out partingPlane))
                    {

                        //create draft edges handle
                        if (draftEdgesHandle == null)
                        {
                            // Driver edges or a driver surface give an edge-driven handle;
                            // otherwise the parting plane, if any, gives a face draft handle.
                            if ((driverEdges.Count > 0) || (driverSurface != null))
                            {
                                draftEdgesHandle = PullDraftEdgesHandle.CreateHandle(Window, facesToDraft, driverEdges,
                                                                                     draftReferenceDirection, driverSurface);
							}
                        }


                        if (draftEdgesHandle == null && partingPlane != null)
                        {
                            bool keepSides = false;

                            // create draft faces handle 

                            draftEdgesHandle = PullDraftHandle.CreateHandle(Window,
                                                                            partingPlane,
                                                                            keepSides,
                                                                            this.SelectionCache.SelectedOrPreselectedFaces,
                                                                            ToolHelper.GetSelectedFaces(this.SelectionCache.SecondarySelection),
                                                                            this.Tool.Options.DraftSide
                                                                            );
                        }
                    }

                    if (draftEdgesHandle != null)
                    {
                        Handles.Add(draftEdgesHandle);
                    }
                }

            }
        }

        /// <summary>
        /// Dispatches on the handle type. The drag distance is passed on as the draft angle, and
        /// any other handle yields null.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            PullDraftHandle draftHandle = handle as PullDraftHandle;
            if (draftHandle != null)
                return DraftFaces(draftHandle, distance);

            PullDraftEdgesHandle draftEdgesHandle = handle as PullDraftEdgesHandle;
            if (draftEdgesHandle != null)
                return DraftFaces(draftEdgesHandle, distance);

            return null;
        }

        public override PullAction Action
        {
            get { return PullAction.Draft; }
        }

        ICommand DraftFaces(PullDraftHandle draftHandle, double draftAngle)
        {
            if (draftHandle == null)
                return null;

            if (draftHandle.FacesToDraft.Count == 0)
                return null;

            if (draftHandle.PartingPlane == null)
                return null;

            // The drag adds to the handle's starting angle; for example, an initial 3 plus a drag
            // of 2 gives 5.
            draftAngle += draftHandle.InitialDraftAngle;

            // Secondary-selection faces are passed to the command as driver faces.
            ICollection<INominalFace> driverFaces = ToolHelper.GetSelectedFaces(SelectionCache.SecondarySelection);

            return new DraftFacesCommand(Window, draftHandle.FacesToDraft.Keys, driverFaces,
                                         draftHandle.PartingPlane, draftAngle,
                                         CurrentContext.ModificationOptions, Tool.Options.DraftSide,
                                         Tool.Options.ExtrudeType);
        }

        /// <summary>
        /// Builds an edge-driven draft of the selected faces. It returns null when no faces are
        /// selected or the reference direction is zero.
        /// </summary>
        ICommand DraftFaces(PullDraftEdgesHandle draftHandle, double draftAngle)
        {
            if (draftHandle == null)
                return null;


            ICollection<INominalFace> facesToDraft = this.SelectionCache.SelectedOrPreselectedFaces;
            if (facesToDraft.Count == 0)
                return null;


            Direction draftReferenceDirection = draftHandle.DraftReferenceDirection;
            if (draftReferenceDirection.IsZero)
                return null;

            draftAngle += draftHandle.InitialDraftAngle;

            // draft with face curves are faces offsets 
            if (!draftHandle.SplineSplitDraft)
            {
                // The plain edge draft needs driver edges from the secondary selection.
                ICollection<INominalEdge> driverEdges = ToolHelper.GetSelectedEdges(this.SelectionCache.SecondarySelection);
                if (driverEdges.Count == 0)
                    return null;


                ISurface partingSurface = draftHandle.PartingSurface;

                return new DraftEdgesCommand(Window, facesToDraft, driverEdges,
                    draftHandle.HandlePositionEdge,
                    draftHandle.DraftReferenceDirection,
                    partingSurface,
                                             draftAngle);
            }
            else
            {
                // The spline-split draft needs a parting surface or at least one parting face.
                if (draftHandle.PartingSurface == null)
                {
                    if (draftHandle.PartingFaces == null || draftHandle.PartingFaces.IsEmpty())
                        return null;
                }

                //let release faces side exclusive for range
                DraftSide draftSide = Tool.Options.DraftSide;
                // For example, Both becomes Side2, while Side1 or Side2 pass through unchanged.
                if (draftSide == DraftSide.Both)
                {
                    draftSide = DraftSide.Side2;
                }

                return new DraftEdgesCommand(Window, facesToDraft, draftHandle.MasterFaceToRefCurve,
                     draftHandle.DraftReferenceDirection,
                    draftHandle.PartingSurface, draftHandle.PartingFaces,
                                             draftAngle,
                                             draftSide
                    );
            }
        }


    }

    /// <summary>
    /// Offsets selected edges across their face, with a handle placed at the midpoint of the first
    /// selected edge.
    /// </summary>
    internal class OffsetEdgePuller : BasePuller, IHasMoveHandle
    {
        /// <summary>
        /// Set in SetupHandles and exposed through IHasMoveHandle; it keeps its earlier value when
        /// no handle could be built.
        /// </summary>
        OblaLio.Geometry.Frame frame;
        OblaLio.Geometry.Point3D center;

        public OffsetEdgePuller(PullTool tool)
            : base(tool)
        {
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                    return null;
                return Handles[0];
            }
        }

        public override string Text
        {
            get
            {
                int numEdges = SelectionCache.SelectedOrPreselectedEdges.Count;
                return string.Format(numEdges == 1 ? Properties.Resources.PullActionOffsetEdge : Properties.Resources.PullActionOffsetEdges, numEdges);
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            // Only an edge bounded by exactly one face gets a handle; for any other edge this
            // returns before any handle is added.
            INominalEdge nominalEdge = ToolHelper.GetFirstObject<INominalEdge>(SelectionCache.SelectionOrPreselection);
            if (nominalEdge == null || nominalEdge.IsDeleted || nominalEdge.Faces.Count != 1)
                return;
            INominalFace nominalFace = CollectionHelper.GetFirstMember(nominalEdge.Faces);
            if (nominalFace == null || nominalFace.IsDeleted)
                return;

            Modeler.IEdge edge = nominalEdge.ModelerEdge;
            // The handle sits at the edge midpoint by proportion, and the tangent and normal are
            // sampled at the same 0.5.
            center = edge.EvalProportion(0.5).Point;
            Direction tangent = EdgeHelper.Tangent(edge, 0.5);
            Direction normal = EdgeHelper.OutwardNormal(nominalFace.ModelerFace, edge, 0.5);
            // The cross product of the outward face normal and the edge tangent is at right angles
            // to both, which makes it the step direction across the face, away from the edge.
            Direction stepDir = Vector.Cross(normal, tangent).Direction;
            this.frame = new Geometry.Frame(center, tangent, stepDir);
            // The handle plane passes through the midpoint with the face normal as its normal.
            Handles.Add(new PullEdgeHandle(Window, center, new Plane(center, normal), nominalEdge, frame));
        }

        /// <summary>
        /// Uses the selected edge selection points, not the handle, and returns null when there are
        /// none.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            if (SelectionCache.SelectedOrPreselectedEdgeSelPoints.Count > 0)
            {
                return new OffsetEdgesCommand(Window, distance, Tool.Options.NaturalExtend, SelectionCache.SelectedOrPreselectedEdgeSelPoints.Cast<ISelectionPoint>().ToList());
            }
            return null;
        }

        public override PullAction Action
        {
            get { return PullAction.OffsetEdge; }
        }

        #region IHasMoveHandle Members

        public Point3D Center
        {
            get { return this.center; }
        }

        public OblaLio.Geometry.IFrame Frame
        {
            get { return this.frame; }
        }

        #endregion

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

    }
}
