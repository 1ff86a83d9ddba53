/*
 * Sets up one helix handle around a revolve axis and turns each drag of it into commands that
 * sweep the selected faces, edges, sketch curves or points along a helix. SetupHandles finds the
 * axis from the selection, can add mirror-related faces, splits the faces into three groups by
 * that axis and adds the handle. Pull then reads pitch, taper, height and direction from that
 * handle and builds revolve-helix commands from the groups. The group fields and the firstDrag
 * flag persist between calls, so the first drag can move some faces into a fourth group that later
 * drags and Text still see.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Text and Pull read the face groups and axis line that SetupHandles fills, so SetupHandles
    /// has to run before them.
    /// </summary>
    class HelixPuller : BasePuller
    {
        /// <summary>
        /// First of the three groups SeparateByAxis returns; its first member is the face the
        /// handle prefers.
        /// </summary>
        ICollection<INominalFace> revolveFaces1;
        ICollection<INominalFace> revolveFaces2;
        /// <summary>
        /// Third group; on the first drag its faces on solid bodies move to revolveFaces4, and each
        /// Pull merges whatever remains into the first group's list.
        /// </summary>
        ICollection<INominalFace> revolveFaces3;
        /// <summary>
        /// Created empty here so Text can count it before any drag; it is never cleared, so faces
        /// move into it only once per puller.
        /// </summary>
        ICollection<INominalFace> revolveFaces4;
        /// <summary>
        /// Stays null when there is no usable axis, and Pull then returns null.
        /// </summary>
        ILine revolveAxisLine;

        public HelixPuller(PullTool tool)
            : base(tool)
        {
            revolveFaces4 = new List<INominalFace>();
            // Lets the first call to Pull move faces out of revolveFaces3.
            firstDrag = true;
        }

        public override bool IgnorePreselection
        {
            // Preselection is ignored whenever something is already selected.
            get { return Tool.SelectionCache.Selection.Count > 0; }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            // axis
            Point3D revolvePivot;
            // Also returns the pivot point that the handle is built around.
            ITrimmedCurve axis = PullToolHelper.GetRevolveAxis(CurrentContext, SelectionCache, out revolvePivot);
            if (axis == null || Accuracy.LengthIsZero(axis.Length))
                return;

            revolveAxisLine = axis.GetCurve<ILine>();

            // split faces by axis
            if (SelectionCache.SelectedOrPreselectedFaces.Count > 0 && revolveAxisLine != null)
            {
                // A set copy lets mirror faces be added without touching the selection cache, and
                // a face reached twice is held once.
                ICollection<INominalFace> revolveFaces = new Set<INominalFace>(SelectionCache.SelectedOrPreselectedFaces);

                if (CurrentContext.ModificationOptions.MaintainMirrorRelationships)
                {
                    Set<INominalFace> otherMirrorFaces = new Set<INominalFace>();
                    foreach (INominalFace face in SelectionCache.SelectedOrPreselectedFaces)
                    {
                        // A fresh set for each face, so each pass adds only the mirror faces found
                        // for that face.
                        otherMirrorFaces = new Set<INominalFace>();
                        // Mirror faces are looked up on the master face; GetEquivalentOccurrence
                        // maps each one back into the part of the selected face, so added faces
                        // sit in the same occurrence as the selection.
                        bool hasOtherMirrorFace = MirrorRelationshipHelper.FindOtherMirrorFaces(face.GetMaster<INominalFace>(), otherMirrorFaces);
                        IPart part = null;
                        if (hasOtherMirrorFace)
                            part = face.GetParent<IPart>();
                        foreach (INominalFace otherMirrorFace in otherMirrorFaces)
                        {
                            INominalFace occurrenceOfOtherMirrorFace = Occurrence.GetEquivalentOccurrence(part, otherMirrorFace);
                            revolveFaces.Add(occurrenceOfOtherMirrorFace);
                        }
                    }
                }

                Commands.PullHelper.SeparateByAxis(revolveAxisLine, revolveFaces, out revolveFaces1, out revolveFaces2, out revolveFaces3);
            }

            // The handle's face comes from the first group, else the third; faces only in the
            // second group never supply it.
            INominalFace revolveFace = null;
            if (revolveFaces1.Count > 0)
            {
                revolveFace = CollectionHelper.GetFirstMember(revolveFaces1);
            }
            else if (revolveFaces3.Count > 0)
            {
                revolveFace = CollectionHelper.GetFirstMember(revolveFaces3);
            }

            INominalEdge selectedEdge = null;
            ISketchCurve selectedCurve = null;
            // Only the first edge and first sketch curve are read, and only to decide whether the
            // handle gets a face.
            if (SelectionCache.SelectedOrPreselectedEdges.Count > 0)
            {
                selectedEdge = CollectionHelper.GetFirstMember(SelectionCache.SelectedOrPreselectedEdges);
            }
            if (SelectionCache.SelectedSketchCurves.Count > 0)
            {
                selectedCurve = CollectionHelper.GetFirstMember(SelectionCache.SelectedSketchCurves);
            }

            bool showWireAxis = true;
            // The wire axis is hidden when the single secondary selection is a datum line or a
            // face whose geometry has an axis.
            if (SelectionCache.SecondarySelectionOrPreselection.Count == 1)
            {
                IEvaluation secondarySelection = CollectionHelper.GetFirstMember(SelectionCache.SecondarySelectionOrPreselection);
                IDatumLine datumLine = secondarySelection as IDatumLine;
                INominalFace nominalFace = secondarySelection as INominalFace;
                if (datumLine != null)
                {
                    showWireAxis = false;
                }
                else if (nominalFace != null)
                {
                    if (nominalFace.ModelerFace.GetGeometry<IHasAxisGeometry>() != null)
                    {
                        showWireAxis = false;
                    }
                }
            }

            // handle
            IInteractionHandler handle = PullHelixHandle.Create(
                Window, selectedEdge == null && selectedCurve == null ? revolveFace : null, axis, revolvePivot, showWireAxis);
            // The face is passed only when no edge and no sketch curve is selected.
            Handles.Add(handle);
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                // No handle exists before SetupHandles, or when it returned early for a missing or
                // zero-length axis.
                if (Handles.Count == 0)
                    return null;

                return Handles[0];
            }
        }

        public override string Text
        {
            get
            {
                // revolveFaces4 is counted so the total does not change after the first drag moves
                // faces; 2 faces in the first group and 3 in the third read as 5 before and after.
                int count = revolveFaces1.Count + revolveFaces2.Count + revolveFaces3.Count + revolveFaces4.Count;
                return string.Format(count == 1 ? Properties.Resources.PullActionRevolveHelixFace : Properties.Resources.PullActionRevolveHelixFaces, count);
            }
        }

        bool firstDrag;

        /// <summary>
        /// Returns null when there is no axis, a selected body is a solid, or the handle is not a
        /// helix handle; otherwise it returns one command built from all the commands collected
        /// below.
        /// </summary>
        public override Commands.ICommand Pull(IInteractionHandler handle, double offset, Commands.PullResults pullResults)
        {
            if (revolveAxisLine == null)
                return null;

            // optimization for solid part bodies since they can't use a helix sweep
            foreach (INominalBody body in SelectionCache.SelectedBodies)
            {
                if (body.Form.Body != null && body.Type == DesignBodyType.Solid)
                    return null;
            }

            PullHelixHandle h = handle as PullHelixHandle;
            if (h == null)
                return null;

            List<ISketchCurve> sweepCurves = new List<ISketchCurve>(SelectionCache.SelectedSketchCurves.Count);
            foreach (ISketchCurve sketchCurve in SelectionCache.SelectedSketchCurves)
            {
                // Sketch curves that are points are left out of the sweep curves.
                if (sketchCurve.TrimmedCurve.GetCurve<IPointCurve>() == null)
                    sweepCurves.Add(sketchCurve);
            }

            double pitch = h.Pitch;
            double taper = h.TaperAngle;

            IList<Commands.ICommand> commands = new List<Commands.ICommand>();

            // need to split into two passes since the PerformModification will throw out the Helix direction
            if (SelectionCache.SelectedOrPreselectedFaces.Count > 0 && revolveAxisLine != null)
            {
                // This flipped direction only feeds the extrude mode; direction is reset to the
                // handle direction before the sweep commands are built.
                Direction direction = h.Height < 0 ? -h.Direction : h.Direction;

                // The PullHandle1D.Position changes after the drag event.
                // The following is logic from the Height property on the PullHandle1D.
                Direction towardsCenterMass = direction;
                INominalFace selectedFace = this.Tool.SelectionCache.FirstSelectedFace;
                if (NominalHelper.IsAlive(selectedFace))
                {
                    Point3D centerMass = selectedFace.ModelerFace.GetCenterOfMass();
                    Point3D origin = h.Axis.Origin;
                    // The cross of the axis direction with the vector from axis origin to the
                    // face's centre of mass points around the axis: with direction +Z and the
                    // centre one unit along +X, Z × X gives +Y, which left-handed helices flip to
                    // -Y.
                    Vector center2cm = Vector.Cross(direction, centerMass - origin);
                    towardsCenterMass = center2cm.Direction;

                    // check the orientation and flip if necessary
                    towardsCenterMass = this.Tool.Options.HelixRightHanded ? towardsCenterMass : -towardsCenterMass;
                }

                // This is the magic to make the extrude go in the right direction, including when negative
                PullTool.SetExtrudeMode(this.Tool, towardsCenterMass);

                // THIS IS THE MAGIC FOR THE SWEEP !!!
                direction = h.Direction;

                // check to see if top/bottom faces need revolving faces
                if (firstDrag == true &&
                    revolveFaces4.Count == 0 &&
                    revolveFaces3.Count > 0)
                {
                    // for each top/down face
                    foreach (INominalFace originalFace in revolveFaces3)
                    {
                        // Only faces whose parent body is not deleted and is a solid move to
                        // revolveFaces4.
                        if (// face alive
                            NominalBody.IsNullOrDeleted(originalFace.Parent) == false &&
                            // face belongs to a deleteable body
                            originalFace.Parent.Type == DesignBodyType.Solid)
                        {
                            revolveFaces4.Add(originalFace);
                        }
                    }

                    // remove these faces from revolveFaces3
                    foreach (INominalFace revolveFace in revolveFaces4)
                    {
                        revolveFaces3.Remove(revolveFace);
                    }
                }

                firstDrag = false;

                // Copies keep the merges below from changing the fields, so each drag starts again
                // from the stored groups.
                List<INominalFace> par = new List<INominalFace>(revolveFaces1);
                List<INominalFace> perp = new List<INominalFace>(revolveFaces2);
                List<INominalFace> cersp = new List<INominalFace>(revolveFaces3);
                List<bool> parflip = new List<bool>(par.Count);
                List<bool> perpflip = new List<bool>(perp.Count);
                for (int i = 0; i < par.Count; i++)
                {
                    parflip.Add(false);
                }
                for (int i = 0; i < perp.Count; i++)
                {
                    perpflip.Add(false);
                }
                Set<INominalFace> flippedToPar = new Set<INominalFace>();

                // Every remaining third-group face is moved into par, so cersp ends empty.
                if (cersp.Count > 0)
                {
                    foreach (INominalFace face in cersp)
                    {
                        par.Add(face);
                        parflip.Add(true);
                        flippedToPar.Add(face);
                    }
                    foreach (INominalFace face in flippedToPar)
                    {
                        cersp.Remove(face);
                    }
                }

                // A command for par is built only when perp is empty; with both non-empty, only
                // the perp command is added.
                if (par.Count > 0 && perp.Count == 0)
                {
                    commands.Add(new Commands.RevolveHelixFacesCommand(this.Tool.Window.RootContext, par,
                        new List<INominalEdge>(this.SelectionCache.SelectedOrPreselectedEdges),
                        this.SelectionCache.Passengers, revolveAxisLine,
                        direction, offset, pitch, taper,
                        this.Tool.Options.HelixRightHanded,
                        this.Tool.Options.PullSymetric,
                        this.Tool.Options.ExtrudeType,
                        this.Tool.DefaultGeometryCommandOptions,
                        pullResults));
                }
                if (perp.Count > 0)
                {
                    commands.Add(new Commands.RevolveHelixFacesCommand(this.Tool.Window.RootContext, perp,
                        new List<INominalEdge>(this.SelectionCache.SelectedOrPreselectedEdges),
                        this.SelectionCache.Passengers, revolveAxisLine,
                        direction, offset, pitch, taper,
                        this.Tool.Options.HelixRightHanded,
                        this.Tool.Options.PullSymetric,
                        this.Tool.Options.ExtrudeType,
                        this.Tool.DefaultGeometryCommandOptions,
                        pullResults));
                }

                // Isolated edges and non-point sketch curves get their own command beside the face
                // commands.
                if (isolatedSelectedEdges.Count > 0 || sweepCurves.Count > 0)
                {
                    commands.Add(new Commands.RevolveHelixEdgesAndSketchCommand(this.Tool.Window.RootContext,
                        isolatedSelectedEdges, sweepCurves,
                        revolveAxisLine, offset, pitch, taper,
                        this.Tool.Options.HelixRightHanded,
                        this.Tool.Options.PullSymetric,
                        pullResults));
                }
            }
            else if (SelectionCache.SelectedOrPreselectedEdges.Count > 0 || sweepCurves.Count > 0)
            {
                commands.Add(new Commands.RevolveHelixEdgesAndSketchCommand(this.Tool.Window.RootContext,
                    SelectionCache.SelectedOrPreselectedEdges,
                    sweepCurves,
                    revolveAxisLine, offset, pitch, taper,
                    this.Tool.Options.HelixRightHanded,
                    this.Tool.Options.PullSymetric,
                    pullResults));
            }
            // Create a sweep for each selected/preselected point
            else if (SelectionCache.SelectedOrPreselectedPoints.Count > 0)
            {
                // Each point's trajectory is computed first, and a sweep is tried only when it is
                // non-null; TryCreate may still give null, which is skipped.
                foreach (KeyValuePair<IEvaluation, Point3D> preselectedPoint in SelectionCache.SelectedOrPreselectedPoints)
                {
                    ITrimmedCurve to = Commands.RevolveHelixFacesCommand.GetTrajectory(preselectedPoint.Value, revolveAxisLine, offset, pitch, taper,
                        this.Tool.Options.HelixRightHanded, this.Tool.Options.PullSymetric);
                    if (to != null)
                    {
                        Commands.SweepPointCommand sweepPointCommand =
                            Commands.SweepPointCommand.TryCreate(Window, preselectedPoint.Key, revolveAxisLine, offset, pitch, taper,
                                                        Tool.Options.HelixRightHanded, Tool.Options.PullSymetric, false, true, false);
                        if (sweepPointCommand != null)
                            commands.Add(sweepPointCommand);
                    }
                }
            }

            // Wraps all collected commands into one, including when the list is empty.
            return Commands.CommandArrayCommand.MakeCommandFromCommands(commands, null);
        }

        public override bool IsFullPullEnabled
        {
            get
            {
                PullHelixHandle handle = SelectedHandle as PullHelixHandle;
                if (handle == null)
                    return false;
                // A full pull is offered only when the handle height is not zero.
                return Accuracy.LengthIsZero(handle.Height) == false;
            }
        }

        public override bool TryFullPull()
        {
            PullHelixHandle handle = SelectedHandle as PullHelixHandle;
            if (handle == null)
                return false;
            // A locked handle, or one with zero height, refuses the full pull.
            if (handle.IsEffectivelyLocked)
                return false;
            if (Accuracy.LengthIsZero(handle.Height))
                return false;

            // Animates the drag from zero to the handle's current height.
            Tool.AnimateFullPull(handle, 0, handle.Height);

            return true;
        }

        public override PullAction Action
        {
            get { return PullAction.Helix; }
        }
    }
}
