/*
 * Turns a drag of the pull tool into a modeling command for extrusion. StartPull works out the
 * offset-thin and copy modes, resets the two reusable commands, and prepares sheet-metal
 * edge-extrude commands for qualifying wall side faces. Pull then reads that state and tries a
 * fixed order of cases: offset-thin faces, selected faces (merged with the sheet-metal edge
 * commands and sketch curves), edges or sketch curves, axes, and face corners. TryPullUpTo handles
 * picking an up-to target for axes, points, sheet-metal faces and block faces. StartPull must run
 * before Pull, because Pull reads offsetThin, copyFaces and extrudeWallSideFacesByEdges, which
 * only StartPull sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drawing = System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Standard Extrude tool. Provides regular box extrude, Extrude to Body, and Extrude to Face.
    /// </summary>
    internal class ExtrudePuller : ExtrudeBasePuller, ISnapPuller, ICustomRender
    {
        #region Properties

        /// <summary>
        /// Held for the puller's whole life and updated in place on every Pull. The same instance
        /// is handed back from successive drags, so resetting it in StartPull or ResetCommand
        /// affects what earlier callers hold.
        /// </summary>
        private readonly ExtrudeFacesCommand extrudeCommand;
        private readonly PullFaceApexesCommand pullApexesCommand;

        public ExtrudePuller(PullTool tool) : base(tool)
        {
            // One command of each kind for the puller's life: StartPull resets them, Pull updates them.
            extrudeCommand = new ExtrudeFacesCommand();
            pullApexesCommand = new PullFaceApexesCommand();
        }

        /// <summary>
        /// Reset the command immediately after completing. Do not wait for
        /// all drags to be completed.
        /// </summary>
        public void ResetCommand()
        {
            // Also clears both mode flags, so Text and the next Pull do not carry over the
            // offset-thin or copy state of a finished drag until StartPull or TryPullUpTo computes
            // them again.
            extrudeCommand.Reset();
            pullApexesCommand.Reset();
            offsetThin = false;
            copyFaces = false;
        }

        /// <summary>
        /// Get the current selected handle. In the case of the handle-less
        /// design view, return the single handle.
        /// </summary>
        public override IInteractionHandler SelectedHandle
        {
            // Returns null for an empty handle list instead of throwing, and otherwise returns the
            // first handle.
            get { return Handles.Count == 0 ? null : Handles[0]; }
        }

        /// <summary>
        /// When set, the pull extrudes along a picked direction.
        /// </summary>
        private bool direction;
        /// <summary>
        /// Besides selecting the Action, this flag is copied into extrudeCommand.ForceDoAsExtrude
        /// on every face-extrude Pull.
        /// </summary>
        public bool Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public override string Text
        {
            get
            {
                // Both counts are read fresh from the selection cache each time the hint is asked
                // for. The branches below are in priority order and the first match wins. For
                // example, with two faces, no Control key and no axes, the result is the plural
                // extrude-faces text with 2.
                int faceCount = SelectionCache.SelectedOrPreselectedFaces.Count, edgeCount = SelectionCache.SelectedOrPreselectedEdges.Count;

                // Shown only while a direction pick is pending, even when faces or edges are also
                // selected.
                if (Tool.ActivePuller.Action == PullAction.ExtrudeDirection && Window.NextSelectionAlt)
                {
                    return HintResources.PullPickDirection;
                }
                else if (offsetThin)
                {
                    // Checked before the Control key, so the offset-thin hint wins even while
                    // Control is held.
                    return string.Format(faceCount == 1 ? Properties.Resources.PullActionMoveOffsetBaselineFace :
                        Properties.Resources.PullActionMoveOffsetBaselineFaces, faceCount);
                }
                else if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return string.Format(faceCount == 1 ? Properties.Resources.PullActionCopyOffsetFace :
                        Properties.Resources.PullActionCopyOffsetFaces, faceCount);
                }
                else if (SelectionCache.SelectedAxes.Count > 0)
                {
                    return HintResources.PullCreateSlot;
                }
                else if (faceCount > 0)
                {
                    return string.Format(faceCount == 1 ? Properties.Resources.PullActionExtrudeFace :
                        Properties.Resources.PullActionExtrudeFaces, faceCount);
                }
                else
                {
                    // Fallback once no face is involved. With zero edges the plural string is
                    // formatted with 0.
                    return string.Format(edgeCount == 1 ? HintResources.PullActionExtrudeEdge :
                        HintResources.PullActionExtrudeEdges, edgeCount);
                }
            }
        }

        /// <summary>
        /// Both flags are set by UpdateCopyAndOffseThin and cleared by ResetCommand. Text, Pull and
        /// GetSheetMetalOffsetFacesForPull read them.
        /// </summary>
        private bool offsetThin;
        private bool copyFaces;

        private void UpdateCopyAndOffseThin(IInteractionHandler handle)
        {
            TrackTransformHandle THandle = handle as TrackTransformHandle;
            // THandle is null when the handle is not a TrackTransformHandle, and it is passed on
            // unchanged.
            copyFaces = OffsetFacePuller.IsCopyFaces(Tool, THandle);
            // Offset-thin is on either when the tool asks for it, or when surfaces are not being
            // thickened and the selection includes surface faces.
            offsetThin = Tool.IsOffsetThin || (!Tool.Options.ThickenSurfaces && SelectionCache.HasSelectedSurfaceFaces);
        }

        /// <summary>
        /// Initialize the command based on the handle that is selected.
        /// </summary>
        public override void StartPull(IInteractionHandler handle)
        {
            // The modes must be computed before the branch below, because the ruler update and the
            // command resets depend on offsetThin.
            base.StartPull(handle);
            UpdateCopyAndOffseThin(handle);
            // In offset-thin mode the reusable commands are left as they are. Pull then takes the
            // OffsetThin path, which does not use them.
            if (!offsetThin)
            {
                Tool.UpdateLinearRulerDimensioningSchemeWhenHandleChanged(handle as TrackTransformHandle);

                extrudeCommand.Reset();
                pullApexesCommand.Reset();
            }

            TrackTransformHandle transformHandle = handle as TrackTransformHandle;
            // Sheet-metal edge commands are prepared only when the pull is not a copy and the
            // handle can give a direction. In every other case an empty holder is stored, whose
            // lists are null, and Pull checks for that.
            if (!copyFaces && transformHandle != null)
            {
                ICollection<INominalFace> selectedFaces = SelectionCache.SelectedOrPreselectedFaces;
                SheetMetalSettings smSettings = UserSettings.Default.SheetMetalSettings;
                // The commands are built here with a zero offset. Each Pull rebuilds them with the
                // real drag distance through ResetExtrudeSheetMetalEdgesCommand.
                GetSheetMetalWallSideFacesToExtrudeByExtrudeEdges(Window, Tool, selectedFaces, ref extrudeWallSideFacesByEdges, 0.0, smSettings.Create2DCorners);
            }
            else
            {
                extrudeWallSideFacesByEdges = new ExtrudeSheetMetalWallSideFacesByEdges();
            }
        }

        #endregion

        #region Command Map (Outline section code)

        /// <summary>
        /// Same as the four-argument Pull with no snap surface.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            return Pull(handle, distance, null, pullResults);
        }

        /// <summary>
        /// Extrude along the picked direction when Direction is set.
        /// </summary>
        public override PullAction Action
        {
            get
            {
                // Direction chooses between the two extrude actions. Text compares against
                // ExtrudeDirection to show the direction-pick hint.
                return Direction ? PullAction.ExtrudeDirection : PullAction.Extrude;
            }
        }

        /// <summary>
        /// Update the command and execute the resulting action.
        /// </summary>
        public ICommand Pull(IInteractionHandler baseHandle, double distance, ISurface snapSurface, PullResults pullResults)
        {
            // Only track-transform handles carry the Location and Direction that every branch
            // below needs, so other handles produce no command.
            TrackTransformHandle handle = baseHandle as TrackTransformHandle;
            if (handle == null)
                return null;

            #region thin faces
            // Offset-thin takes precedence over every other selection case. The cases below are
            // checked in order, and the first one that applies returns.
            if (offsetThin)
            {
                string macroString = null;
                var command = OffsetThin(Window, handle, distance, SelectionCache, copyFaces, Tool.Options.ExtrudeType, ref macroString);
                // The macro text produced by OffsetThin becomes the current script record buffer.
                Session.Current.ScriptingContext.ScriptRecordManager.Buffer = macroString;
                return command;
            }
            #endregion

            #region extrude faces
            // Face extrusion. When any face is selected or preselected, this branch always returns
            // and the edge, axis and apex cases are never reached.
            ICollection<SelectionPoint> facePoints = SelectionCache.SelectedOrPreselectedFaceSelPoints;
            if (facePoints.Count > 0)
            {
                // Force the extrude type to add or cut.
                if (ModelerControl.ForcePullToolAdd)
                {
                    // Both flags are checked one after the other, so if both are set ForceCut
                    // wins. The change is written into the tool's options and stays there after
                    // this pull.
                    Tool.Options.ExtrudeType = OblaLio.Commands.ExtrudeType.ForceAdd;
                }
                if (ModelerControl.ForcePullToolCut)
                {
                    Tool.Options.ExtrudeType = OblaLio.Commands.ExtrudeType.ForceCut;
                }
                // The direction depends on both the handle and the sign and size of the distance,
                // and it sets the extrude mode before the command is updated.
                Direction direction = PullTool.GetPullDirection(handle, distance);
                PullTool.SetExtrudeMode(Tool, direction);

                // When bodies are selected, every face of each selected open body is added to the
                // picked faces, and closed bodies add nothing. The Set removes duplicates, and the
                // selection points are then rebuilt from the faces alone.
                if (SelectionCache.SelectedBodies.Count > 0)
                {
                    // Need to process by individual faces
                    OblaLio.Collections.Set<INominalFace> overallClosedFaces = new Set<INominalFace>();
                    overallClosedFaces.AddRange(facePoints.Select(f => f.Target as INominalFace));

                    foreach (INominalBody nominalBody in SelectionCache.SelectedBodies)
                    {
                        ISolidBody body = (nominalBody.Form as IBodyForm).Body;
                        if (body.IsClosedBody)
                            continue;
                        // Normal folded sheet metal body is an open body.
                        overallClosedFaces.AddRange(nominalBody.Faces);
                    }

                    facePoints = overallClosedFaces.Select(f => new SelectionPoint(f)).ToList();
                }

                // Copy faces and extrude only if the axis is not driven.
                bool nonDrivenCopyFaces = copyFaces && !handle.IsDriven;

                // May be null, and it is passed on unchanged to the extrude command.
                OffsetMode? offsetMode = OffsetFacePuller.GetOffsetMode(Tool.IsThinEnabled, Tool.Options.MaintainThin, SelectionCache);
                // A copy, so removing the wall side faces taken over by sheet-metal edge commands
                // does not change facePoints.
                List<SelectionPoint> sheetMetalFacePoints = new List<SelectionPoint>(facePoints);
                List<ExtrudeSheetMetalEdgesCommand> sheetMetalEdgesCommands = extrudeWallSideFacesByEdges.extrudeSheetMetalEdgesCommands;
                Dictionary<INominalEdge, INominalFace> sheetMetalEdge2WallSideFace = extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace;
                // The edge commands prepared in StartPull are rebuilt for the current distance.
                // The wall side faces they handle are taken out of the plain face extrude so they
                // are not extruded twice, and they are reported through pullResults.
                if (sheetMetalEdgesCommands != null && sheetMetalEdgesCommands.Count > 0)
                {
                    SheetMetalSettings smSettings = UserSettings.Default.SheetMetalSettings;
                    ResetExtrudeSheetMetalEdgesCommand(sheetMetalEdgesCommands, distance, smSettings.Create2DCorners);
                    if ((sheetMetalEdge2WallSideFace != null) && (sheetMetalEdge2WallSideFace.Count > 0))
                    {
                        sheetMetalFacePoints.RemoveAll(f=> sheetMetalEdge2WallSideFace.ContainsValue(f.Target as INominalFace));
                        pullResults.AddFaces(sheetMetalEdge2WallSideFace.Values);
                    }
                }


                // The extrude command is updated with the remaining faces plus the selected edges
                // and passengers. Symmetric pulling applies only when both the option and its
                // enabling flag are set.
                extrudeCommand.Update(RootContext, sheetMetalFacePoints, SelectionCache.SelectedOrPreselectedEdgeSelPoints,
                       SelectionCache.PassengerPoints, offsetMode, handle.Direction, distance, snapSurface,
                       Tool.Options.ExtrudeType, Tool.DefaultGeometryCommandOptions, nonDrivenCopyFaces, Tool.Options.PullSymetric && Tool.Options.EnablePullSymetric, pullResults);

                // Set after Update on every call, so it always follows the current Direction.
                extrudeCommand.ForceDoAsExtrude = Direction;

                List<ICommand> commandList = new List<ICommand>();
                // If every picked face was taken over by sheet-metal edge commands, the extrude
                // command is left out and only the edge commands run.
                if (sheetMetalFacePoints.Count > 0)
                {
                    commandList.Add(extrudeCommand);
                }
                if (sheetMetalEdgesCommands != null && sheetMetalEdgesCommands.Count > 0)
                {
                    commandList.AddRange(sheetMetalEdgesCommands.ConvertAll<ICommand>(command => command));
                }

                // Sketch curves and isolated edges get their own edge-extrude command, which is
                // added beside the face commands instead of replacing them.
                if ((SelectionCache.SelectedSketchCurves.Count > 0) || isolatedSelectedEdges.Count > 0)
                {
                    List<IEvaluation> combinedSketchCurves = new List<IEvaluation>(isolatedSelectedEdges);
                    combinedSketchCurves.AddRange(SelectionCache.SelectedSketchCurves);
                    commandList.Add(new ExtrudeEdgesCommand(RootContext, handle.Location, handle.Direction, isolatedSelectedEdges,
                        SelectionCache.SelectedSketchCurves, distance, Tool.Options.NaturalExtend, Tool.Options.ExtrudeType, pullResults));
                }

                // Several commands are wrapped in one array command named after the first. For
                // example, one face plus two sheet-metal edge commands gives three entries named
                // after the extrude command. A single command is returned as it is, and an empty
                // list gives null.
                if (commandList.Count > 1)
                {
                    ICommand command = new CommandArrayCommand(commandList, commandList[0].Name);
                    return command;
                }
                else
                {
                    if (commandList.Count == 1)
                    {
                        return commandList[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            #endregion

            #region sketch curves and edges
            // Reached only when no face is selected or preselected.
            if (SelectionCache.SelectedOrPreselectedEdges.Count +
                SelectionCache.SelectedSketchCurves.Count > 0)
            {
                return new ExtrudeEdgesCommand(RootContext, handle.Location, handle.Direction, SelectionCache.SelectedOrPreselectedEdges, SelectionCache.SelectedSketchCurves,
                    distance, Tool.Options.NaturalExtend, Tool.Options.ExtrudeType, pullResults);
            }
            #endregion

            #region Interaxis extrusion
            // Axes of an unfolded sheet-metal part use their own command with the same arguments.
            // Shift not pressed and Control pressed are each passed as true.
            if (SelectionCache.SelectedAxes.Count > 0)
            {
                if (SelectionCache.IsUnfoldedSheetMetalPart)
                {
                    return new UnfoldedSheetMetalPullAxesCommand(Window, distance, handle.Direction, SelectionCache.SelectedAxes, !ModifierKeyHelper.IsPressed(Keys.Shift), ModifierKeyHelper.IsPressed(Keys.Control),
                        Tool.IsSymmetric, Tool.Options.ExtrudeType);
                }
                return new PullAxesCommand(Window, distance, handle.Direction, SelectionCache.SelectedAxes, !ModifierKeyHelper.IsPressed(Keys.Shift), ModifierKeyHelper.IsPressed(Keys.Control),
                    Tool.IsSymmetric, Tool.Options.ExtrudeType);
            }
            #endregion

            #region face point apexes
            // Pull block face corners
            List<IFacePoint> facePoints2 = new List<IFacePoint>(
                Walk.Filter(Tool.SelectionCache.SelectedOrPreselectedFacePoints,
                eval => eval.Type == FacePointType.FaceCorner || eval.Type == FacePointType.FaceControlVertex));

            // Face corners and control vertices move by the handle direction scaled by the
            // distance. For example, direction (0,0,1) and distance 5 give a translation of
            // (0,0,5). The reusable command is returned.
            if (!CollectionHelper.IsEmpty(facePoints2))
            {
                pullApexesCommand.Update(RootContext, facePoints2, Matrix.CreateTranslation(handle.Direction * distance),
                                   copyFaces, this.Tool.DefaultGeometryCommandOptions, pullResults);

                return pullApexesCommand;
            }
            #endregion


            // None of the selection cases applied, so no command is produced.
            return null;

        }

        // Reset the input data
        public static void ResetExtrudeSheetMetalEdgesCommand(List<ExtrudeSheetMetalEdgesCommand> extrudeSheetMetalEdgesCommands, double distance, bool bCreate2DCorner)
        {
            // Each entry is replaced in place with a copy built for the new distance. The list
            // lives in the shared holder, so the next Pull starts from the replaced commands.
            int numCommands = extrudeSheetMetalEdgesCommands.Count;
            for (int i = 0; i < numCommands; ++i)
            {
                ExtrudeSheetMetalEdgesCommand command = extrudeSheetMetalEdgesCommands[i];
                extrudeSheetMetalEdgesCommands[i] = ExtrudeSheetMetalEdgesCommand.GetNewCommandWithNewDragDistance(command, distance, bCreate2DCorner);
            }
        }

        /// <summary>
        /// Holds the per-drag sheet-metal edge data. All three fields are null until
        /// GetSheetMetalWallSideFacesToExtrudeByExtrudeEdges fills them, and Pull checks the lists
        /// for null.
        /// </summary>
        public class ExtrudeSheetMetalWallSideFacesByEdges
        {
            public List<ExtrudeSheetMetalEdgesCommand> extrudeSheetMetalEdgesCommands;
            public Dictionary<INominalEdge, Direction> sheetMetalEdge2ExtrudeDirection;
            public Dictionary<INominalEdge, INominalFace> sheetMetalEdge2WallSideFace;
        }

        /// <summary>
        /// Written by StartPull and read by Pull. It starts with null lists, so Pull adds no edge
        /// commands before the first StartPull.
        /// </summary>
        private ExtrudeSheetMetalWallSideFacesByEdges extrudeWallSideFacesByEdges = new ExtrudeSheetMetalWallSideFacesByEdges();

        /// <summary>
        /// Get the wallside face that are on the downstream end of the edge, update the extrude direction.
        /// </summary>
        /// <param name="window">Window for feedback.</param>
        /// <param name="tool">Pull tool to avoid pull if single edge is selected.</param>
        /// <param name="selectedFaces">Selected faces</param>
        /// <param name="offset">Offset distance</param>
        /// <param name="extrudeWallSideFacesByEdges">Pull facility for passing in parameters</param>
        public static void GetSheetMetalWallSideFacesToExtrudeByExtrudeEdges(IInteractionWindow window, PullTool tool, ICollection<INominalFace> selectedFaces, ref ExtrudeSheetMetalWallSideFacesByEdges extrudeWallSideFacesByEdges, double offset,
            bool bCreate2DCorner)
        {
            // Fresh collections on every call, so commands from an earlier drag are dropped. The
            // object passed by ref is changed in place.
            extrudeWallSideFacesByEdges.extrudeSheetMetalEdgesCommands = new List<ExtrudeSheetMetalEdgesCommand>();
            extrudeWallSideFacesByEdges.sheetMetalEdge2ExtrudeDirection = new Dictionary<INominalEdge, Direction>();
            extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace = new Dictionary<INominalEdge, INominalFace>();
            // Find the qualified wall side planar faces.
            ICollection<INominalFace> wallSideFaces = GetWallSidePlanarFacesPerpendicularToAdjacentNonPlanarWallFaces(selectedFaces);
            // Each qualifying wall side face gives at most one edge. When two faces give the same
            // edge, the first face seen keeps it.
            foreach (INominalFace wallSideFace in wallSideFaces)
            {
                INominalEdge edge = GetEdgeToExtrude(wallSideFace);
                if (edge != null)
                {
                    if (!extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace.ContainsKey(edge))
                    {
                        extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace.Add(edge, wallSideFace);
                    }
                }
            }

            // One local PullResults and one set of options are shared by all edge commands built
            // here, separate from the caller's PullResults.
            if (extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace.Count > 0)
            {
                PullResults pullResults = new PullResults();
                var options = new GeometryCommandOptions(window.RootContext.ModificationOptions.MaintainMirrorRelationships,
                                                            false, false);

                // The edge info, including its adjusted angle, is computed once and shared by
                // every edge command.
                ExtrudeSheetMetalEdgesCommand.Info extrudeSheetMetalEdgeInfo = GetExtrudeSheetMetalEdgeInfo(window, tool, offset);
                foreach (KeyValuePair<INominalEdge, INominalFace> pair in extrudeWallSideFacesByEdges.sheetMetalEdge2WallSideFace)
                {
                    INominalEdge edge = pair.Key;
                    // The face across the edge from the wall side face. The extrude direction is
                    // worked out against it.
                    INominalFace wallFace = NominalFaceHelper.GetAdjacentFace(pair.Value, edge);

                    Direction dir;
                    // The direction is worked out from the wall face and the edge once per edge
                    // and cached under that edge.
                    if (!extrudeWallSideFacesByEdges.sheetMetalEdge2ExtrudeDirection.TryGetValue(edge, out dir))
                    {
                        dir = EdgeHelper.OutwardNormal(wallFace.ModelerFace, edge.ModelerEdge, 0.5);
                        extrudeWallSideFacesByEdges.sheetMetalEdge2ExtrudeDirection.Add(edge, dir);
                    }

                    extrudeWallSideFacesByEdges.extrudeSheetMetalEdgesCommands.Add(new ExtrudeSheetMetalEdgesCommand(window.RootContext, edge, dir, offset, extrudeSheetMetalEdgeInfo, options, bCreate2DCorner, pullResults));
                }
            }
        }

        /// <summary>
        /// Set up the info to extrude sheet metal edges
        /// </summary>
        /// <param name="window">Window for feedback.</param>
        /// <param name="tool">Pull tool to avoid pull if single edge is selected.</param>
        /// <param name="offsetValue">Offset distance</param>
        public static ExtrudeSheetMetalEdgesCommand.Info GetExtrudeSheetMetalEdgeInfo(IInteractionWindow window, PullTool tool, double offsetValue)
        {
            // The edge puller's info is fetched with FlatToBend forced, and the user's option is
            // put back right after.
            SheetMetalPullEdgeOption savedOption = tool.Options.SheetMetalPullEdgeOption;
            tool.Options.SheetMetalPullEdgeOption = SheetMetalPullEdgeOption.FlatToBend;
            ExtrudeSheetMetalEdgesCommand.Info extrudeSheetMetalEdgeInfo = SheetMetalEdgePuller.GetExtrudeSheetMetalEdgeInfo(window, tool, false, null);
            tool.Options.SheetMetalPullEdgeOption = savedOption;

            // Update the angle for flat-to-angle option
            if (extrudeSheetMetalEdgeInfo.Angle.HasValue)
            {
                double angle = extrudeSheetMetalEdgeInfo.Angle.Value;
                // After clamping, a negative offset maps an angle strictly between 0 and pi to pi
                // minus the angle, and any other angle to pi plus the angle. For example, pi/3
                // becomes 2pi/3. With a zero or positive offset only negative angles change: -pi/4
                // becomes pi/4.
                angle = AngleHelper.ClampAround(angle, 0.0);
                if (Accuracy.LengthIsNegative(offsetValue))
                {
                    if ((Accuracy.AngleIsPositive(angle)) && (Accuracy.CompareAngle(angle, Math.PI) < 0))
                    {
                        extrudeSheetMetalEdgeInfo.Angle = Math.PI - angle;
                    }
                    else
                    {
                        extrudeSheetMetalEdgeInfo.Angle = Math.PI + angle;
                    }
                }
                else
                {
                    if (Accuracy.AngleIsNegative(angle))
                    {
                        extrudeSheetMetalEdgeInfo.Angle = -angle;
                    }
                }
            }

            return extrudeSheetMetalEdgeInfo;
        }

        /// <summary>
        /// Get the planar sheet faces that are perpendicular to the adjacent but non-planar wall faces.
        /// </summary>
        /// <param name="nomFaces">Specified faces to look at</param>
        public static ICollection<INominalFace> GetWallSidePlanarFacesPerpendicularToAdjacentNonPlanarWallFaces(ICollection<INominalFace> nomFaces)
        {
            // A null collection gives an empty list, not null.
            List<INominalFace> wallSideFaces = new List<INominalFace>();
            if (nomFaces == null)
            {
                return wallSideFaces;
            }

            // Only faces that are not deleted, are planar and are wall side faces of their part
            // are tested further.
            foreach (INominalFace nomFace in nomFaces)
            {
                if (nomFace.IsDeleted)
                    continue;
                if (nomFace.GetGeometry<IHasPlaneGeometry>() == null)
                    continue;

                IPart part = nomFace.GetParent<IPart>();
                if (!SheetMetalHelper.IsWallSideFace(nomFace, part, false))
                    continue;

                // A face is kept when every edge has an adjacent face, no adjacent wall face is
                // planar, and each adjacent wall face is perpendicular to it at the edge midpoint.
                // Adjacent faces that are not wall faces are ignored, so a face with no wall
                // neighbours also passes.
                bool allEdgesMatch = true; // Assume that all the edges match to start with
                bool nonPlanarWallFacesFound = true;
                foreach (INominalEdge edge in nomFace.Edges)
                {
                    INominalFace wallFace = NominalFaceHelper.GetAdjacentFace(nomFace, edge);
                    if (wallFace == null)
                    {
                        allEdgesMatch = false;
                        break;
                    }
                    if (!SheetMetalHelper.IsWallFace(wallFace, part, false))
                        continue;

                    if (wallFace.GetGeometry<IHasPlaneGeometry>() != null)
                    {
                        nonPlanarWallFacesFound = false;
                        break;
                    }
                    // Perpendicularity is tested only at the midpoint of each edge.
                    Point p = (edge.ModelerEdge as ITrimmedCurve).MidPoint;
                    Direction edgeNormal = (nomFace.ModelerFace).Normal(p);
                    Direction normal = (wallFace.ModelerFace).Normal(p);
                    if (!edgeNormal.IsPerpendicularTo(normal))
                    {
                        allEdgesMatch = false;
                        break;
                    }
                }
                if (allEdgesMatch && nonPlanarWallFacesFound)
                {
                    wallSideFaces.Add(nomFace);
                }
            }

            return wallSideFaces;
        }

        /// <summary>
        /// Get the longest straight edge of the wall side face that borders a wall face.
        /// </summary>
        /// <param name="wallSideFace">Wall side face to look at</param>
        public static INominalEdge GetEdgeToExtrude(INominalFace wallSideFace)
        {
            // Among the straight edges bordering a wall face, the longest one wins. For lengths
            // equal within tolerance, the edge with the smaller second curvature value at its
            // midpoint wins. Edges whose curvature cannot be found are skipped.
            IPart part = wallSideFace.GetParent<IPart>();
            if (!SheetMetalHelper.IsWallSideFace(wallSideFace, part, false))
            {
                return null;
            }

            INominalEdge result = null;
            // These starting values make the first qualifying edge with curvature data always win,
            // since any length compares greater than double.MinValue.
            double longestLength = double.MinValue;
            double minEndValue = double.MaxValue;
            foreach (INominalEdge edge in wallSideFace.Edges)
            {
                if (edge.GetGeometry<ILine>() == null)
                    continue;

                INominalFace wallFace = NominalFaceHelper.GetAdjacentFace(wallSideFace, edge);
                // A straight edge with no adjacent face ends the search with null, even if a
                // candidate was already found.
                if (wallFace == null)
                {
                    return null;
                }

                if (!SheetMetalHelper.IsWallFace(wallFace, part, false))
                    continue;

                double currentLength = (edge.ModelerEdge as ITrimmedCurve).Length;
                // A shorter edge is skipped without looking at curvature. An equal-length edge
                // goes on to the tie-break below.
                if (Accuracy.CompareLength(currentLength, longestLength) == -1)
                {
                    continue;
                }

                // get the bending curvature data
                IList<Pair<double, Direction>> parameters;
                IList<Pair<double, Direction>> parameters2;
                Pair<double, int> parameter0;
                Pair<double, int> parameter1;
                
                if (FaceHelper.TryGetCurvatures(wallFace.ModelerFace, new Point[] { (edge.ModelerEdge as ITrimmedCurve).MidPoint }, out parameters, out parameters2, out parameter0, out parameter1))
                {
                    if ((Accuracy.CompareLength(currentLength, longestLength) == 1) || (parameter1.First < minEndValue))
                    {
                        result = edge;
                        longestLength = currentLength;
                        minEndValue = parameter1.First;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when a case takes the pick, even if the command stays null. It returns
        /// false only when a missing block-face preselection stops the pick, or when the point and
        /// sheet-metal face cases produce no commands, or when nothing matches.
        /// </summary>
        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            command = null;
            UpdateCopyAndOffseThin(handle);
            // Modes are refreshed first so that offsetThin is current for the sheet-metal face
            // case. With no handles nothing is built.
            if (Handles.Count == 0)
                return true;

            // Axis case. The axis is moved across the pull direction to the nearest candidate
            // point taken from the preselected object.
            if (SelectionCache.SelectedAxes.Count > 0)
            {
                PullHandle fullhandle = handle as PullHandle;
                if (fullhandle == null)
                {
                    return true;
                }
                Direction direction = fullhandle.Direction;
                IDatumAxis axis = SelectionCache.SelectedAxes.GetFirstMember();
                // A pull along the axis cannot move it sideways, so no command is built.
                if (direction.IsParallelTo(axis.Line.Direction))
                {
                    return true;
                }
                IPlane plane = new Plane(axis.Line.Origin, direction);
                ITrimmedCurve slot;
                int index;
                // An axis already in a slot relationship gives no command when there is also a
                // secondary selection.
                if (SlotRelationship.FindSlotRelationship(axis, out slot, out index) != null)
                {
                    if (SelectionCache.SecondarySelection.Count != 0)
                    {
                        return true;
                    }
                }
                SelectionPoint currentSelection = ((IHasSelection)CurrentContext).PreselectionPoint;
                if (currentSelection.IsDeleted || currentSelection.IsEmpty)
                {
                    return true;
                }
                List<Point> scanPoints = new List<Point>();
                Point? point = PlaneFactory.GetPointFromObject(currentSelection.Target);
                ILine line = LineFactory.GetLineFromObject(currentSelection.Target);
                IPlane plane2 = PlaneFactory.GetPlaneFromObject(currentSelection.Target);
                // A point is taken directly. A line counts only if it is perpendicular to the pull
                // direction, and a plane only if its normal is parallel to it. In each case its
                // origin becomes the candidate.
                if (point != null)
                {
                    scanPoints.Add(point.Value);
                }
                else if (line != null)
                {
                    if (line.Direction.IsPerpendicularTo(plane.Direction))
                    {
                        scanPoints.Add(line.Origin);
                    }
                }
                else if (plane2 != null)
                {
                    if (plane2.Direction.IsParallelTo(plane.Direction))
                    {
                        scanPoints.Add(plane2.Origin);
                    }
                }
                // Straight edges add their start, middle and end points. Faces add those three
                // points for every edge of the face.
                INominalEdge nominalEdge = currentSelection.Target as INominalEdge;
                if (nominalEdge != null && nominalEdge.GetGeometry<ILine>() != null)
                {
                    Point[] points = new Point[]
                    {
                        nominalEdge.ModelerEdge.StartPoint,
                        nominalEdge.ModelerEdge.MidPoint,
                        nominalEdge.ModelerEdge.EndPoint
                    };
                    scanPoints.AddRange(points);
                }
                INominalFace nominalFace = currentSelection.Target as INominalFace;
                if (nominalFace != null)
                {
                    foreach (IEdge modEdge in (nominalFace.ModelerFace).Edges)
                    {
                        Point[] points = new Point[]
                        {
                            modEdge.StartPoint,
                            modEdge.MidPoint,
                            modEdge.EndPoint
                        };
                        scanPoints.AddRange(points);
                    }
                }
                // scanDist keeps the signed offset along the pull direction with the smallest
                // nonzero magnitude. For offsets 3, -1.5 and 0 it picks -1.5. If every offset is
                // zero, no command is built.
                double scanDist = 0.0;
                foreach (Point point2 in scanPoints)
                {
                    // Projecting onto the axis and taking the dot product with the direction
                    // measures how far the point lies from the axis along the pull direction.
                    Point pj = axis.Line.ProjectPoint(point2).Point;
                    double dist = Vector.Dot(point2 - pj, direction);
                    if (!Accuracy.LengthIsZero(dist) && (Accuracy.LengthIsZero(scanDist) || Math.Abs(dist) < Math.Abs(scanDist)))
                    {
                        scanDist = dist;
                    }
                }
                if (Accuracy.LengthIsZero(scanDist))
                {
                    return true;
                }
                command = new PullAxesCommand(Window, scanDist, direction, SelectionCache.SelectedAxes, !ModifierKeyHelper.IsPressed(Keys.Shift),
                    ModifierKeyHelper.IsPressed(Keys.Control), Tool.IsSymmetric, Tool.Options.ExtrudeType);
                return true;
            }

            // Point case. An end point whose curve tangent is parallel to the pull extends that
            // curve. Any other point gets a tiny seed line along the handle direction, which is
            // used to test whether the target can be reached before a sweep-point command is
            // created.
            if (SelectionCache.SelectedPoints.Count > 0)
            {
                ICollection<ICommand> commands = new List<ICommand>();
                IDictionary<IEvaluation, Point> points = SelectionCache.SelectedPoints;
                TrackTransformHandle transformHandle = handle as TrackTransformHandle;
                foreach (KeyValuePair<IEvaluation, Point> pair in points)
                {
                    bool shouldCreateSketchPoint = true;
                    ITrimmedCurve curve = null;
                    bool isStart = false;

                    ICurvePoint curvePoint = pair.Key as ICurvePoint;
                    if (curvePoint != null)
                    {
                        EndPoint endPoint = curvePoint.Evaluation as EndPoint;

                        if (endPoint != null && endPoint.Derivative.Direction.IsParallelTo(transformHandle.Direction))
                        {
                            // In direction-pick mode only straight curves are extended. A curved
                            // end point falls back to sweeping the point.
                            if (Tool.Action != PullAction.ExtrudeDirection || endPoint.TrimmedCurveOwner.IsGeometry<ILine>())
                            {
                                shouldCreateSketchPoint = false;
                                curve = endPoint.TrimmedCurveOwner;
                                isStart = endPoint.IsStart;
                            }
                        }
                    }
                    Direction direction = new Direction(0,0,0);
                    if (shouldCreateSketchPoint)
                    {
                        direction = transformHandle.Direction;
                        // The seed line is twice the length tolerance long and is extended from
                        // its end, since isStart is false.
                        curve = new TrimmedCurve(new Line(pair.Value, direction), new Interval(0, 2*Accuracy.LengthAccuracy));
                        isStart = false;
                    }

                    // A null result means the curve cannot reach the target, and that point is
                    // skipped.
                    ITrimmedCurve extendedCurve = TrimCurveUpToHelper.ExtendCurvePointUpTo(curve, isStart, NominalHelper.GetHasGeometry<IGeometry>(target));
                    if (extendedCurve != null)
                    {
                        ICommand curveCommand = null;
                        if (shouldCreateSketchPoint)
                        {
                            IDictionary<IEvaluation, Point> sweepPointPressed = new Dictionary<IEvaluation, Point>();
                            sweepPointPressed.Add(pair);
                            curveCommand = SweepPointCommand.TryCreate(Window, sweepPointPressed, direction, target, false, true, false, false);
                        }
                        else
                        {
                            ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
                            modifiedCurveTable.Add(curvePoint.GetParent<ISketchCurve>(), extendedCurve);
                            curveCommand = new GeometryCommandWrapper(Window, SketchCurveModificationCommand.GetModificationCommand(CurrentContext, modifiedCurveTable, RootContext, Resources.TrimBothCommandName,
                                                                     SketchCommandType.Extend, null));
                        }
                        if (curveCommand != null)
                        {
                            commands.Add(curveCommand);
                        }
                    }
                }

                // The per-point commands are merged under the first one's name. If none were
                // built, control falls through to return false.
                if (commands.Count > 0)
                {
                    command = CommandArrayCommand.MakeCommandFromCommands(commands, commands.GetFirstMember().Name);
                    return true;
                }
            }
            else if (SelectionCache.HasSelectedOrPreselectedFaces) // sheet metal faces pull
            {
                // Sheet-metal face case. Each face found is offset on its own by its distance to
                // the preselected target, keeping thickness.
                List<Pair<INominalFace, double>> offsetFaces = new List<Pair<INominalFace, double>>();
                if (GetSheetMetalOffsetFacesForPull(SelectionCache.SelectedOrPreselectedFaces, offsetFaces))
                {
                    List<ICommand> commands = new List<ICommand>();
                    foreach (Pair<INominalFace, double> pair in offsetFaces)
                    {
                        INominalFace face = pair.First;
                        double distance = pair.Second;
                        if (!face.IsDeleted)
                            commands.Add(new OffsetFacesCommand(Window, distance, OffsetMode.Maintain, face, false, Tool.Options.ExtrudeType));
                    }
                    if (commands.Count > 0)
                    {
                        command = CommandArrayCommand.MakeCommandFromCommands(commands, commands.GetFirstMember().Name);
                        return true;
                    }
                }
            }
            else if (SelectionCache.SelectedOrPreselectedBlockFaces.Count > 0)
            {
                // Block-face case. The preselected object is the up-to target, and a missing or
                // deleted one returns false.
                IEvaluation preselection = ((IHasSelection)CurrentContext).Preselection;
                if (preselection == null || preselection.IsDeleted)
                    return false;

                // If the handle is not a PullHandle, the zero direction is passed on as it is.
                Direction direction = new Direction(0,0,0);
                PullHandle fullHandle = handle as PullHandle;
                if (fullHandle != null)
                {
                    direction = fullHandle.Direction;
                }
                
                bool snapToVertices = Tool.Options.SnapAssociatedVertices;
                command = ExtrudeBlockFacesCommand.TryCreate(Window, SelectionCache.SelectedOrPreselectedBlockFaces, 0.0, direction, preselection, snapToVertices);
                return true;
            }
            return false;
        }

        public static ICommand OffsetThin(IInteractionWindow window, TrackTransformHandle handle, double distance, PullSelectionCache selectionCache, bool copyFaces,
            ExtrudeType op, ref string script)
        {
            // Throws for a null handle before any selection is read.
            Argument.IsNotNull("handle", handle);

            var faces = new Set<INominalFace>(selectionCache.SelectedOrPreselectedFaces);
            OffsetMode mode = OffsetMode.Maintain;

            // Only the first selected face is checked for an offset relationship. A bottom
            // baseline switches to Reverse mode, and that face's sibling offset faces are added.
            // The Set removes duplicates.
            var face = selectionCache.SelectedOrPreselectedFaces.GetFirstMember();
            var relationship = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(face);
            if (relationship != null)
            {
                if (relationship.Baseline == OffsetRelationshipBaseline.Bottom)
                    mode = OffsetMode.Reverse;

                faces.AddRange(OffsetRelationshipHelper.FindSiblingOffsetFaces(face.GetMaster(), relationship));
            }

            // An empty selection gives null and no offset command.
            if (selectionCache.SelectedOrPreselectedFaces.Count > 0)
                return new OffsetFacesCommand(window, distance, handle.Direction, mode, faces, copyFaces, op);

            return null;
        }

        /// <summary>
        /// Ruler dimensions are offered for every pull with this puller.
        /// </summary>
        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

        #endregion
        #region Private Section

        /// <summary>
        /// Basic algorithm:
        /// For each face, check to see if it's in a folded sheet metal body.
        /// If so, and the face isn't currently an offset pair, pull it one-sided
        /// up to the chosen upTo.
        /// </summary>
        bool GetSheetMetalOffsetFacesForPull(System.Collections.Generic.ICollection<INominalFace> selectedFaces, System.Collections.Generic.IList<Pair<INominalFace, double>> offsetFaces)
        {
            // The preselected object is the up-to target for every face. The result is true when
            // offsetFaces is non-empty, including entries the caller already put in.
            IEvaluation preselection = ((IHasSelection)CurrentContext).Preselection;
            if (preselection == null || preselection.IsDeleted)
                return false;

            foreach (INominalFace face in selectedFaces)
            {
                if (face.IsDeleted)
                    continue;

                // && binds tighter than ||, so in offset-thin mode every face qualifies. Otherwise
                // a face must be a sheet face of a folded sheet-metal body.
                if (offsetThin ||
                    SheetMetalHelper.IsFoldedSheetMetal(face) && SheetMetalHelper.IsSheetFace(face))
                {
                    double distance;
                    if (ComputePullOffsetDistance(face, preselection, out distance))
                    {
                        bool isValid = true;
                        IFace modelerFace = ((IDesignFace)face).ModelerFace;
                        IPlane plane = modelerFace.GetSurface<IPlane>();
                        if (plane != null)
                        {
                            // A planar face is rejected when a partner face across one of its fins
                            // is planar, parallel, contains the partner plane's origin, is not
                            // selected, and lies on an inner loop of its own face.
                            foreach (ILoop loop in modelerFace.Loops)
                            {
                                foreach (IFin fin in loop.Fins)
                                {
                                    IFin partner = FinHelper.GetPartner(fin);
                                    if (partner == null)
                                        continue;

                                    IFace partnerFace = partner.Loop.Face;
                                    IPlane partnerPlane = partnerFace.GetSurface<IPlane>();
                                    if (partnerPlane != null &&
                                        plane.ContainsPoint(partnerPlane.Origin))
                                    {
                                        if ((plane.DirZ).IsParallelTo(partnerPlane.DirZ))
                                        {
                                            INominalFace partnerNominalFace = face.Parent.Form.GetDesignFace(partnerFace);
                                            if (partnerNominalFace != null &&
                                                !selectedFaces.Contains(partnerNominalFace) && !partner.Loop.IsOuter)
                                            {
                                                // We are pulling parallel faces here, don't pull them separately.
                                                isValid = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (isValid)
                        {
                            offsetFaces.Add(new Pair<INominalFace, double>(face, distance));
                        }
                    }
                }
            }
            return offsetFaces.Count > 0;
        }

        private static bool ComputePullOffsetDistance(INominalFace fromFace, IEvaluation uptoObject, out double dist)
        {
            // dist is zero on every false return.
            dist = 0;

            if (fromFace.IsDeleted)
                return false;

            IFace fromModelerFace = ((IDesignFace)fromFace).ModelerFace;
            // Only planar faces have a single normal line to measure along.
            if (fromModelerFace.SurfaceType != OblaLio.Geometry.SurfaceType.Plane)
                return false;

            ILine fromNormal = fromModelerFace.NormalLine();

            // Stays as constructed when the target is neither a face nor an edge. The box branch
            // below runs only when a face or edge gave a non-empty box.
            Box upToBox = new Box();

            INominalFace uptoFace = uptoObject as INominalFace;
            bool needGap = false;
            double gap = 0;
            // For a face target, its bounding box is used, and a gap is needed if the two faces
            // call for one. For an edge target, a gap is needed if any face of the edge calls for
            // one.
            if (uptoFace != null)
            {
                upToBox = ((IDesignFace)uptoFace).ModelerFace.GetBoundingBox(Matrix.Identity);
                needGap = ExtrudeUpToBodyCommand.NeedCreateSlightGap(fromFace, uptoFace, out gap);
            }

            INominalEdge uptoEdge = uptoObject as INominalEdge;
            if (uptoEdge != null)
            {
                upToBox = ((IDesignEdge)uptoEdge).ModelerEdge.GetBoundingBox(Matrix.Identity);
                foreach (INominalFace face in uptoEdge.Faces)
                {
                    if (ExtrudeUpToBodyCommand.NeedCreateSlightGap(fromFace, face, out gap))
                    {
                        needGap = true;
                        break;
                    }
                }
            }

            if (!upToBox.IsEmpty)
            {
                double min, max;
                PullHelper.FindBoxExtrema(upToBox, fromNormal, out min, out max);

                // The box is reduced to the middle of its extent along the normal line. The length
                // to that point gets its sign from the parameter, so min -6 and max -2 give t = -4
                // and a negative distance. The gap is taken from the length before the sign is
                // applied, so it moves the result toward zero either way.
                double t = (min + max) / 2;
                int sign = t < 0 ? -1 : 1;
                double dist2 = (fromNormal.Evaluate(t).Point - fromNormal.Origin).Magnitude;
                if (needGap)
                    dist2 = dist2 - gap;
                dist = sign * dist2;
                return true;
            }

            IDatum uptoDatum = uptoObject as IDatum;
            if (uptoDatum != null)
            {
                IPlane uptoPlane = uptoDatum.Plane;

                // Intersects the normal line with the datum plane: dist = n·(planeOrigin −
                // lineOrigin) / n·d. For a plane at z = 10 with normal +z and a line from z = 0
                // along +z, cosTheta is 1 and dist is 10. A line parallel to the plane returns
                // false.
                double cosTheta = Vector.Dot(uptoPlane.DirZ, fromNormal.Direction);
                if (Accuracy.EqualAngles(cosTheta, 0))
                    return false;

                dist = Vector.Dot(uptoPlane.DirZ, uptoPlane.Origin - fromNormal.Origin) / cosTheta;
                return true;
            }

            Point uptoPoint;
            // A sketch curve's midpoint is projected onto the normal line. Other targets use their
            // point as it is, so the distance is the full straight-line length from the normal's
            // origin.
            if (uptoObject is ISketchCurve)
                uptoPoint = fromNormal.ProjectPoint((uptoObject as ISketchCurve).TrimmedCurve.MidPoint).Point;
            else
            {
                Point? uptoPointTest = PlaneFactory.GetPointFromObject(uptoObject);
                if (uptoPointTest == null)
                    return false;
                uptoPoint = uptoPointTest.Value;
            }
            dist = (uptoPoint - fromNormal.Origin).Magnitude;
            // The distance is made negative when the target lies behind the face normal.
            if (dist > 0)
            {
                if (Vector.Dot((uptoPoint - fromNormal.Origin).Direction, fromNormal.Direction) < 0)
                    dist = -dist;
            }
            return true;
        }

        #endregion

    }
}
