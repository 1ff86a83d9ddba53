/*
 * Rotates or revolves the current selection about a straight axis line as a pull-tool mode.
 * SetupHandles finds the axis from the selection and drops faces that share that axis. It sorts
 * the remaining faces into groups and places a single rotate handle on a circle around the axis.
 * Pull then turns the handle's angle offset into one command, chosen by what is selected: faces,
 * edges and sketch curves, block faces, datum axes or points. TryPullUpTo instead builds commands
 * that rotate up to a preselected target. State set in SetupHandles (axis line, face groups,
 * potential-volume flag) and in StartPull (copy flag) is read by the Pull calls of the drag that
 * follows, so setup must run first; ResetState clears the per-setup face groups, the reused
 * transform command and the first-drag flag each time handles are rebuilt.
 */
namespace OblaLio.UserInterface
{
    #region Using 
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Commands.Pull3D;
    using OblaLio.Geometry;
    using OblaLio.Properties;
    #endregion

    /// <summary>
    /// Keeps per-setup state in fields so that repeated Pull calls during one drag reuse the same
    /// axis, face grouping and transform command instead of recomputing them.
    /// </summary>
    internal class RevolvePuller : BasePuller
    {
        /// <summary>
        /// The three face selection-point groups produced by PullHelper.SeparateByAxis for the
        /// current axis; revolvePoints1 is also handed to RevolveFacesCommand.
        /// </summary>
        private ICollection<SelectionPoint> revolvePoints1;
        private ICollection<SelectionPoint> revolvePoints2;
        private ICollection<SelectionPoint> revolvePoints3;
        /// <summary>
        /// Faces of the matching point groups. In Pull, group 1 becomes the revolve list, group 2
        /// the rotate list, and group 3 is appended to the revolve list with a true flag.
        /// </summary>
        private ICollection<INominalFace> revolveFaces1;
        private ICollection<INominalFace> revolveFaces2;
        private ICollection<INominalFace> revolveFaces3;
        /// <summary>
        /// Faces from group 3 whose body is a mesh, split off on the first drag and rotated rigidly
        /// with MakeTransformCommand instead of being revolved.
        /// </summary>
        private readonly ICollection<INominalFace> revolveFaces4;
        /// <summary>
        /// Set from PullHelper.IsPotentialVolume over the non-coaxial faces; when true, Pull skips
        /// the rotational rib and rotates all those faces as one rigid transform.
        /// </summary>
        private bool isPotentialVolume;
        /// <summary>
        /// The face selection points and faces left after coaxial faces are removed; the face list
        /// is what MakeRevTransCommand rotates in the potential-volume case.
        /// </summary>
        private readonly List<SelectionPoint> selectedPointsExtended;
        private readonly List<INominalFace> selectedFacesExtended;
        /// <summary>
        /// Created on the first potential-volume Pull and then updated with each new angle, so one
        /// command follows the whole drag; ResetState drops it so a new setup starts a fresh one.
        /// </summary>
        private TransformCommand innerTransCommand;
        /// <summary>
        /// Secondary selection points captured at setup and passed as a copied list to
        /// RevolveFacesCommand.
        /// </summary>
        private ICollection<SelectionPoint> revolveSelection;
        /// <summary>
        /// Null until SetupHandles finds a straight axis; Pull and TryPullUpTo return early while
        /// it is null.
        /// </summary>
        private ILine revolveAxisLine;
        /// <summary>
        /// Gates the one-time move of mesh faces from group 3 into revolveFaces4, so later drags
        /// keep the split instead of redoing it.
        /// </summary>
        private bool firstDrag;
        /// <summary>
        /// Fixed by StartPull for the whole drag and read by RevolveFacesCommand and
        /// MakeRevTransCommand.
        /// </summary>
        private bool copy;
        /// <summary>
        /// Passed to PullToolHelper.CalcRadius when sizing the handle circle.
        /// </summary>
        private double pixelSize;

        /// <summary>
        /// Starts every face list empty so the Count checks in SetupHandles and Pull work even when
        /// no faces are selected; the point groups stay null until faces are grouped.
        /// </summary>
        public RevolvePuller(PullTool tool)
            : base(tool)
        {
            revolveFaces1 = new List<INominalFace>();
            revolveFaces2 = new List<INominalFace>();
            revolveFaces3 = new List<INominalFace>();
            revolveFaces4 = new List<INominalFace>();
            selectedPointsExtended = new List<SelectionPoint>();
            selectedFacesExtended = new List<INominalFace>();
            firstDrag = true;
        }

        /// <summary>
        /// Replaces the axis with its reversed line, so commands built afterwards receive the axis
        /// with the opposite direction.
        /// </summary>
        public void ReverseDirection()
        {
            revolveAxisLine = revolveAxisLine.Reverse;
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            // Reset comes before any early return, so a failed setup leaves no face groups or
            // transform command from an earlier selection.
            ResetState();

            Point3D axisPoint;
            // Besides the axis curve, this yields axisPoint, which is projected onto the axis
            // later to give the centre of the handle circle.
            ITrimmedCurve axisCurve = PullToolHelper.GetRevolveAxis(CurrentContext, SelectionCache, out axisPoint);
            // A missing or zero-length axis adds no handle and ends setup here.
            if (axisCurve == null || Accuracy.LengthIsZero(axisCurve.Length))
                return;

            // Captured before the line check, so it is set even when the axis is not straight.
            revolveSelection = SelectionCache.SecondarySelectionOrPreselectionPoints;
            // Only straight axes are used; a curve that is not a line gives null here and setup
            // stops without a handle.
            revolveAxisLine = axisCurve.GetCurve<ILine>();
            if (revolveAxisLine == null)
                return;

            // Face grouping happens only when faces are selected or preselected; otherwise the
            // groups stay as the empty lists left by ResetState.
            if (SelectionCache.SelectedOrPreselectedFaces.Count > 0)
            {
                // Copying into a new set lets coaxial faces be removed without touching the
                // selection cache.
                ICollection<SelectionPoint> facePoints = new Set<SelectionPoint>(SelectionCache.SelectedOrPreselectedFaceSelPoints);
                // Removals go through the modifier inside this using block rather than directly on
                // the set being enumerated.
                using (CollectionModifier<SelectionPoint> modifier = CollectionHelper.GetModifier(facePoints))
                {
                    foreach (SelectionPoint point in facePoints)
                    {
                        var face = point.Target as INominalFace;
                        // Non-face targets and subdivision faces are kept as they are.
                        if (face == null || face.ModelerFace is Modeler.ISubDivFace)
                            continue;

                        var parameterization = face.ModelerFace.Parameterization;
                        // A face with no periodic parameter direction is kept without the axis
                        // test, so only faces that close around in U or V can be dropped here.
                        if (!parameterization.U.IsPeriodic && !parameterization.V.IsPeriodic)
                            continue;

                        // Drops a face whose own axis lies on the revolve axis: parallel direction
                        // and containing the axis origin, as with a cylinder face whose axis is
                        // the revolve axis itself. Such faces appear in none of the groups below.
                        IHasAxis axisGeometry = face.ModelerFace.GetGeometry<IHasAxisGeometry>();
                        if (axisGeometry != null &&
                            axisGeometry.Direction.IsParallelTo(revolveAxisLine.Direction) &&
                            axisGeometry.Axis.ContainsPoint(revolveAxisLine.Origin))
                        {
                            modifier.Remove(point);
                        }
                    }
                }

                // Decided from the faces left after the coaxial ones are removed.
                isPotentialVolume = PullHelper.IsPotentialVolume(facePoints.Select(p => p.Target).OfType<INominalFace>().ToList());
                selectedPointsExtended.Clear();
                selectedPointsExtended.AddRange(facePoints);
                selectedFacesExtended.Clear();
                selectedFacesExtended.AddRange(facePoints.Select(p => p.Target).OfType<INominalFace>().ToList());

                // Splits the remaining points into three groups relative to the axis; the lines
                // below narrow each group to its faces and replace the lists that ResetState
                // cleared.
                PullHelper.SeparateByAxis(revolveAxisLine, facePoints, out revolvePoints1, out revolvePoints2, out revolvePoints3);
                revolveFaces1 = revolvePoints1?.Select(p => p.Target).OfType<INominalFace>().ToList();
                revolveFaces2 = revolvePoints2?.Select(p => p.Target).OfType<INominalFace>().ToList();
                revolveFaces3 = revolvePoints3?.Select(p => p.Target).OfType<INominalFace>().ToList();
            }

            // The handle face is the first face of group 1, else of group 3, else null; it feeds
            // the snap-plane fallback and the handle itself.
            INominalFace handleFace = null;
            if (revolveFaces1.Count > 0)
                handleFace = CollectionHelper.GetFirstMember(revolveFaces1);
            else if (revolveFaces3.Count > 0)
                handleFace = CollectionHelper.GetFirstMember(revolveFaces3);

            // The first selected edge, or failing that the first sketch curve, helps define the
            // snap plane.
            ISegment segment = SelectionCache.SelectedOrPreselectedEdges.FirstOrDefault();
            if (segment == null)
                segment = SelectionCache.SelectedSketchCurves.FirstOrDefault();

            // The picked axis point projected onto the axis line; its point becomes the circle
            // centre.
            ICurveEvaluation axisEvaluation = revolveAxisLine.ProjectPoint(axisPoint);
            // A snap plane from the axis curve and segment is preferred; only when there is none
            // is the plane taken from the handle face, which can also ask for the axis to be
            // reversed.
            IPlane snapPlane = CommandHelper.GetSnapPlaneFromCurve(axisCurve, segment, axisEvaluation);
            if (snapPlane == null)
            {
                bool reverse;
                snapPlane = CommandHelper.GetSnapPlaneFromFace(handleFace, axisEvaluation, out reverse);
                if (reverse)
                    revolveAxisLine = revolveAxisLine.Reverse;
            }

            // The circle radius comes from the active graphics and pixelSize, not from the
            // geometry of the selection.
            double radius = PullToolHelper.CalcRadius(CurrentContext.ActiveGraphics, pixelSize);
            Point3D center = axisEvaluation.Point;
            Direction axisDirection = revolveAxisLine.Direction;
            OrientedBox box = SelectionCache.SelectedOrPreselectedOrientedBox;

            // Picks a point off the axis to orient the circle. An empty box uses a unit step along
            // an arbitrary perpendicular. A box centre lying on the axis would give no usable
            // direction, so the box X, then Y, direction with the axis component removed is used,
            // whichever is not parallel to the axis.
            Point3D handlePoint;
            if (box.IsEmpty)
            {
                handlePoint = center + 1d * axisDirection.ArbitraryPerpendicular;
            }
            else
            {
                handlePoint = box.Center;
                if (revolveAxisLine.ContainsPoint(handlePoint))
                {
                    if (!box.Frame.DirX.IsParallelTo(axisDirection))
                        handlePoint = center + 1d * box.Frame.DirX.RemoveComponent(axisDirection);
                    else if (!box.Frame.DirY.IsParallelTo(axisDirection))
                        handlePoint = center + 1d * box.Frame.DirY.RemoveComponent(axisDirection);
                    else
                        handlePoint = center + 1d * axisDirection.ArbitraryPerpendicular;
                }
            }

            // dirX is the direction to the handle point with its axis component removed, so the
            // circle lies in a plane perpendicular to the axis. Example: axis along Z, centre at
            // the origin, handle point (1,0,5): dirX is X and dirY = Z × X = Y.
            Direction dirX = (handlePoint - center).Direction.RemoveComponent(axisDirection);
            Direction dirY = Vector.Cross(axisDirection, dirX).Direction;
            ITrimmedCurve circle = TrimmedCurve.Create(new Circle(center, dirX, dirY, radius));
            // The axis is drawn unless the first secondary item is a datum line or a face with
            // axis geometry.
            bool showAxis = GetShowAxis(SelectionCache.SecondarySelectionOrPreselection);

            // Exactly one handle is added, which is why SelectedHandle returns Handles[0].
            Handles.Add(new PullRotateHandle(Window, handleFace, circle, center, snapPlane, axisCurve.GetBoundingBox(Matrix.Identity), showAxis));
        }

        /// <summary>
        /// Only the first member of the secondary selection is inspected; an empty selection shows
        /// the axis.
        /// </summary>
        private static bool GetShowAxis(IEnumerable<IEvaluation> secondarySelection)
        {
            IEvaluation first;
            if (CollectionHelper.TryGetFirstMember(secondarySelection, out first))
            {
                var datumLine = first as IDatumLine;
                var face = first as INominalFace;
                if (datumLine != null)
                    return false;

                if (face != null && face.ModelerFace.GetGeometry<IHasAxisGeometry>() != null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Null when setup stopped before adding a handle.
        /// </summary>
        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                    return null;
                return Handles[0];
            }
        }

        /// <summary>
        /// The checks run in order: the Alt next-selection hint, then nothing selected (slot hint
        /// when axes are selected), then faces only, edges only, and both. Example: three faces and
        /// no edges without Alt formats the plural revolve-faces text with 3.
        /// </summary>
        public override string Text
        {
            get
            {
                // Text shown for the current selection state.
                int faceCount = SelectionCache.SelectedOrPreselectedFaces.Count;
                int edgeCount = SelectionCache.SelectedOrPreselectedEdges.Count;

                if (((IHostWindow)Window).NextSelectionAlt)
                {
                    if (edgeCount == 0 || faceCount == 0)
                        return HintResources.PullRotatePickAxis;
                }

                if (edgeCount == 0 && faceCount == 0)
                {
                    if (SelectionCache.SelectedAxes.Count > 0)
                        return HintResources.PullCreateSlot;
                    return HintResources.PullRotatePickTarget;
                }

                if (edgeCount == 0)
                    return string.Format(faceCount == 1 ? Resources.PullActionRevolveFace : Resources.PullActionRevolveFaces, faceCount);

                if (faceCount == 0)
                    return string.Format(edgeCount == 1 ? HintResources.PullRotateEdge : HintResources.PullRotateEdges, edgeCount);

                return HintResources.PullRotate;
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            base.StartPull(handle);
            var rotateHandle = handle as PullRotateHandle;
            // Copy mode needs Ctrl at drag start and a handle that is not driven; a handle that is
            // not a rotate handle also allows it. The value then holds for every Pull of this
            // drag.
            copy = ModifierKeyHelper.IsPressed(Keys.Control) && (rotateHandle == null || !rotateHandle.IsDriven);
        }

        /// <summary>
        /// The offset is used as the rotation angle in radians. Branches run in priority order:
        /// faces (rotational rib, potential volume, or grouped revolve and rotate), then edges and
        /// sketch curves, block faces, datum axes, and finally selected points. The first branch
        /// that applies returns.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            if (revolveAxisLine == null)
                return null;

            // No command is made when any selected body is of mesh type and its form has a
            // non-null body.
            foreach (INominalBody body in SelectionCache.SelectedBodies)
            {
                if (((IBodyForm)body.Form).Body != null && body.Type == DesignBodyType.Mesh)
                    return null;
            }

            double angle = offset;
            // Symmetric behaviour needs both the tool state and the option; it is used by the
            // edge, sketch and point branches.
            bool symmetric = Tool.IsSymmetric && Tool.Options.EnablePullSymetric;
            var rotateHandle = handle as PullRotateHandle;
            if (rotateHandle == null)
                return null;

            // Point-only sketch curves are left out, so only curves with extent are revolved.
            ICollection<Sketch.ISketchCurve> sketchCurves = new List<Sketch.ISketchCurve>(SelectionCache.SelectedSketchCurves.Count);
            foreach (Sketch.ISketchCurve curve in SelectionCache.SelectedSketchCurves)
            {
                if (curve.GetGeometry<IPointCurve>() == null)
                    sketchCurves.Add(curve);
            }

            // With the rotational-rib option on, faces that are not a potential volume become a
            // rib instead of a revolve.
            if (SelectionCache.SelectedOrPreselectedFaces.Count != 0 && Tool.Options.RotationalRib && !isPotentialVolume)
            {
                return new RotationalRibCommand(((IHasRootContext)Tool.Window).RootContext, SelectionCache.SelectedOrPreselectedFaces, revolveAxisLine, rotateHandle.RotateDirection, angle, true, Tool.Options.ExtrudeType, pullResults);
            }

            if (SelectionCache.SelectedOrPreselectedFaces.Count != 0)
            {
                // The extrude mode is set from the rotation direction, flipped for a negative
                // angle.
                Direction direction = Accuracy.AngleIsNegative(angle) ? -rotateHandle.RotateDirection : rotateHandle.RotateDirection;
                PullTool.SetExtrudeMode(Tool, direction);

                // A potential volume is rotated rigidly; the reused command is returned rather
                // than the value MakeRevTransCommand gives back.
                if (isPotentialVolume)
                {
                    MakeRevTransCommand(Tool.Window, selectedFacesExtended, Matrix.CreateRotationAboutAxis(revolveAxisLine, angle), SelectionCache.Passengers, ref pullResults);
                    return innerTransCommand;
                }

                // On the first drag only, mesh-body faces of group 3 move to revolveFaces4; the
                // empty-group guard and the cleared flag stop them being moved again on later
                // calls.
                if (firstDrag && revolveFaces4.Count == 0 && revolveFaces3.Count > 0)
                {
                    foreach (INominalFace face in revolveFaces3)
                    {
                        if (!NominalBody.IsNullOrDeleted(face.Parent) && face.Parent.Type == DesignBodyType.Mesh)
                            revolveFaces4.Add(face);
                    }
                    foreach (INominalFace face in revolveFaces4)
                        revolveFaces3.Remove(face);
                }
                firstDrag = false;

                // Working copies keep the setup groups unchanged across repeated Pull calls. The
                // flag lists run parallel to the face lists and start all false.
                ICollection<INominalFace> revolveFaces = new List<INominalFace>(revolveFaces1);
                ICollection<INominalFace> rotateFaces = new List<INominalFace>(revolveFaces2);
                ICollection<INominalFace> transformFaces = new List<INominalFace>(revolveFaces3);
                ICollection<INominalFace> meshFaces = new List<INominalFace>(revolveFaces4);
                IList<bool> revolveFlags = new List<bool>(revolveFaces.Count);
                IList<bool> rotateFlags = new List<bool>(rotateFaces.Count);

                for (int index = 0; index < revolveFaces.Count; index++)
                    revolveFlags.Add(false);
                for (int index = 0; index < rotateFaces.Count; index++)
                    rotateFlags.Add(false);

                ICollection<INominalFace> movedFaces = new Set<INominalFace>();
                // Group 3 faces join the revolve list with a true flag, while the faces from group
                // 1 keep false.
                if (transformFaces.Count > 0)
                {
                    foreach (INominalFace face in transformFaces)
                    {
                        revolveFaces.Add(face);
                        revolveFlags.Add(true);
                        movedFaces.Add(face);
                    }
                    foreach (INominalFace face in movedFaces)
                        transformFaces.Remove(face);
                }

                IList<ICommand> commands = new List<ICommand>();
                // Revolve-only case: faces revolve about the axis together with selected edges and
                // passengers, using the copy flag and the setup selection points.
                if (revolveFaces.Count > 0 && rotateFaces.Count == 0)
                {
                    commands.Add(new RevolveFacesCommand(
                        ((IHasRootContext)Tool.Window).RootContext,
                        revolveFaces,
                        revolveFlags,
                        new List<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges),
                        SelectionCache.Passengers,
                        revolveAxisLine,
                        angle,
                        Tool.Options.ExtrudeType,
                        Tool.DefaultGeometryCommandOptions,
                        Tool.IsSymmetric,
                        copy,
                        pullResults,
                        new List<SelectionPoint>(revolvePoints1),
                        revolveSelection == null ? null : new List<SelectionPoint>(revolveSelection)));
                }

                // When faces both revolve and rotate, a RotateFacesCommand handles both; with
                // script recording enabled it first buffers a scripter built from the whole
                // selection, the direction and the angle.
                if (revolveFaces.Count > 0 && rotateFaces.Count > 0)
                {
                    var scriptSelection = new List<IEvaluation>(revolveFaces);
                    scriptSelection.AddRange(rotateFaces);
                    scriptSelection.AddRange(SelectionCache.SelectedOrPreselectedEdges);
                    scriptSelection.AddRange(SelectionCache.Passengers);
                    var scriptSecondarySelection = new List<IEvaluation>(SelectionCache.SecondarySelectionOrPreselection);
                    if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                    {
                        Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter = new RevolveFacesCommandScripter(scriptSelection, scriptSecondarySelection, direction, angle, Tool.Options.ExtrudeType, Tool.DefaultGeometryCommandOptions);
                    }

                    commands.Add(new RotateFacesCommand(
                        ((IHasRootContext)Tool.Window).RootContext,
                        revolveFaces,
                        rotateFaces,
                        revolveFlags,
                        rotateFlags,
                        new List<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges),
                        revolveAxisLine,
                        direction,
                        angle,
                        Tool.Options.ExtrudeType,
                        Tool.DefaultGeometryCommandOptions,
                        pullResults));
                }

                // Faces are rotated rigidly, limited to those still alive.
                if (transformFaces.Count > 0)
                    commands.Add(MakeTransformCommand(Tool.Window, NominalHelper.GetAliveObjects(transformFaces), revolveAxisLine, angle, SelectionCache.Passengers, ref pullResults));

                // Mesh faces from the first-drag split are rotated rigidly instead of revolved.
                if (meshFaces.Count > 0)
                    commands.Add(MakeTransformCommand(Tool.Window, NominalHelper.GetAliveObjects(meshFaces), revolveAxisLine, angle, SelectionCache.Passengers, ref pullResults));

                // Sketch curves and isolatedSelectedEdges are revolved in the same step as the
                // faces.
                if (sketchCurves.Count > 0 || isolatedSelectedEdges.Count > 0)
                    commands.Add(new RevolveEdgesAndSketchCommand(((IHasRootContext)Tool.Window).RootContext, isolatedSelectedEdges, sketchCurves, revolveAxisLine, angle, symmetric, pullResults, Tool.Options.ExtrudeType));

                // The commands built above are combined into one command with no name.
                return CommandArrayCommand.MakeCommandFromCommands(commands, null);
            }

            // Without faces, edges or non-point sketch curves are revolved on their own.
            if (SelectionCache.SelectedOrPreselectedEdges.Count > 0 || sketchCurves.Count > 0)
            {
                return new RevolveEdgesAndSketchCommand(((IHasRootContext)Tool.Window).RootContext, SelectionCache.SelectedOrPreselectedEdges, sketchCurves, revolveAxisLine, angle, symmetric, pullResults, Tool.Options.ExtrudeType);
            }

            // Block faces are revolved by the angle about the axis, using the
            // snap-associated-vertices option.
            if (SelectionCache.SelectedOrPreselectedBlockFaces.Count > 0)
            {
                return new RevolveBlockFacesCommand(Tool.Window, SelectionCache.SelectedOrPreselectedBlockFaces, angle, revolveAxisLine, Tool.Options.SnapAssociatedVertices, null);
            }

            // Without Ctrl, selected datum axes pull a slot, with a separate command for an
            // unfolded sheet-metal part; with Ctrl, every face of those axes is rotated rigidly
            // instead.
            if (SelectionCache.SelectedAxes.Count > 0)
            {
                if (!ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    if (SelectionCache.IsUnfoldedSheetMetalPart)
                        return new UnfoldedSheetMetalPullSlotCommand(SelectionCache.SelectedAxes, revolveAxisLine, angle, (Vector?)null, Tool.IsSymmetric, Tool.Options.ExtrudeType, Window);
                    return new PullSlotCommand(SelectionCache.SelectedAxes, revolveAxisLine, angle, (Vector?)null, Tool.IsSymmetric, Tool.Options.ExtrudeType, Window);
                }

                var axisFaces = new List<INominalFace>();
                foreach (IDatumAxis axis in SelectionCache.SelectedAxes)
                    axisFaces.AddRange(axis.AllFaces);

                return MakeTransformCommand(Tool.Window, NominalHelper.GetAliveObjects(axisFaces), revolveAxisLine, angle, SelectionCache.Passengers, ref pullResults);
            }

            // The point sweep gets twice the offset when symmetric. Example: offset 0.5 with
            // symmetric on passes 1.0.
            int factor = symmetric ? 2 : 1;
            SweepPointCommand sweepCommand = SweepPointCommand.TryCreate(Tool.Window, Tool.SelectionCache.SelectedPoints, revolveAxisLine, offset * factor, false, false);
            if (sweepCommand != null)
                return sweepCommand;
            return null;
        }

        /// <summary>
        /// Tries four up-to builders in turn and combines those that return a command, named after
        /// the first one. With no handle or axis it returns true with a null command; it returns
        /// false when no builder produced anything.
        /// </summary>
        public override bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
        {
            command = null;
            if (Handles.Count == 0 || revolveAxisLine == null)
                return true;

            ICollection<ICommand> commands = new List<ICommand>();
            ICommand upToCommand = RotateAxesUpTo(handle, pullResults);
            if (upToCommand != null)
                commands.Add(upToCommand);

            upToCommand = RotateUpToBody(handle, pullResults);
            if (upToCommand != null)
                commands.Add(upToCommand);

            upToCommand = RotateEdgesUpTo(handle, pullResults);
            if (upToCommand != null)
                commands.Add(upToCommand);

            upToCommand = RotateBlockFacesUpTo(handle, pullResults);
            if (upToCommand != null)
                commands.Add(upToCommand);

            if (commands.Count > 0)
            {
                command = CommandArrayCommand.MakeCommandFromCommands(commands, CollectionHelper.GetFirstMember(commands).Name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rotates selected datum axes to the nearest preselected target. Candidate points come
        /// from the target, then angles are measured about the revolve axis and the smallest one
        /// wins.
        /// </summary>
        private ICommand RotateAxesUpTo(IInteractionHandler handle, PullResults pullResults)
        {
            if (SelectionCache.SelectedAxes.Count == 0)
                return null;

            IDatumAxis axis = CollectionHelper.GetFirstMember(SelectionCache.SelectedAxes);
            ITrimmedCurve slotCurve;
            int slotIndex;
            // Nothing is built when the first axis has a slot relationship and there is a
            // secondary selection.
            if (SlotRelationship.FindSlotRelationship(axis, out slotCurve, out slotIndex) != null && SelectionCache.SecondarySelection.Count != 0)
                return null;

            // The preselection point is the target; a deleted or empty one ends the search.
            SelectionPoint preselectionPoint = ((IHasSelection)CurrentContext).PreselectionPoint;
            if (preselectionPoint.IsDeleted || preselectionPoint.IsEmpty)
                return null;

            var targetPoints = new List<Point3D>();
            Point3D? targetPoint = PlaneFactory.GetPointFromObject(preselectionPoint.Target);
            ILine targetLine = LineFactory.GetLineFromObject(preselectionPoint.Target);
            IPlane targetPlane = PlaneFactory.GetPlaneFromObject(preselectionPoint.Target);

            // A point target is used directly. A line counts only if the revolve axis origin lies
            // on it, and a plane only if that origin lies in it; each then contributes its own
            // origin.
            if (targetPoint.HasValue)
            {
                targetPoints.Add(targetPoint.Value);
            }
            else if (targetLine != null)
            {
                if (Accuracy.LengthSquaredIsZero(revolveAxisLine.Origin.GetDistanceSquaredToLine(targetLine)))
                    targetPoints.Add(targetLine.Origin);
            }
            else if (targetPlane != null)
            {
                if (Accuracy.LengthSquaredIsZero((targetPlane.ProjectPoint(revolveAxisLine.Origin).Point - revolveAxisLine.Origin).MagnitudeSquared))
                    targetPoints.Add(targetPlane.Origin);
            }

            // Straight edges add their start, mid and end points; a face adds those three points
            // for each of its edges.
            var targetEdge = preselectionPoint.Target as INominalEdge;
            if (targetEdge != null && targetEdge.GetGeometry<ILine>() != null)
            {
                Point3D[] edgePoints = { targetEdge.ModelerEdge.StartPoint, targetEdge.ModelerEdge.MidPoint, targetEdge.ModelerEdge.EndPoint };
                targetPoints.AddRange(edgePoints);
            }

            var targetFace = preselectionPoint.Target as INominalFace;
            if (targetFace != null)
            {
                foreach (Modeler.IEdge edge in targetFace.ModelerFace.Edges)
                {
                    Point3D[] edgePoints = { edge.StartPoint, edge.MidPoint, edge.EndPoint };
                    targetPoints.AddRange(edgePoints);
                }
            }

            // Points are projected onto the plane through the axis origin perpendicular to the
            // axis. The clockwise angle from the datum axis is converted to counter-clockwise with
            // 2π − a, so a clockwise 3π/2 becomes π/2. The smallest magnitude is kept, and a zero
            // minAngle means no candidate was found yet.
            double minAngle = 0d;
            IPlane axisPlane = new Plane(revolveAxisLine.Origin, revolveAxisLine.Direction);
            Vector axisVector = axisPlane.ProjectPoint(axis.Line.Origin).Point - axisPlane.Origin;
            foreach (Point3D point in targetPoints)
            {
                Vector pointVector = axisPlane.ProjectPoint(point).Point - axisPlane.Origin;
                double pointAngle;
                if (Vector.TryGetAngleClockwiseViewedInDir(axisVector, pointVector, axisPlane.Direction, out pointAngle))
                {
                    pointAngle = 2 * Math.PI - pointAngle;
                    if (Accuracy.LengthIsZero(minAngle) || Math.Abs(pointAngle) < Math.Abs(minAngle))
                        minAngle = pointAngle;
                }
            }

            // No candidate, or a target already aligned, yields no command.
            if (Accuracy.AngleIsZero(minAngle))
                return null;

            // The angle is negated before it is handed to the slot commands.
            if (SelectionCache.IsUnfoldedSheetMetalPart)
                return new UnfoldedSheetMetalPullSlotCommand(SelectionCache.SelectedAxes, revolveAxisLine, -minAngle, (Vector?)null, Tool.IsSymmetric, Tool.Options.ExtrudeType, Window);
            return new PullSlotCommand(SelectionCache.SelectedAxes, revolveAxisLine, -minAngle, (Vector?)null, Tool.IsSymmetric, Tool.Options.ExtrudeType, Window);
        }

        /// <summary>
        /// Revolves the selected faces up to a preselected point, edge or sketch curve.
        /// Perpendicular and parallel edges get a computed angle; anything else falls through to
        /// RotateUpToBodyCommand. This path needs both faces and a preselection.
        /// </summary>
        private ICommand RotateUpToBody(IInteractionHandler handle, PullResults pullResults)
        {
            var rotateHandle = handle as PullRotateHandle;
            if (rotateHandle == null)
                return null;

            var faces = new List<INominalFace>();
            faces.AddRange(SelectionCache.SelectedOrPreselectedFaces);
            if (faces.Count > 0 && ((IHasSelection)CurrentContext).Preselection != null)
            {
                var preselectedEdge = ((IHasSelection)CurrentContext).Preselection as INominalEdge;
                var preselectedCurve = ((IHasSelection)CurrentContext).Preselection as Sketch.ISketchCurve;
                var preselectedPoint = ((IHasSelection)CurrentContext).Preselection as ISegmentPoint;
                ITrimmedCurve axisCurve = ToolHelper.GetRevolveAxis(CurrentContext, SelectionCache.SecondarySelection);
                ILine axis = axisCurve == null ? null : axisCurve.GetCurve<ILine>();
                // The handle's axis overrides the axis found from the secondary selection;
                // axisCurve is still used as a fallback further down.
                axis = rotateHandle.Axis;
                bool isParallel = false;
                bool isPerpendicular = false;
                Point3D? basePoint = null;
                Matrix transform = Matrix.Identity;

                // When the first selected item is a face occurrence, its transform from master is
                // kept so that its inverse can bring preselected geometry into master space.
                if (((IHasSelection)CurrentContext).Selection.Count > 0)
                {
                    var faceOcc = CollectionHelper.GetFirstMember(((IHasSelection)CurrentContext).Selection) as NominalFaceOcc;
                    if (faceOcc != null)
                        transform = faceOcc.TransformFromMaster;
                }

                // A preselected point is treated like a parallel edge, using its master point as
                // the base point.
                if (preselectedPoint != null)
                {
                    basePoint = Occurrence.GetMaster(preselectedPoint).Point;
                    isParallel = true;
                }

                // The direction of the preselected edge or curve, mapped by the inverse transform,
                // decides whether it is perpendicular or parallel to the axis.
                if (preselectedEdge != null || preselectedCurve != null)
                {
                    Vector edgeVector = Vector.Zero;
                    if (preselectedCurve != null)
                        edgeVector = preselectedCurve.EndPoint - preselectedCurve.StartPoint;
                    else if (preselectedEdge != null)
                        edgeVector = preselectedEdge.ModelerEdge.EndPoint - preselectedEdge.ModelerEdge.StartPoint;

                    edgeVector = transform.Inverse * edgeVector;
                    if (axis.Direction.IsPerpendicularTo(edgeVector.Direction))
                        isPerpendicular = true;
                    else if (axis.Direction.IsParallelTo(edgeVector.Direction))
                        isParallel = true;
                }

                // Perpendicular case: edgeVector is replaced by (n × e) × e, which lies in the
                // plane of the face normal n and the edge and is perpendicular to the edge. The
                // axis must be perpendicular to n and to that vector unless n is parallel to the
                // edge. In that degenerate case the cross product is zero and the angle is fixed
                // at π/2.
                if (isPerpendicular)
                {
                    Vector faceNormal = Modeler.FaceGeometry.Normal(CollectionHelper.GetFirstMember(faces).ModelerFace).UnitVector;
                    Vector edgeVector = Vector.Zero;
                    if (preselectedCurve != null)
                        edgeVector = preselectedCurve.EndPoint - preselectedCurve.StartPoint;
                    else if (preselectedEdge != null)
                        edgeVector = preselectedEdge.ModelerEdge.EndPoint - preselectedEdge.ModelerEdge.StartPoint;

                    Vector crossVector = Vector.Cross(faceNormal, edgeVector);
                    bool isDegenerate = false;
                    if (crossVector == Vector.Zero)
                        isDegenerate = true;

                    edgeVector = Vector.Cross(crossVector, edgeVector);
                    if (!axis.Direction.IsPerpendicularTo(faceNormal.Direction) || !axis.Direction.IsPerpendicularTo(edgeVector.Direction))
                    {
                        if (!isDegenerate)
                            return null;
                    }

                    double angleBetween;
                    if (isDegenerate)
                        angleBetween = Math.PI / 2;
                    else
                        Vector.TryGetAngleBetween(faceNormal, edgeVector, out angleBetween);

                    // The angle between n and the new vector is negated, and the sign of (n ×
                    // v)·axis picks the branch. Example: n = Z, edge along X gives v = −Z and an
                    // angle of π; n × v is zero, so the angle becomes −π.
                    angleBetween = -angleBetween;
                    double angle;
                    if (Vector.Dot(Vector.Cross(faceNormal, edgeVector), axis.Direction) > 0d)
                        angle = -Math.PI - angleBetween;
                    else
                        angle = angleBetween;

                    if (faces.Count > 0)
                    {
                        ICollection<INominalFace> patternFaces = PullHelper.AddPatternFaces(faces);
                        return new RevolveFacesCommand(((IHasRootContext)Window).RootContext, patternFaces, new List<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges), SelectionCache.Passengers, axis, angle, Tool.Options.ExtrudeType, Tool.DefaultGeometryCommandOptions, Tool.IsSymmetric, ModifierKeyHelper.IsPressed(Keys.Control), pullResults);
                    }
                }
                else
                {
                    // Parallel case: the face is revolved until the base point reaches it. radius
                    // is the base point's distance to the axis, and the two distances to the face,
                    // each divided by radius, feed acos, so a ratio above 1 returns null.
                    if (isParallel)
                    {
                        INominalFace face = CollectionHelper.GetFirstMember(faces);
                        face = Occurrence.GetMaster(face);

                        if (preselectedEdge != null)
                        {
                            basePoint = preselectedEdge.ModelerEdge.StartPoint;
                            basePoint = transform.Inverse * basePoint.Value;
                        }
                        else if (preselectedCurve != null)
                        {
                            basePoint = preselectedCurve.StartPoint;
                            basePoint = transform.Inverse * basePoint.Value;
                        }

                        // Base point and axis origin are projected onto the first face's surface
                        // in master space.
                        Point3D axisProjection = axis.ProjectPoint(basePoint.Value).Point;
                        Point3D facePoint = face.ModelerFace.ProjectPointToSurface(basePoint.Value).Point;
                        Point3D axisOrigin = axis.Origin;
                        Point3D originOnFace = face.ModelerFace.ProjectPointToSurface(axisOrigin).Point;
                        double originDistance = Point3D.GetDistanceOfTwoPoints(axisOrigin, originOnFace);
                        double pointDistance = Point3D.GetDistanceOfTwoPoints(basePoint.Value, facePoint);
                        double radius = Point3D.GetDistanceOfTwoPoints(basePoint.Value, axisProjection);
                        if (Math.Abs(originDistance / radius) > 1d || Math.Abs((pointDistance - originDistance) / radius) > 1d)
                            return null;

                        Vector? pointOffset = basePoint - facePoint;
                        Vector? originOffset = axisOrigin - originOnFace;
                        // Example: radius 2, originDistance 1 and an offset difference of length 1
                        // give two acos(0.5) = π/3 terms, so angle = π − π/3 − π/3 = π/3.
                        double originAngle = Math.Acos(originDistance / radius);
                        Vector offsetDifference = pointOffset.Value - originOffset.Value;
                        double offsetAngle = Math.Acos(offsetDifference.Magnitude / radius);
                        double angle = Math.PI - offsetAngle - originAngle;

                        // The sign of (toFace × toPoint)·axis picks which way the axis points; if
                        // the face point sits on the axis, the face midpoint is used for toFace
                        // instead.
                        Vector toFace = facePoint - axisProjection;
                        Vector toPoint = basePoint.Value - axisProjection;
                        double side = Vector.Dot(Vector.Cross(toFace, toPoint), axis.Direction.UnitVector);
                        Point3D faceMid = Modeler.FaceGeometry.MidPoint(face.ModelerFace);
                        if (Accuracy.LengthIsZero(toFace.Magnitude))
                        {
                            toFace = faceMid - axisProjection;
                            side = Vector.Dot(Vector.Cross(toFace, toPoint), axis.Direction.UnitVector);
                        }

                        // A mesh face with no extrude type switches the tool option to Cut.
                        if (face.Parent.Type == DesignBodyType.Mesh && Tool.Options.ExtrudeType == ExtrudeType.None)
                            Tool.Options.ExtrudeType = ExtrudeType.Cut;

                        if (side < 0d)
                            axis = axis.Reverse;

                        // Builds a line on the face from the projected axis origin along the
                        // projected axis. If the face midpoint and the face point lie on opposite
                        // sides of that line, the angle becomes its supplement and the axis is
                        // reversed.
                        Point3D lineStart = originOnFace;
                        Point3D lineEnd = face.ModelerFace.ProjectPointToSurface(axis.Origin + axis.Direction.UnitVector).Point;
                        var faceLine = new Line(lineStart, (lineEnd - lineStart).Direction);
                        Point3D midOnLine = faceLine.ProjectPoint(faceMid).Point;
                        Point3D pointOnLine = faceLine.ProjectPoint(facePoint).Point;
                        Vector midOffset = faceMid - midOnLine;
                        Vector pointOffsetFromLine = facePoint - pointOnLine;
                        if (Accuracy.LengthIsNegative(Vector.Dot(midOffset, pointOffsetFromLine)))
                        {
                            angle = Math.PI - angle;
                            axis = axis.Reverse;
                        }

                        ICollection<INominalFace> patternFaces = PullHelper.AddPatternFaces(faces);
                        return new RevolveFacesCommand(((IHasRootContext)Window).RootContext, patternFaces, new List<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges), SelectionCache.Passengers, axis, angle, Tool.Options.ExtrudeType, Tool.DefaultGeometryCommandOptions, Tool.IsSymmetric, ModifierKeyHelper.IsPressed(Keys.Control), pullResults);
                    }

                    // Other cases rotate the faces up to the body under the preselection point.
                    // The axis is the first line-like item in the secondary selection, falling
                    // back to the revolve axis curve.
                    Direction rotateDirection = rotateHandle.RotateDirection;
                    ICollection<INominalFace> bodyFaces = PullHelper.AddPatternFaces(faces);
                    ICollection<IEvaluation> secondarySelection = ((IHasSelection)CurrentContext).SecondarySelection;
                    ILine rotateAxis = null;
                    // The loop stops at the first edge, sketch curve, datum line or trimmed curve,
                    // even when that item gives no line; a face stops it only when it has axis
                    // geometry.
                    foreach (IEvaluation item in secondarySelection)
                    {
                        var edge = item as INominalEdge;
                        if (edge != null)
                        {
                            rotateAxis = edge.TrimmedCurve.GetCurve<ILine>();
                            break;
                        }

                        var sketchCurve = item as Sketch.ISketchCurve;
                        if (sketchCurve != null)
                        {
                            rotateAxis = sketchCurve.TrimmedCurve.GetCurve<ILine>();
                            break;
                        }

                        var datumLine = item as IDatumLine;
                        if (datumLine != null)
                        {
                            rotateAxis = datumLine.Line;
                            break;
                        }

                        var trimmedCurve = item as ITrimmedCurve;
                        if (trimmedCurve != null)
                        {
                            rotateAxis = trimmedCurve.GetCurve<ILine>();
                            break;
                        }

                        var face = item as INominalFace;
                        if (face != null)
                        {
                            IHasAxis axisGeometry = face.ModelerFace.GetGeometry<IHasAxisGeometry>();
                            if (axisGeometry != null)
                            {
                                rotateAxis = axisGeometry.Axis;
                                break;
                            }
                        }
                    }

                    if (rotateAxis == null)
                        rotateAxis = axisCurve == null ? null : axisCurve.GetCurve<ILine>();

                    return new RotateUpToBodyCommand(
                        ((IHasRootContext)Window).RootContext,
                        bodyFaces,
                        CollectionHelper.Create(new SelectionPoint[] { ((IHasSelection)CurrentContext).PreselectionPoint }),
                        rotateAxis,
                        Tool.Options.ExtrudeType,
                        Tool.DefaultGeometryCommandOptions,
                        new List<INominalEdge>(SelectionCache.SelectedOrPreselectedEdges),
                        SelectionCache.Passengers,
                        rotateDirection,
                        pullResults);
                }
            }
            // Reached when there are no faces, no preselection, or a perpendicular target with no
            // faces.
            return null;
        }

        /// <summary>
        /// Rotates selected edges and sketch curves up to the preselection point; it needs a
        /// preselection and at least one edge or curve.
        /// </summary>
        private ICommand RotateEdgesUpTo(IInteractionHandler handle, PullResults pullResults)
        {
            var edges = new List<INominalEdge>();
            edges.AddRange(SelectionCache.SelectedOrPreselectedEdges);
            var sketchCurves = new List<Sketch.ISketchCurve>();
            sketchCurves.AddRange(SelectionCache.SelectedSketchCurves);

            if (((IHasSelection)CurrentContext).Preselection == null)
                return null;

            ITrimmedCurve axisCurve = ToolHelper.GetRevolveAxis(CurrentContext, SelectionCache.SecondarySelection);
            ILine axis = axisCurve == null ? null : axisCurve.GetCurve<ILine>();
            // A rotate handle's axis replaces the axis found from the secondary selection.
            if (handle is PullRotateHandle)
                axis = ((PullRotateHandle)handle).Axis;

            var preselectedEdge = ((IHasSelection)CurrentContext).Preselection as INominalEdge;
            var preselectedCurve = ((IHasSelection)CurrentContext).Preselection as Sketch.ISketchCurve;
            // The tool's extrude type applies only when the target is an edge or sketch curve;
            // other targets use None.
            ExtrudeType extrudeType = preselectedEdge != null || preselectedCurve != null ? Tool.Options.ExtrudeType : ExtrudeType.None;

            if (edges.Count + sketchCurves.Count > 0)
                return new RotateEdgesUpToCommand(((IHasRootContext)Window).RootContext, edges, sketchCurves, ((IHasSelection)CurrentContext).PreselectionPoint, axis, pullResults, extrudeType);

            return null;
        }

        /// <summary>
        /// Revolves selected block faces up to the preselection target; the angle is passed as 0
        /// and the target is handed to the command.
        /// </summary>
        private ICommand RotateBlockFacesUpTo(IInteractionHandler handle, PullResults pullResults)
        {
            var blockFaces = new List<IBlockFace>();
            blockFaces.AddRange(SelectionCache.SelectedOrPreselectedBlockFaces);
            if (blockFaces.Count == 0)
                return null;

            if (((IHasSelection)CurrentContext).Preselection == null)
                return null;

            ITrimmedCurve axisCurve = ToolHelper.GetRevolveAxis(CurrentContext, SelectionCache.SecondarySelection);
            ILine axis = axisCurve == null ? null : axisCurve.GetCurve<ILine>();
            // As in the edge case, a rotate handle's axis replaces the one from the secondary
            // selection.
            if (handle is PullRotateHandle)
                axis = ((PullRotateHandle)handle).Axis;

            IEvaluation target = ((IHasSelection)CurrentContext).PreselectionPoint.Target;
            if (blockFaces.Count > 0)
                return new RevolveBlockFacesCommand(Window, blockFaces, 0d, axis, Tool.Options.SnapAssociatedVertices, target);

            return null;
        }

        public override bool IsFullPullEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// A full revolution animates the handle from 0 to 2π; it is refused when no rotate handle
        /// exists or the handle is effectively locked.
        /// </summary>
        public override bool TryFullPull()
        {
            var rotateHandle = SelectedHandle as PullRotateHandle;
            if (rotateHandle == null)
                return false;

            if (rotateHandle.IsEffectivelyLocked)
                return false;

            Tool.AnimateFullPull(rotateHandle, 0d, 2 * Math.PI);
            return true;
        }

        public override PullAction Action
        {
            get { return PullAction.Revolve; }
        }

        /// <summary>
        /// Rotates the faces and any passengers as one rigid body. The first call creates
        /// innerTransCommand and later calls update it with the new matrix, so a drag keeps one
        /// command. Faces listed in changedObjects are added to pullResults.
        /// </summary>
        public ICommand MakeRevTransCommand(IInteractionWindow window, ICollection<INominalFace> faces, Matrix transform, ICollection<IEvaluation> passengers, ref PullResults pullResults)
        {
            ICollection<IEvaluation> changedObjects = new Set<IEvaluation>();
            ICollection<IEvaluation> objects = new CollectionConverter<INominalFace, IEvaluation>(faces);
            // The copy state set at pull start makes a copy, and Alt turns off the second option.
            var options = new TransformCommandOptions(copy, !ModifierKeyHelper.IsPressed(Keys.Alt), true, CurrentContext.ModificationOptions);

            // Passengers are added alongside the faces so they turn with them.
            if (passengers.Count > 0)
                objects = CompoundCollection<IEvaluation>.Create(objects, passengers);

            if (innerTransCommand == null)
                innerTransCommand = new TransformCommand(window, ((IHasRootContext)window).RootContext, objects, transform, changedObjects, options);
            else
                innerTransCommand.Update(transform, options, true);

            foreach (INominalFace face in changedObjects)
                pullResults.AddFace(face.Parent, face.ModelerFace);

            return innerTransCommand;
        }

        /// <summary>
        /// Clears the current face groups in place, drops the reused transform command and re-arms
        /// the first-drag split; the point groups and extended lists are refilled by SetupHandles.
        /// </summary>
        private void ResetState()
        {
            revolveFaces1.Clear();
            revolveFaces2.Clear();
            revolveFaces3.Clear();
            revolveFaces4.Clear();
            innerTransCommand = null;
            firstDrag = true;
        }

        /// <summary>
        /// Builds a fresh rigid rotation of the faces about the axis by the angle, with the copy
        /// option off and only passengers that are still alive. It records the angle and axis for
        /// revolve scripting. Faces it reports as changed go into pullResults.
        /// </summary>
        public static ICommand MakeTransformCommand(IInteractionWindow window, ICollection<INominalFace> faces, ILine axis, double angle, ICollection<IEvaluation> passengers, ref PullResults pullResults)
        {
            ICollection<IEvaluation> changedObjects = new Set<IEvaluation>();
            Matrix rotation = Matrix.CreateRotationAboutAxis(axis, angle);
            ICollection<IEvaluation> objects = new CollectionConverter<INominalFace, IEvaluation>(faces);
            var options = new TransformCommandOptions(false, false, true, ((IInteractionContext)((IHasRootContext)window).RootContext).ModificationOptions);

            if (passengers.Count > 0)
                objects = CompoundCollection<IEvaluation>.Create(objects, NominalHelper.GetAliveObjects(passengers));

            var command = new TransformCommand(window, ((IHasRootContext)window).RootContext, objects, rotation, changedObjects, options);
            command.UpdateParamsForRevolveRecord(angle, axis);

            foreach (INominalFace face in changedObjects)
                pullResults.AddFace(face.Parent, face.ModelerFace);

            return command;
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }
    }
}
