/*
 * Turns selected datum axes that belong to slots into pull handles for moving or rotating those
 * slots. TryCreate accepts the selection only when every selected axis belongs to a slot, checking
 * folded slot relationships on an unfolded sheet-metal part. SetupHandles adds a pair of handles
 * for the first axis whose slot is found, one moving along the axis and one across it.
 * UpdateDraggedHandle records whether a perpendicular handle was in use so the next SetupHandles
 * can swap the pair's roles. StartPull samples the Control key, and Pull turns the chosen handle's
 * track into a slot command or a pull-axes command, picking the unfolded sheet-metal variants
 * where needed.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using System.Windows.Forms;
using OblaLio.Commands.SheetMetal;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SlotAxisPuller : BasePuller
    {
        public SlotAxisPuller(PullTool tool, ICollection<IDatumAxis> axes)
            : base(tool)
        {
            this.axes = new Set<IDatumAxis>(axes);
        }

        public static SlotAxisPuller TryCreate(PullTool tool)
        {
            // Fails on an empty axis selection or as soon as any axis lacks a slot; e.g. two axes
            // where only the first belongs to a slot returns null on the second.
            while (true)
            {
                if (tool.SelectionCache.SelectedAxes.Count == 0)
                {
                    return null;
                }

                bool onSheetMetalPart = tool.SelectionCache.IsUnfoldedSheetMetalPart;

                foreach (IDatumAxis axis in tool.SelectionCache.SelectedAxes)
                {
                    if (onSheetMetalPart)
                    {
                        if (SlotRelationship.FindFoldedSheetMetalSlotRelationship(axis) !=
                            null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (SlotRelationship.FindSlotRelationship(axis) != null)
                        {
                            continue;
                        }
                    }

                    return null;
                }

                return new SlotAxisPuller(tool, tool.SelectionCache.SelectedAxes);
            }
        }

        public static bool TryOffsetPuller(PullTool tool)
        {
            // Succeeds only when every selected face belongs to a slot and is not that slot's
            // start or end face; a face whose end faces cannot be read still counts as acceptable.
            while (true)
            {
                if (tool.SelectionCache.SelectedFaces.Count == 0)
                {
                    return false;
                }

                foreach (INominalFace face in tool.SelectionCache.SelectedFaces)
                {
                    ISlotRelationship slotRelationship = SlotRelationship.FindSlotRelationship(face);

                    if (slotRelationship == null)
                    {
                        return false;
                    }

                    INominalFace startFace;
                    INominalFace endFace;
                    if (slotRelationship.GetEndFaces(out startFace, out endFace))
                    {
                        if (startFace == face || endFace == face)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }
        public void UpdateDraggedHandle(ICollection<TransformHandle> handles)
        {
            // Sets the flag when a perpendicular handle has a nonzero drag value or is selected;
            // the given handles are checked first and this puller's own handles only if none of
            // them matched.
            while (true)
            {
                draggedPerpendicular = false;
                foreach (TransformHandle handle in handles)
                {
                    PullSlotAxisHandle sali = handle as PullSlotAxisHandle;

                    if (sali != null)
                    {
                        if (sali.Perpendicular)
                        {
                            if (!Geometry.Accuracy.LengthIsZero(sali.DragValue) || sali.IsSelected)
                            {
                                draggedPerpendicular = true;
                                return;
                            }
                        }
                    }
                }
                foreach (IInteractionHandler handler in Handles)
                {
                    PullSlotAxisHandle sali = handler as PullSlotAxisHandle;

                    if (sali != null)
                    {
                        if (sali.Perpendicular)
                        {
                            if (!Geometry.Accuracy.LengthIsZero(sali.DragValue) || sali.IsSelected)
                            {
                                draggedPerpendicular = true;
                                break;
                            }
                        }
                    }
                }

                return;
            }
        }

        public override void SetupHandles()
        {
            while (true)
            {
                // Only the first axis whose slot relationship is found gets handles, because the
                // loop breaks after adding that pair.
                base.SetupHandles();

                foreach (IDatumAxis axis in axes)
                {
                    ITrimmedCurve slotEndAxis;
                    int index;
                    ISlotRelationship slotRelation = null;

                    if (SelectionCache.IsUnfoldedSheetMetalPart)
                    {
                        ITrimmedCurve unfoldedCurve;
                        slotRelation =
                            SlotRelationship.FindFoldedSheetMetalSlotRelationship(axis,
                                out unfoldedCurve, out index);

                        // For an unfolded part the slot's end curve is found in folded space, so
                        // it is mapped back onto the unfolded face with the inverse of the fold
                        // matrix.
                        Matrix m;
                        SheetMetalUnfoldHelper.GetFoldedFace(axis.Evaluation as
                            INominalFace, out m);
                        slotEndAxis = TrimmedCurve.Create(unfoldedCurve, m.Inverse);
                    }
                    else
                    {
                        slotRelation = SlotRelationship.FindSlotRelationship(axis, out slotEndAxis, out index);
                    }
                    if (slotRelation != null)
                    {
                        bool isSelected = SelectionCache.Selection.Contains(axis);
                        // The two handles get opposite values of the flag, so whichever role was
                        // dragged last is given to the first handle, the one SelectedHandle
                        // returns.
                        Handles.Add(new PullSlotAxisHandle(Window,
                            axis, slotEndAxis, index, draggedPerpendicular, isSelected));
                        Handles.Add(new PullSlotAxisHandle(Window,
                            axis, slotEndAxis, index, !draggedPerpendicular, isSelected));

                        break;
                    }
                }

                break;
            }
        }

        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                    return null;

                return CollectionHelper.GetFirstMember(Handles);
            }
        }

        public override bool IgnorePreselection
        {
            get
            {
                // Preselection is ignored only while at least one slot handle exists.
                return Handles.Count > 0;
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            // Control is read once at drag start, so Pull reuses the same copy choice for the
            // whole drag even if the key changes later.
            copy = ModifierKeyHelper.IsPressed(Keys.Control);
        }

        public override string Text
        {
            get
            {
                return HintResources.PullModifySlot;
            }
        }

        public override Commands.ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            while (true)
            {
                PullSlotAxisHandle pullSlotAxisHandler = handle as PullSlotAxisHandle;
                ILine line = pullSlotAxisHandler.Track.GetCurve<ILine>();
                ICircle circle = pullSlotAxisHandler.Track.GetCurve<ICircle>();

                // A perpendicular handle moves the axes along its direction by the distance;
                // holding Shift passes false for the fourth argument, and the symmetric and
                // extrude settings come from the tool.
                if (pullSlotAxisHandler.Perpendicular)
                {
                    if (SelectionCache.IsUnfoldedSheetMetalPart)
                    {
                        return new UnfoldedSheetMetalPullAxesCommand(Tool.Window,
                            distance,
                            pullSlotAxisHandler.Direction,
                            axes,
                            !ModifierKeyHelper.IsPressed(Keys.Shift),
                            copy,
                            Tool.IsSymmetric, Tool.Options.ExtrudeType);
                    }

                    return new PullAxesCommand(Tool.Window,
                        distance,
                        pullSlotAxisHandler.Direction,
                        axes,
                        !ModifierKeyHelper.IsPressed(Keys.Shift),
                        copy,
                        Tool.IsSymmetric, Tool.Options.ExtrudeType);
                }
                else if (line != null)
                {
                    // A straight track moves the slot by the line direction scaled by the
                    // distance, e.g. a direction of (1,0,0) and a distance of 2 give the vector
                    // (2,0,0).
                    if (SelectionCache.IsUnfoldedSheetMetalPart)
                    {
                        return new UnfoldedSheetMetalPullSlotCommand(axes, null, 0,
                            line.Direction * distance,
                            false, Tool.Options.ExtrudeType, this.Tool.Window);
                    }
                    return new PullSlotCommand(axes, null, 0,
                        line.Direction * distance,
                        false, Tool.Options.ExtrudeType, this.Tool.Window);
                }
                else if (circle != null)
                {
                    // A circular track rotates about the line through the circle's origin along
                    // its normal, passing the distance as the scalar and a null vector.
                    if (SelectionCache.IsUnfoldedSheetMetalPart)
                    {
                        return new UnfoldedSheetMetalPullSlotCommand(axes, new Line(circle.Origin, circle.DirZ),
                            distance, null,
                            false, Tool.Options.ExtrudeType, this.Tool.Window);
                    }
                    return new PullSlotCommand(axes, new Line(circle.Origin, circle.DirZ),
                        distance,
                        null,
                        false, Tool.Options.ExtrudeType, this.Tool.Window);
                }

                // Reached when the track is neither a line nor a circle and the handle is not
                // perpendicular.
                return null;
            }
        }

        public override PullAction Action
        {
            get
            {
                return PullAction.SlotAxis;
            }
        }

        public override bool AllowRulerDimensions
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Copy flag set by StartPull; the axis collection given at construction and shared by
        /// every handle and command; and the perpendicular flag set by UpdateDraggedHandle and read
        /// by SetupHandles.
        /// </summary>
        private bool copy;
        private ICollection<IDatumAxis> axes;
        private bool draggedPerpendicular;
    }
}
