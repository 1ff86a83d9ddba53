/*
 * Runs the default 2D selection interaction. It turns mouse presses, moves, clicks and keys over
 * the drawing into one of three things: a selection, a drag of the current preselection, or a
 * hand-off to a workflow manager for leaders, dimensions, section arrows, detail views, blocks and
 * similar objects. Each workflow manager lives in an ExternalHandlerData slot. A slot is filled
 * from the root context's preselection and then receives forwarded mouse, click, render and escape
 * calls until it is removed. When no slot is active, movement goes to a DragHost2D, whose commands
 * are applied to the session and then completed or aborted when the drag ends. The usual order is
 * MouseDown, then MouseMoved calls, then EndDrag or a click, with IsClicked and IsDragging
 * recording which phase is under way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements both the click-oriented handler base and IMouseHandler, so it receives the coarse
    /// StartClick, Click and MouseMoved calls as well as raw OnMouseDown and OnMouseMove events
    /// that carry the pressed button.
    /// </summary>
    public class Selection2DHandler : AbstractClickInteractionHandler, IMouseHandler, IHasSnapProviders, IDrag, IProvideUIInformation, ICustomRender, ICancelClickInteractionHandler, IMultipleClickInteractionHandler
    {
        // NOTE: Selection2D handles external interactions.
        //       When adding new external interactions, add them to list in the region bellow.
        #region External Interaction Handling
        /// <summary>
        /// handler for note leaders
        /// </summary>
        private readonly ExternalHandlerData<NoteLeaderWorkflowManager> leaderHandlerData;

        /// <summary>
        /// handler for note leader shoulders
        /// </summary>
        private readonly ExternalHandlerData<NoteLeaderWorkflowManager> leaderShoulderHandlerData;

        /// <summary>
        /// handler for note leader segments
        /// </summary>
        private readonly ExternalHandlerData<NoteLeaderWorkflowManager> leaderSegmentHandlerData;

        /// <summary>
        /// handler for segments of a dimension.
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> dimensionSegmentHandlerData;

        /// <summary>
        /// handler for new dimension.
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newDimensionHandlerData;

        /// <summary>
        /// handler for dragging note shoulders
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newDimensionShoulderHandlerData;

        /// <summary>
        /// handler for dragging dimension curve
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newDimensionCurveHandlerData;

        /// <summary>
        /// handler for dragging extension line points
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newDimensionExtensionPointHandlerData;

        /// <summary>
        /// handler for dragging extension line jog points
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newDimensionJogPointHandlerData;

        /// <summary>
        /// handler for dragging dimension break zig zags
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> dimensionZigZagHandlerData;

        /// <summary>
        /// handler for dragging virtual sharp extension points
        /// </summary>
        private readonly ExternalHandlerData<DimensionTool.DimensionWorkflowManager> newVirtualSharpExtensionPointHandlerData;

        /// <summary>
        /// handler for dragging cross section arrow
        /// </summary>
        private readonly ExternalHandlerData<MakeCrossSectionWorkflowManager> newCrossSectionArrowHandlerData;

        /// <summary>
        /// handler for dragging partial detail curve
        /// </summary>
        private readonly ExternalHandlerData<PartialDetailViewWorkflowManager> detailViewBoundaryHandlerData;

        /// <summary>
        /// Slot for the workflow manager that drags broken-out section boundary handles or their
        /// inner handles; BrokenOutBoundaryHandlerInitialize fills it.
        /// </summary>
        private readonly ExternalHandlerData<BrokenOutSectionViewWorkflowManager> brokenOutSectionHandlerData;

        /// <summary>
        /// handler for resizing partial detail around note
        /// </summary>
        private readonly ExternalHandlerData<PartialDetailViewWorkflowManager> detailViewNoteHandlerData;

        /// <summary>
        /// handler for resizing car grid
        /// </summary>
        private readonly ExternalHandlerData<CarGridWorkflowManager> carGridHandlerData;

        /// <summary>
        /// handler for dragging projection arrow offset
        /// </summary>
        private readonly ExternalHandlerData<ProjectionArrowWorkflowManager> projectionArrowHandlerData;

        /// <summary>
        /// handler for dragging block instances handles
        /// </summary>
        private readonly ExternalHandlerData<InsertBlockTool.InsertBlockWorkflowManager> dragBlockHandlerData;
        /// <summary>
        /// Slot for the workflow manager that drags a datum target; it is chosen when the
        /// preselection or one of its parents is an IDatumTarget.
        /// </summary>
        private readonly ExternalHandlerData<InsertDatumTargetTool.InsertDatumTargetWorkflowManager> dragDatumTargetHandlerData;

        /// <summary>
        /// handler for resizing center line
        /// </summary>
        private readonly ExternalHandlerData<CenterLineWorkflowManager> centerLineHandlerData;

        /// <summary>
        /// Slot for the constraint highlight manager. Unlike the others, it can also be filled from
        /// a button hover through UseButtonHoverToInitializeExternalHandler, and its initializer
        /// ignores the preselection and both rays.
        /// </summary>
        private readonly ExternalHandlerData<ConstraintTool.ConstraintHighlightManager> highlightManagerData;

        /// <summary>
        /// Each slot gets its static initializer delegate and a fixed flag here, so no workflow
        /// manager exists until a mouse or click path asks a slot to initialize. The drag host is
        /// created once here and the field is readonly, so later members use it without further
        /// setup.
        /// </summary>
        public Selection2DHandler(IInteractionWindow window)
            : base(window)
        {
            this.leaderHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderHandlerInitialize, false);
            this.leaderShoulderHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderShoulderHandlerInitialize, false);
            this.leaderSegmentHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderSegmentHandlerInitialize, false);
            this.dimensionSegmentHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(DimensionSegmentHandlerInitialize, false);
            // The second argument is true for six slots (new dimension, cross-section arrow,
            // detail view note, projection arrow, block and datum target) and false for all the
            // others.
            this.newDimensionHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewDimensionHandlerInitialize, true);
            this.newDimensionShoulderHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewDimensionShoulderHandlerInitialize, false);
            this.newDimensionCurveHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewDimensionCurveHandlerInitialize, false);
            this.newDimensionExtensionPointHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewDimensionExtensionPointHandlerInitialize, false);
            this.newDimensionJogPointHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewDimensionJogPointHandlerInitialize, false);
            this.dimensionZigZagHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(DimensionZigZagHandlerInitialize, false);
            this.newVirtualSharpExtensionPointHandlerData = new ExternalHandlerData<DimensionTool.DimensionWorkflowManager>(NewVirtualSharpExtensionPointHandlerInitialize, false);
            this.newCrossSectionArrowHandlerData = new ExternalHandlerData<MakeCrossSectionWorkflowManager>(NewCrossSectionArrowHandlerInitialize, true);
            this.detailViewBoundaryHandlerData = new ExternalHandlerData<PartialDetailViewWorkflowManager>(PartialDetailViewBoundaryHandlerInitialize, false);
            this.brokenOutSectionHandlerData = new ExternalHandlerData<BrokenOutSectionViewWorkflowManager>(BrokenOutBoundaryHandlerInitialize, false);
            this.detailViewNoteHandlerData = new ExternalHandlerData<PartialDetailViewWorkflowManager>(PartialDetailViewNoteHandlerInitialize, true);
            this.carGridHandlerData = new ExternalHandlerData<CarGridWorkflowManager>(CarGridHandlerInitialize, false);
            this.projectionArrowHandlerData = new ExternalHandlerData<ProjectionArrowWorkflowManager>(ProjectionArrowHandlerInitialize, true);
            this.dragBlockHandlerData = new ExternalHandlerData<InsertBlockTool.InsertBlockWorkflowManager>(BlockInstanceHandlerInitialize, true);
            this.dragDatumTargetHandlerData = new ExternalHandlerData<InsertDatumTargetTool.InsertDatumTargetWorkflowManager>(DatumTargetHandlerInitialize, true);
            this.centerLineHandlerData = new ExternalHandlerData<CenterLineWorkflowManager>(CenterLineHandlerInitialize, false);
            this.highlightManagerData = new ExternalHandlerData<ConstraintTool.ConstraintHighlightManager>(NewHighlightManagerHandlerInitialize, false);
            this.dragHost = new DragHost2D(window, false);
        }

        /// <summary>
        /// Shoulder handle shown for the preselected note. At most one exists, because
        /// AddNoteHandle and each preselection change remove the previous handle before another is
        /// created.
        /// </summary>
        private NoteShoulderPointsHandle noteHandle;

        /// <summary>
        /// Set by OnMouseDown when a left press flipped dimension arrows. StartClick then returns
        /// before hyperlinks or selection are handled, so the flipping click does not also change
        /// the selection.
        /// </summary>
        private bool clearSelectionSet = false;

        /// <summary>
        /// Enumerate the external handler data.
        /// </summary>
        private IEnumerable<IExternalHandlerData> GetExternalHandlerDataEnumerator()
        {
            // The yield order is the priority order for every loop that stops at the first active
            // slot: move forwarding, rendering, EndDrag and click handling. Moving a slot here
            // changes which handler wins when more than one is active. Each slot field is yielded
            // exactly once; a slot left out of this list would never receive forwarded events or
            // be removed on escape.
            yield return this.leaderHandlerData;
            yield return this.leaderShoulderHandlerData;
            yield return this.leaderSegmentHandlerData;

            yield return this.dimensionSegmentHandlerData;
            yield return this.newDimensionHandlerData;
            yield return this.newDimensionShoulderHandlerData;
            yield return this.newDimensionCurveHandlerData;
            yield return this.newDimensionExtensionPointHandlerData;
            yield return this.newDimensionJogPointHandlerData;
            yield return this.newVirtualSharpExtensionPointHandlerData;

            yield return this.newCrossSectionArrowHandlerData;

            yield return this.detailViewBoundaryHandlerData;
            yield return this.detailViewNoteHandlerData;

            yield return this.centerLineHandlerData;

            yield return this.carGridHandlerData;

            yield return this.dragBlockHandlerData;
            yield return this.dragDatumTargetHandlerData;

            yield return this.brokenOutSectionHandlerData;
            yield return this.dimensionZigZagHandlerData;

            yield return this.projectionArrowHandlerData;

            yield return this.highlightManagerData;
        }

        /// <summary>
        /// Try to send process escape to the external handlers and remove the handler data.
        /// </summary>
        /// <returns>True if any handler process escape and false otherwise.</returns>
        private bool TrySendProcessEscapeToExternalHandles()
        {
            // Every active slot is removed, so no external handler remains after this call; the
            // result is true if a handler reported that it processed the escape.
            bool processEscape = false;
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                if (handlerData.Handler != null)
                {
                    processEscape = processEscape || handlerData.Handler.ProcessEscape();
                    handlerData.Remove();
                }
            }
            return processEscape;
        }

        /// <summary>
        /// Try to use the current preselection to initialize the external handler passed in.
        /// </summary>
        /// <typeparam name="T">The external handler type.</typeparam>
        /// <param name="handlerData">The external handler data struct.</param>
        /// <param name="ray">The ray corresponding to the cursor.</param>
        /// <param name="firstRay">This is the ray where the mouse went down</param>
        /// <returns>True if the external handler was successfully started.</returns>
        private bool UsePreselectionToInitializeExternalHandler<T>(
            ExternalHandlerData<T> handlerData, 
            ILine ray,
            ILine firstRay) where T : AbstractMouseInteractionHandler
        {
            // Returning here keeps a running workflow from being replaced by a second drag start
            // on the same slot; the caller then falls through to its next candidate.
            if (handlerData.Handler != null)
            {
                // External handler was already initialized.
                return false;
            }

            // The preselection is captured into the slot before Initialize runs, so the handler is
            // built for the object that was under the cursor when the drag began.
            handlerData.DraggerPreselection = CurrentContext.Preselection;

            handlerData.Initialize(Window, ray, firstRay);
            if (handlerData.Handler == null)
            {
                return false;
            }

            // The new handler was created after the real press, so the press is replayed at the
            // first ray and the handler is then moved to the current ray. For example, a press at
            // ray A followed by a move to ray B gives MouseDown(A) and then MouseMoved(B).
            handlerData.Handler.MouseDown(firstRay);
            handlerData.Handler.MouseMoved(ray);
            // Records that this slot was started by a drag rather than a click;
            // DimensionDragHandleClick reads this to decide whether the following click keeps the
            // slot or removes it.
            handlerData.IsHandlerDragging = true;
            
            return true;
        }

        /// <summary>
        /// Used for hovering over buttons
        /// SC-5243
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public bool UseButtonHoverToInitializeExternalHandler(ButtonItem button)
        {
            // Always uses the highlight manager slot and passes no rays. When a handler exists, it
            // is given the hovered button so it can set its curves and points, and the hover is
            // reported as handled.
            ExternalHandlerData<ConstraintTool.ConstraintHighlightManager> handlerData = this.highlightManagerData;
            handlerData.Initialize(Window, null, null);
            if (handlerData.Handler == null)
            {
                // no error -> regular hover
                return false;
            }

            var highlightManager = handlerData.Handler as ConstraintTool.ConstraintHighlightManager;
            highlightManager.SetCurvesAndPoints(button);

            return true;
        }

        /// <summary>
        /// Try to drag the external handlers if any are instantiated.
        /// </summary>
        /// <param name="firstRay">The first ray.</param>
        /// <param name="cursorRay">The second ray.</param>
        /// <returns>Null if the external handler is not called, false if drag is happening, true if an
        /// external handler handled the drag.</returns>
        private bool? DragExternalHandlers(ILine firstRay, ILine cursorRay)
        {
            // Result contract: true when an already active handler consumed the move, false when
            // this move just started a new handler, and null when no handler is involved, so the
            // caller falls back to the drag host.
            IEvaluation preselection = this.CurrentContext.Preselection;

            if (preselection != null)
            {
                // An annotation, or a sub-object whose parent is an annotation, that has a master
                // is replaced by that master. The replacement is made both locally and in the root
                // context, so all the checks below and later calls see the master as the
                // preselection.
                Annotations.IAnnotation draggedAnnotation = preselection as Annotations.IAnnotation ?? preselection.Parent as Annotations.IAnnotation;
                if (draggedAnnotation != null && draggedAnnotation.TryGetMaster(out Annotations.IAnnotation master))
                {
                    // Start drag on leader should call start drag on note.
                    this.CurrentContext.Preselection = preselection = master;
                }
            }

            // Active leader handlers take precedence over all others.
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                // Leader slots get a pass of their own before anything else, so an active leader
                // workflow keeps receiving moves even if another slot is also active.
                if (handlerData is ExternalHandlerData<NoteLeaderWorkflowManager>
                    && handlerData.Handler != null)
                {
                    handlerData.Handler.MouseMoved(cursorRay);
                    return true;
                }
            }

            if (preselection != null)
            {
                // A note can match both the dimension-text case and the detail-view case. If the
                // dimension handler does not start, the detail view note handler is tried, and if
                // neither starts, the later type checks still run.
                if (preselection is Annotations.INote)
                {
                    var note = preselection as Annotations.INote;
                    if (Annotations.DimensionTextHelper.IsDimensionTextNote(note))
                    {
                        if (this.UsePreselectionToInitializeExternalHandler(this.newDimensionHandlerData, cursorRay, firstRay))
                        {
                            return false;
                        }
                    }
                    if (note.GetParentOrSelf<IDetailViewPresentation>() != null)
                    {
                        if (this.UsePreselectionToInitializeExternalHandler(this.detailViewNoteHandlerData, cursorRay, firstRay))
                        {
                            return false;
                        }
                    }
                }

                // in priority order to prevent two handles from being active
                if (preselection is ICenterLineExtensionHandle)
                {
                    // The checks below are independent ifs. An object that implements several
                    // handle interfaces tries each matching slot in this order and stops at the
                    // first one that starts. A slot that is already active reports false and so
                    // falls through as well.
                    if (this.UsePreselectionToInitializeExternalHandler(this.centerLineHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDetailViewGraphics || preselection is IDetailViewGraphicsHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.detailViewBoundaryHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IBrokenOutBoundaryHandle || preselection is IBrokenOutBoundaryInnerHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.brokenOutSectionHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is ICarGridPresentationExtentsHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.carGridHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDrawingViewProjectionArrow || preselection is IProjectionArrowLengthHandle || 
                    preselection is IProjectionArrowSideOffsetHandle || preselection is IProjectionArrowNote)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.projectionArrowHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is Annotations.IBlockInstanceHandle || preselection is IBlockInstance)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.dragBlockHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                // Uses the parent chain instead of a type test, so any sub-object of a datum
                // target also starts the datum target drag.
                if (preselection.GetParentOrSelf<IDatumTarget>() != null)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.dragDatumTargetHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IGeneralNoteShoulderHandleBox)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newDimensionShoulderHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDimensionCurveHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newDimensionCurveHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                // A leader picked on its segment is started here. Terminal and jog leader points
                // are started earlier, in MouseDown.
                if (preselection is Annotations.ILeader)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.leaderSegmentHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDimensionExtensionCurveHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.dimensionSegmentHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is ICrossSectionArrow ||
                    preselection is ICrossSectionArrowLengthHandle ||
                    preselection is ICrossSectionArrowSideOffsetHandle ||
                    preselection is ICrossSectionArrowSegmentHandle ||
                    preselection is ICrossSectionArrowPrincipalHandle ||
                    preselection is ICrossSectionArrowAlignedSectionEndHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newCrossSectionArrowHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDimensionExtensionLineHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newDimensionExtensionPointHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDimensionExtensionLineJogHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newDimensionJogPointHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IDimensionBreakZigZagHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.dimensionZigZagHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }

                if (preselection is IVirtualSharpExtensionPointHandle)
                {
                    if (this.UsePreselectionToInitializeExternalHandler(this.newVirtualSharpExtensionPointHandlerData, cursorRay, firstRay))
                    {
                        return false;
                    }
                }
            }

            // Reached only when no new handler started on this move. The first non-leader slot
            // still active from an earlier move gets the move, in enumerator order.
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                if (!(handlerData is ExternalHandlerData<NoteLeaderWorkflowManager>)
                    && handlerData.Handler != null)
                {
                    handlerData.Handler.MouseMoved(cursorRay);
                    return true;
                }
            }

            // Null tells MouseMoved to translate through the drag host instead.
            return null;
        }

        /// <summary>
        /// Each initializer narrows the preselection with an as-cast and passes it to the matching
        /// TryCreate, so a preselection of the wrong type reaches TryCreate as null. Rays are
        /// forwarded only where the TryCreate overload takes them.
        /// </summary>
        private static NoteLeaderWorkflowManager LeaderHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return NoteLeaderWorkflowManager.TryCreate(window, preselection as Annotations.ITerminalLeaderPoint);
        }

        private static NoteLeaderWorkflowManager LeaderShoulderHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return NoteLeaderWorkflowManager.TryCreate(window, preselection as Annotations.IAbstractJogLeaderPoint);
        }

        private static NoteLeaderWorkflowManager LeaderSegmentHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Segment drags pass both the current ray and the press ray, unlike the point variants
            // above, which pass neither.
            return NoteLeaderWorkflowManager.TryCreate(window, preselection as Annotations.ILeader, ray, firstRay);
        }

        private static DimensionTool.DimensionWorkflowManager DimensionSegmentHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IDimensionExtensionCurveHandle, ray, firstRay);
        }

        private static DimensionTool.DimensionWorkflowManager NewDimensionHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as INote);
        }

        private static DimensionTool.DimensionWorkflowManager NewDimensionShoulderHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Shoulder drags pass only the current ray; the press ray is not used.
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IGeneralNoteShoulderHandleBox, ray);
        }

        private static PartialDetailViewWorkflowManager PartialDetailViewBoundaryHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // A valid graphics handle edits one point of its parent boundary, identified by its
            // index. Any other preselection is treated as the whole boundary and given
            // DetailViewGraphicsHandleIndex.Empty. An invalid handle also takes the second branch,
            // where its cast to IDetailViewGraphics yields null.
            IDetailViewGraphicsHandle handle = preselection as IDetailViewGraphicsHandle;
            if (handle != null && handle.IsValid)
            {
                return PartialDetailViewWorkflowManager.TryCreate(window, handle.Parent, firstRay, handle.Index);
            }
            else
            {
                return PartialDetailViewWorkflowManager.TryCreate(window, preselection as IDetailViewGraphics, firstRay, DetailViewGraphicsHandleIndex.Empty);
            }
        }

        private static BrokenOutSectionViewWorkflowManager BrokenOutBoundaryHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Inner handles supply their parent and index. Otherwise the preselection is cast to
            // the outer boundary handle and given the empty index, mirroring the detail view case.
            IBrokenOutBoundaryInnerHandle innerHandle = preselection as IBrokenOutBoundaryInnerHandle;
            if (innerHandle != null)
            {
                return BrokenOutSectionViewWorkflowManager.TryCreate(window, innerHandle.Parent, firstRay, innerHandle.Index);
            }
            else
            {
                return BrokenOutSectionViewWorkflowManager.TryCreate(window, preselection as IBrokenOutBoundaryHandle, firstRay, DetailViewGraphicsHandleIndex.Empty);
            }
        }

        private static PartialDetailViewWorkflowManager PartialDetailViewNoteHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return PartialDetailViewWorkflowManager.TryCreate(window, preselection as INote, firstRay);
        }

        private static CarGridWorkflowManager CarGridHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Only extents handles start a grid resize, with the handle's parent, the press ray
            // and the handle's location. Anything else returns null and leaves the slot empty.
            ICarGridPresentationExtentsHandle handle = preselection as ICarGridPresentationExtentsHandle;
            if (handle != null)
            {
                return CarGridWorkflowManager.TryCreate(window, handle.Parent, firstRay, handle.Location);
            }
            return null;
        }

        private static ProjectionArrowWorkflowManager ProjectionArrowHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // The four kinds are tested in a fixed order, and the first match decides which
            // TryCreate overload is used. The same four types gate this slot in
            // DragExternalHandlers, so a type added here needs adding there too.
            IDrawingViewProjectionArrow pagedArrow = preselection as IDrawingViewProjectionArrow;
            if (pagedArrow != null)
            {
                return ProjectionArrowWorkflowManager.TryCreate(window, pagedArrow, firstRay);
            }

            IProjectionArrowSideOffsetHandle sideHandle = preselection as IProjectionArrowSideOffsetHandle;
            if (sideHandle != null)
            {
                return ProjectionArrowWorkflowManager.TryCreate(window, sideHandle, firstRay);
            }

            IProjectionArrowLengthHandle lengthHandle = preselection as IProjectionArrowLengthHandle;
            if (lengthHandle != null)
            {
                return ProjectionArrowWorkflowManager.TryCreate(window, lengthHandle, firstRay);
            }

            IProjectionArrowNote note = preselection as IProjectionArrowNote;
            if (note != null)
            {
                return ProjectionArrowWorkflowManager.TryCreate(window, note, firstRay);
            }

            return null;
        }

        private static InsertDatumTargetTool.InsertDatumTargetWorkflowManager DatumTargetHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Repeats the datum-target test made by DragExternalHandlers, so the initializer also
            // yields null on its own when reached from the click path with an unrelated or missing
            // preselection.
            if (preselection == null)
            {
                return null;
            }

            if (preselection.GetParentOrSelf<IDatumTarget>() == null)
            {
                return null;
            }

            return InsertDatumTargetTool.InsertDatumTargetWorkflowManager.TryCreate(window, preselection, firstRay);
        }

        private static InsertBlockTool.InsertBlockWorkflowManager BlockInstanceHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // The handle is tested before the instance, so when both interfaces apply, the handle
            // overload is used.
            Annotations.IBlockInstanceHandle handle = preselection as Annotations.IBlockInstanceHandle;
            if (handle != null)
            {
                return InsertBlockTool.InsertBlockWorkflowManager.TryCreate(window, handle, firstRay);
            }

            IBlockInstance instance = preselection as IBlockInstance;
            if (instance != null)
            {
                return InsertBlockTool.InsertBlockWorkflowManager.TryCreate(window, instance, firstRay);
            }
            return null;
        }

        private static CenterLineWorkflowManager CenterLineHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return CenterLineWorkflowManager.TryCreate(window, preselection as ICenterLineExtensionHandle);
        }

        private static DimensionTool.DimensionWorkflowManager NewDimensionCurveHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IDimensionCurveHandle);
        }

        private static DimensionTool.DimensionWorkflowManager NewDimensionExtensionPointHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IDimensionExtensionLineHandle);
        }
        private static DimensionTool.DimensionWorkflowManager NewDimensionJogPointHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IDimensionExtensionLineJogHandle);
        }

        private static DimensionTool.DimensionWorkflowManager DimensionZigZagHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IDimensionBreakZigZagHandle);
        }

        private static DimensionTool.DimensionWorkflowManager NewVirtualSharpExtensionPointHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            return DimensionTool.DimensionWorkflowManager.TryCreate(window, preselection as IVirtualSharpExtensionPointHandle);
        }

        private static MakeCrossSectionWorkflowManager NewCrossSectionArrowHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Cross-section arrows go through SelectionMakeCrossSectionWorkflowManager with the
            // untyped preselection and a true flag, rather than through a typed cast.
            return SelectionMakeCrossSectionWorkflowManager.TryCreate(window, preselection, true);
        }

        private static ConstraintTool.ConstraintHighlightManager NewHighlightManagerHandlerInitialize(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay)
        {
            // Whether a manager exists depends only on the window; the preselection and both rays
            // are ignored.
            return ConstraintTool.ConstraintHighlightManager.TryCreate(window);
        }
        #endregion
        #region SideDimensions
        /// <summary>
        /// Performs ordinary drags of the preselection when no external handler is active. It is
        /// shared by the mouse, render, snap, key and cursor members.
        /// </summary>
        private readonly IDragHost dragHost;

        public void SetupDimensions(bool cartesian)
        {
            // Passes the cartesian choice to the drag host unchanged.
            dragHost.SetupDimensions(cartesian);
        }

        private void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            // With no cursor ray there is nothing to set draggers from, so the section change is
            // ignored.
            if (Window.ActiveView.CursorRay == null)
            {
                return;
            }
            ILine cursorRay = this.Window.ActiveView.CursorRay.Ray;
            // Draggers are rebuilt against the current cursor ray after section visibility
            // changes.
            this.dragHost.SetupDraggers(cursorRay);
        }

        /// <summary>
        /// Maintained for legacy code that expects active interactions to let the Selection2D handle mouse move/down.
        /// </summary>
        public bool? PreselectionWhileDragging
        {
            // Only eight slots are consulted, in fixed order: the three leader slots, the
            // cross-section arrow, the detail view boundary, the broken-out section, the block and
            // the datum target. The first active one answers with its current state's value. Any
            // other active slot, or no active slot, gives false.
            get
            {
                // NOTE: Selection2D handles external interactions. This is still necessary for some legacy interactions (e.g. SectionModifier)
                //       If this property is no longer necessary, remove it and all overrides.
                if (this.leaderHandlerData.Handler != null)
                {
                    return this.leaderHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }
                if (this.leaderShoulderHandlerData.Handler != null)
                {
                    return this.leaderShoulderHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }
                if (this.leaderSegmentHandlerData.Handler != null)
                {
                    return this.leaderSegmentHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }

                if (this.newCrossSectionArrowHandlerData.Handler != null)
                {
                    return this.newCrossSectionArrowHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }

                if (this.detailViewBoundaryHandlerData.Handler != null)
                {
                    return this.detailViewBoundaryHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }
                if (this.brokenOutSectionHandlerData.Handler != null)
                {
                    return this.brokenOutSectionHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }
                if (this.dragBlockHandlerData.Handler != null)
                {
                    return this.dragBlockHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }

                if (this.dragDatumTargetHandlerData.Handler != null)
                {
                    return this.dragDatumTargetHandlerData.TypedHandler.CurrentState.PreselectionWhileDragging;
                }

                return false;
            }
        }

        public bool ShowMoveCursor
        {
            get
            {
                // With NewSectionModes on, the cursor follows what is preselected rather than the
                // drag host. The checks run in order and the first match returns true.
                if (LegacyHelper.NewSectionModes)
                {
                    IEvaluation preselection = this.CurrentContext.Preselection;
                    // Faces and datums count here only when IncubatorOptions.ValdanoMark is set.
                    if (IncubatorOptions.ValdanoMark && (preselection is INominalFace || (preselection as IDatum).HasCurves()))
                    {
                        return true;
                    }
                    // Sketch curve groups show the move cursor only in Section mode.
                    if (preselection is ISketchCurveGroup && this.Window.SectionMode == SectionMode.Section)
                    {
                        return true;
                    }
                    return preselection is IDrawingView || ToolHelper.CanSelectSectionSketchObject(preselection, this.Window.SectionMode);
                }
                else
                {
                    // Without NewSectionModes, the move cursor shows exactly when the drag host
                    // reports itself active.
                    return this.dragHost.IsActive;
                }
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // The old note handle is dropped on every preselection change, including a change to
            // nothing, so a handle never outlives its note.
            this.RemoveNoteHandle();
            if (this.CurrentContext.Preselection == null)
            {
                return;
            }

            Annotations.INote note = this.CurrentContext.Preselection as Annotations.INote;
            // A shoulder handle is added only for notes whose shoulder can be dragged. A non-note
            // preselection arrives here as a null note.
            if (Annotations.DimensionTextHelper.CanDragShoulder(note))
            {
                this.AddNoteHandle(note);
            }
            // Runs only when something is preselected, since the null case has already returned.
            this.dragHost.AddVisitedDimensions();
        }

        private void interactionWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is skipped while any view manipulation is in progress.
            if (this.Window.ViewManipulation == ViewManipulation.None)
            {
                if (e.KeyCode == Keys.ShiftKey &&
                    this.CurrentContext.Preselection != null)
                {
                    // Resorting the preselection on a Shift press depends on
                    // LegacyBehavior.IsCurrent for the given value. Visited dimensions are added
                    // on the press either way.
                    if (LegacyBehavior.IsCurrent(1.117))
                    {
                        this.Window.ReSortPreselection();
                    }
                    this.dragHost.AddVisitedDimensions();
                }
            }
        }

        private void interactionWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Key up only resorts; it checks neither view manipulation nor preselection.
            if (e.KeyCode == Keys.ShiftKey && LegacyBehavior.IsCurrent(1.117))
            {
                this.Window.ReSortPreselection();
            }
        }

        private void AddNoteHandle(Annotations.INote note)
        {
            // Removing the existing handle first keeps at most one handle enabled.
            this.RemoveNoteHandle();
            this.noteHandle = new NoteShoulderPointsHandle(this.Window.ActiveTool, this.Window.RootContext, note);
            this.noteHandle.IsEnabled = true;
        }

        private void RemoveNoteHandle()
        {
            if (this.noteHandle != null)
            {
                // The handle is disabled before the reference is dropped; clearing the field alone
                // would leave the handle's IsEnabled set to true.
                this.noteHandle.IsEnabled = false;
                this.noteHandle = null;
            }
        }

        public bool AllViewsLocked
        {
            // Reports false when there is no drag host.
            get { return this.dragHost != null && this.dragHost.AllViewsLocked; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the current value again returns early, so event handlers are never added
                // twice or removed without having been added.
                if (value == this.IsEnabled)
                {
                    return;
                }
                // Each window event below is added on enable and removed on disable in pairs, so
                // the handler stops reacting to preselection, selection, section and key changes
                // as soon as it is disabled.
                base.IsEnabled = value;
                if (value)
                {
                    this.Window.PreselectionChanged += this.Window_PreselectionChanged;
                }
                else
                {
                    this.Window.PreselectionChanged -= this.Window_PreselectionChanged;
                }
                if (value)
                {
                    this.Window.SelectionChanged += this.Window_SelectionChanged;
                }
                else
                {
                    this.Window.SelectionChanged -= this.Window_SelectionChanged;
                }
                if (value)
                {
                    this.Window.ShowSectionChanged += this.Window_ShowSectionChanged;
                }
                else
                {
                    this.Window.ShowSectionChanged -= this.Window_ShowSectionChanged;
                }
                if (value)
                {
                    this.Window.KeyDown += this.interactionWindow_KeyDown;
                    this.Window.KeyUp += this.interactionWindow_KeyUp;
                }
                else
                {
                    this.Window.KeyDown -= this.interactionWindow_KeyDown;
                    this.Window.KeyUp -= this.interactionWindow_KeyUp;
                }
                // Disabling also removes the drag handles and the note handle.
                if (!value)
                {
                    dragHost.RemoveDragHandles();
                    this.RemoveNoteHandle();
                }
            }
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Refreshes the drag host's dimensions for the new selection and adds curve tangent
            // handles starting from the root UI object.
            this.dragHost.UpdateDimensions();
            CurveTangentHandle.AddHandles(base.Window.RootUIObject);
        }

        public override bool UsesSnapManager
        {
            get
            {
                // During a drag, the drag host decides whether snapping is used; otherwise the
                // base value applies.
                if (this.dragHost != null && this.IsDragging)
                {
                    return this.dragHost.UsesSnapManager;
                }
                return base.UsesSnapManager;
            }
        }
        #endregion

        /// <summary>
        /// Ray captured at the last MouseDown. It is used as the first ray when external handlers
        /// are started or clicked, so a handler begins from where the button went down rather than
        /// from the current cursor.
        /// </summary>
        private ILine mouseDownCursorRay;

        public override void StartClick(ILine cursorRay)
        {
            // Clicking a note removes its shoulder handle before the click is processed.
            if (this.CurrentContext.Preselection != null && this.CurrentContext.Preselection is Annotations.INote)
            {
                this.RemoveNoteHandle();
            }

            // External handlers see the click first. processClick comes back null when no slot was
            // involved, false when a handler took the click, and true when a handler took it and
            // selection was already handled.
            this.DimensionDragHandleClick(this.mouseDownCursorRay, cursorRay, out bool? processClick);

            // A press that flipped dimension arrows in OnMouseDown stops here, after the external
            // handlers but before hyperlinks and selection.
            if (clearSelectionSet)
            {
                return;
            }

            // An opened hyperlink consumes the click without changing the selection.
            if (HyperlinkHelper.TryOpenHyperlink(Window))
            {
                return;
            }
            // Selection runs for both null and true, and is skipped only when a handler consumed
            // the click.
            if (processClick != false)
            {
                ((IHostWindow)base.Window).HandleSelection(this.Window.RootContext);
            }
        }

        public override void Click(ILine cursorRay)
        {
            // When an earlier click instantiated a handler, this click first ends that interaction
            // through EndDrag and clears IsClicked.
            if (this.IsClicked)
            {
                this.EndDrag(cursorRay);
                this.IsClicked = false;
            }

            // WorkflowManager does not know about mouse up, so instead, when it is done
            // the next call starts up the interaction again which calls StartDrag
            // This should only go off after external handlers have handled their interaction,
            // otherwise we'd double trigger.
            this.DimensionDragHandleClick(this.mouseDownCursorRay, cursorRay, out bool? processClick);
        }


        public override bool DoubleClick(MouseEventArgs e)
        {
            // Double clicks always go to the window's double-click selection and are reported as
            // handled.
            base.Window.HandleDoubleClickSelection(this.Window.RootContext);
            return true;
        }

        public bool CancelInteraction()
        {
            // All external handlers are escaped and removed first. Drag handles are removed only
            // when no drag is in progress, and scenes are redrawn only when RemoveDragHandles
            // reports true.
            var retValue = this.TrySendProcessEscapeToExternalHandles();
            if (!this.IsDragging && this.dragHost.RemoveDragHandles())
            {
                base.Window.UpdateScenes();
            }
            return retValue;
        }

        public bool CancelMode()
        {
            // Always reports false; the cancelling work is done in CancelInteraction.
            return false;
        }

        private void DimensionDragHandleClick(ILine firstRay, ILine cursorRay, out bool? processClick)
        {
            // Only the first slot that either instantiates a handler or already has one is
            // processed; the loop breaks right after it.
            processClick = null;

            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                // External Handler is not supposed to be instantiated yet.
                // Test it for instantiation
                if (handlerData.InstantiateDragger)
                {
                    // Slots flagged InstantiateDragger are initialized here from the click. If
                    // creation fails, the loop moves on to the next slot.
                    handlerData.Initialize(base.Window, cursorRay, firstRay);

                    if (handlerData.Handler != null)
                    {
                        // External Handler has been instantiated.
                        // Set the enabled state to true so it can accept mouse events.
                        handlerData.Handler.IsEnabled = true;
                        // Selection is handled here only when something is preselected, and the
                        // caller is told true; otherwise it is told false.
                        processClick = false;

                        if (this.CurrentContext.Preselection != null)
                        {
                            processClick = true;
                            base.Window.HandleSelection(this.Window.RootContext);
                        }
                        // Remove variables used to instantiate dragger.
                        handlerData.InstantiateDragger = false;

                        // IsClicked makes the following MouseMoved calls leave moves to the
                        // handler, and makes the next Click end the interaction.
                        this.IsClicked = true;

                        break;
                    }
                }
                else if (handlerData.Handler != null)
                {
                    processClick = false;

                    // An active handler receives the click. If the click did not follow a drag
                    // started through UsePreselectionToInitializeExternalHandler, it ends the
                    // handler's interaction: the slot is removed, and its DoHandleSelectionOnClick
                    // setting decides whether selection is also handled.
                    handlerData.Handler.StartClick(cursorRay);

                    if (!handlerData.IsHandlerDragging)
                    {
                        handlerData.Remove();
                        processClick = handlerData.DoHandleSelectionOnClick;
                        if (handlerData.DoHandleSelectionOnClick)
                        {
                            base.Window.HandleSelection(this.Window.RootContext);
                        }
                        this.IsClicked = false;
                    }

                    // IsHandlerDragging holds whether the click started a drag. IsClicked holds whether a click is ongoing, whether or not a drag was initiated.
                    handlerData.IsHandlerDragging = false;
                    
                    break;
                }
            }
        }

        #region IInteractionHandler Members

        public override void MouseDown(ILine cursorRay)
        {
            // WorkflowManager mouse down logic is being basically dropped.
            // Called to acquire a few pieces of data, most of which are available
            // to this class
            this.mouseDownCursorRay = cursorRay;

            // Draggers left from a previous press are removed before new ones are set up.
            this.dragHost.RemoveDragHandles();

            if (this.CurrentContext.Preselection is Annotations.ITerminalLeaderPoint)
            {
                // Terminal and jog leader points start their leader workflow at the press itself,
                // using the press ray as both the current and first ray, and skip the drag host.
                if (this.UsePreselectionToInitializeExternalHandler(this.leaderHandlerData, cursorRay, cursorRay))
                {
                    // Terminal leaders have two fundamental movement sets (leader shoulder and leader segments)
                    return;
                }
            }

            if (this.CurrentContext.Preselection is Annotations.IAbstractJogLeaderPoint)
            {
                if (this.UsePreselectionToInitializeExternalHandler(this.leaderShoulderHandlerData, cursorRay, cursorRay))
                {
                    return;
                }
            }

            // Otherwise draggers are set up from the active view's cursor ray, not from the ray
            // passed in.
            this.dragHost.SetupDraggers(this.Window.ActiveView.CursorRay.Ray);
        }

        /// <summary>
        /// Finds the 3D point the ray picks, trying planes in this order: the ray origin for the 3D
        /// pickbox, the annotation frame plane, a reference image plane, the drawing view's parent
        /// plane, the expander's plane, a sketch plane, and finally the section plane. A missed
        /// annotation or image plane falls through to the next candidate. The drawing view,
        /// expander and sketch cases return their intersection result directly.
        /// </summary>
        protected bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            // If using a 3D pickbox, use it.
            if (this.CanShow3DPickbox())
            {
                point = ray.Origin;
                return true;
            }

            if (this.CurrentContext.Preselection != null)
            {
                IEvaluation preselection = this.CurrentContext.Preselection;
 
                // Annotation handling
                Annotations.IAnnotation annotationPreselection = preselection.GetParentOrSelf<Annotations.IAnnotation>();
                if (annotationPreselection != null)
                {
                    IFrame frame = annotationPreselection.Frame;
                    // A missing frame gives no plane, and the method moves on to the image case.
                    IPlane annotPlane = frame != null ? new Plane(frame.Origin, frame.DirX, frame.DirY) : null;
                    if (annotPlane != null && annotPlane.TryGetPointInPlane(ray, out point))
                    {
                        return true;
                    }
                }
                
                IRefImage refImage = null;
                IRefImage2DTransformHelper refImage2DTransformHelper = preselection as IRefImage2DTransformHelper;
                if (refImage2DTransformHelper != null)
                {
                    // A transform helper resolves to its parent image; otherwise the preselection
                    // itself may be the image.
                    refImage = refImage2DTransformHelper.Parent;
                }
                if (refImage == null)
                {
                    refImage = preselection as IRefImage;
                }
                // RefImage handling
                if (refImage != null)
                {
                    IPlane imagePlane = refImage.ImageSurface.GetSurface<IPlane>();
                    if (imagePlane != null && imagePlane.TryGetPointInPlane(ray, out point))
                    {
                        return true;
                    }
                }

                // Drawing Views and Drawing View Expander Handles.
                IDrawingView view = preselection as IDrawingView;
                if (view != null)
                {
                    // Drawing views intersect their parent's plane, and a miss returns false
                    // without trying the sketch or section plane.
                    return view.Parent.Plane.TryGetPointInPlane(ray, out point);
                }

                IDrawingViewExpanderHandle expander = preselection as IDrawingViewExpanderHandle;
                if (expander != null)
                {
                    // The plane comes from the expander's third ancestor.
                    return expander.Parent.Parent.Parent.Plane.TryGetPointInPlane(ray, out point);
                }

                // if the preselection provides a sketching plane, check it.
                ISketch sketch = preselection.GetParentOrSelf<ISketch>();
                if (sketch != null)
                {
                    // The sketch found through the parent chain supplies the plane, and its
                    // intersection result is returned as is.
                    return sketch.Plane.TryGetPointInPlane(ray, out point);
                }
            }
            // if the section plane exists, try it. 
            IPlane sectionPlane = this.SectionPlane;
            // The fallback reports true in both branches, using the section plane intersection or
            // Point3D.Origin when there is no sketching plane.
            if (sectionPlane != null)
            {
                sectionPlane.TryGetPointInPlane(ray, out point);
            }
            else
            {
                point = Point3D.Origin;
            }
            return true;
        }

        public IPlane SectionPlane
        {
            get
            {
                // The section plane is simply the root context's sketching plane.
                return this.CurrentContext.SketchingPlane;
            }
        }

        private void DoTranslationTo(ILine ray)
        {
            // All commands the drag host produces for this ray are applied as one
            // CommandArrayCommand named after the first one, so a move that yields two commands is
            // one session step. A move that yields none applies nothing.
            List<ICommand> commands = this.dragHost.Drag(ray);
            if (commands.Count > 0)
            {
                this.Window.Session.ApplyCommand(new CommandArrayCommand(commands, commands[0].Name));
            }
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // IsClicked is set when a click instantiated a handler; in that state moves never
            // reach DragExternalHandlers.
            if (this.IsClicked)
            {
                // Returns false while any slot holds a handler.
                if (this.GetExternalHandlerDataEnumerator().Any(handlerData => handlerData.Handler != null))
                {
                    // handled in MouseDown
                    return false;
                }

                if (this.dragHost.IsActive)
                {
                    this.DoTranslationTo(cursorRay);

                    if (!this.IsClicked)
                    {
                        this.IsDragging = true;
                    }
                }

                return true;
            }
            else
            {
                // A move without a click-started handler counts as a drag. External handlers
                // decide first, and any non-null answer from them is returned.
                this.IsDragging = true;

                var handlerRetValue = this.DragExternalHandlers(this.mouseDownCursorRay, cursorRay);
                if (handlerRetValue.HasValue)
                {
                    return handlerRetValue.Value;
                }

                // The drag host translates the preselection only when no external handler is
                // involved.
                this.DoTranslationTo(cursorRay);
                return true;
            }
        }

        private bool CanShow3DPickbox()
        {
            // The 3D pickbox applies only when the section is hidden and the preselection is
            // nothing, a face or an edge.
            return !this.Window.ShowSection
                && (this.CurrentContext.Preselection == null
                || this.CurrentContext.Preselection is INominalFace
                || this.CurrentContext.Preselection is INominalEdge);
        }

        public override void EndDrag(ILine cursorRay)
        {
            this.IsDragging = false;

            // If any slot is active, the first one ends the drag and is removed. The method then
            // returns without completing a session command or clearing snapping.
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                if (handlerData.Handler != null)
                {
                    handlerData.Handler.EndDrag(cursorRay);
                    handlerData.Remove();
                    return;
                }
            }

            // With nothing preselected and an inactive drag host, the mouse operation is reported
            // complete and the status bar point is cleared.
            if (this.CurrentContext.Preselection == null
                && !this.dragHost.IsActive)
            {
                this.pointForStatusBar = null;
                this.OnMouseOperationCompleted(EventArgs.Empty);
                this.mouseOperation = MouseOperation.None;
            }

            // The session command built up by drag-host moves is completed, then draggers and snap
            // state are cleared for the next press.
            this.Window.Session.CompleteCommand(true, false);
            this.dragHost.RemoveDragHandles();

            this.CurrentContext.SnapManager.Clear();
        }

        public override bool AbortMouseOperation()
        {
            // During a click-started interaction, aborting escapes the external handlers, resets
            // the mouse operation and returns true, without aborting a session command.
            if (this.IsClicked)
            {
                this.TrySendProcessEscapeToExternalHandles();
                if (this.MouseOperation != MouseOperation.None)
                {
                    OnMouseOperationAborted(EventArgs.Empty);
                }
                this.mouseOperation = MouseOperation.None;
                this.pointForStatusBar = null;
                this.Window.UpdateScenes();
                return true;
            }

            // Otherwise the pending session command is aborted and the draggers are removed.
            this.Window.Session.AbortCommand(false, false);
            this.dragHost.RemoveDragHandles();
            this.Window.UpdateScenes();


            // Only these three slots are cleared here; the other slots keep their handlers.
            this.leaderShoulderHandlerData.Remove();
            this.leaderSegmentHandlerData.Remove();
            this.dimensionSegmentHandlerData.Remove();

            // Aborting reports true when nothing is preselected, raising the aborted event first
            // if an operation was running, and false otherwise.
            if (this.CurrentContext.Preselection == null)
            {
                if (this.MouseOperation != MouseOperation.None)
                {
                    OnMouseOperationAborted(EventArgs.Empty);
                }
                this.mouseOperation = MouseOperation.None;
                this.pointForStatusBar = null;
                this.Window.UpdateScenes();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Last sketching-plane point under the cursor. It is set in OnMouseMove, cleared when a
        /// mouse operation completes or aborts, and exposed through Coordinates.
        /// </summary>
        private Point3D? pointForStatusBar = null;

        #endregion

        #region ICustomRender Members

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Return true to force a redraw even if the cursor hasn't moved

            // draw the dragger
            this.dragHost.Render(render, pixelSize, highLight);

            // The drag host draws first; after it, only the first active slot that implements
            // ICustomRender draws.
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                if (handlerData.Handler != null)
                {
                    ICustomRender customRender = handlerData.Handler as ICustomRender;
                    if (customRender != null)
                    {
                        customRender.Render(render, pixelSize, highLight);
                        break;
                    }
                }
            }

            return true;
        }

        #endregion

        #region IHasSnapProviders Members

        /// <summary>
        /// Returns the snap points currently being dragged
        /// </summary>
        public ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                // Snap providers come only from the drag host; active external handlers contribute
                // none through this property.
                return this.dragHost.SnapProviders;
            }
        }

        #endregion

        public Point3D? Coordinates
        {
            get
            {
                // Null until a plane point has been recorded.
                if(pointForStatusBar.HasValue)
                {
                    return pointForStatusBar;
                }
                // don't report the origin -- it's confusing and useless
                return null;
            }
        }

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Cleared on every press, so an earlier flip cannot block a later click.
            clearSelectionSet = false; 
            // Only left presses can flip dimension arrows; other buttons leave the flag false.
            if (eventArgs.Button != MouseButtons.Left)
            {
                return;
            }

            // SC-5243
            clearSelectionSet = DimensionUIHelper.TryFlipDimensionArrows(this.Window, this.CurrentContext); 
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {   
            IPlane sketchingPlane = this.CurrentContext.SketchingPlane;
            Point3D point;
            // The status point changes only when a sketching plane exists and the ray meets it;
            // otherwise the previous point is kept.
            if (sketchingPlane != null && sketchingPlane.TryGetPointInPlane(cursorRay.Ray, out point))
            {
                this.pointForStatusBar = point;
            }
            // Raw move events go only to the first active slot.
            foreach (var handlerData in this.GetExternalHandlerDataEnumerator())
            {
                if (handlerData.Handler != null)
                {
                    handlerData.Handler.OnMouseMove(eventArgs, cursorRay);
                    break;
                }
            }
        }

        /// <summary>
        /// Empty and virtual, so a subclass can react to mouse up.
        /// </summary>
        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public bool UpdateSelectionFirst
        {
            get
            {
                return true;
            }
        }

        public override IInteractionContext CurrentContext
        {
            get
            {
                // The handler always works in the window's root context, so every Preselection,
                // SketchingPlane and SnapManager use in this class refers to that context.
                return this.Window.RootContext;
            }
        }
    }
}
