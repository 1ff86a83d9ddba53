using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Represents helper methods used regarding block CAD element UI
    /// </summary>
    public static class BlockUIHelper
    {
        /// <summary>
        /// An attempt to get a plane that fully contains all primary and secondary selection entities
        /// </summary>
        /// <param name="evals">Evals of interest</param>
        /// <param name="plane">Plane fully containing primary and secondary selection entities</param>
        /// <returns>If false then no plane exists</returns>
        public static bool IsPlanarSet(ICollection<IEvaluation> evals, out IPlane plane)
        {
            // The out value defaults to the XY plane, so callers must check the return value
            // before using it.
            plane = Plane.PlaneXY;
            int totalElements = 0;

            if (evals == null || evals.Count <= 0)
            {
                return false;
            }

            List<ITrimmedCurve> lines = new List<ITrimmedCurve>();
            List<IAnnotation> notes = new List<IAnnotation>();

            foreach (ISketchCurve eval in evals.Filter<ISketchCurve>())
            {
                lines.Add(eval.TrimmedCurve);
                totalElements++;
            }

            foreach (INote eval in evals.Filter<INote>())
            {
                notes.Add(eval);
                totalElements++;
            }

            foreach (IBlockInstance eval in evals.Filter<IBlockInstance>())
            {
                // Block instances are checked through their annotation parent plane, like notes.
                notes.Add(eval);
                totalElements++;
            }

            // Any selected entity that is not a sketch curve, note or block instance makes the set
            // non-planar, because it was not counted above.
            if (totalElements != evals.Count)
            {
                return false;
            }

            IPlane planeFromLines = null;
            if (lines.Count > 0 && !TrimmedCurve.IsPlanarSet(lines, out planeFromLines))
            {
                return false;
            }

            IPlane planeFromNotes = null;
            if (notes.Count > 0 && !IsPlanarSet(notes, out planeFromNotes))
            {
                return false;
            }

            // Curves and notes each produced a plane; they must describe the same plane for the
            // whole set to be planar.
            if (planeFromLines != null && planeFromNotes != null && Plane.EqualForms(planeFromLines, planeFromNotes))
            {
                plane = planeFromNotes;
                return true;
            }
            
            // Only one of the two groups was present, so its plane is the answer. If both were
            // present but differed, the method falls through and returns false.
            if (planeFromLines == null)
            {
                if (planeFromNotes == null)
                {
                    return false;
                }

                plane = planeFromNotes;
                return true;
            }

            if (planeFromNotes == null)
            {
                plane = planeFromLines;
                return true;
            }

            return false;
        }

        /// <summary>
        /// An attempt to get a plane that fully contains all the selected notes
        /// </summary>
        /// <param name="annotations">Annotations of interest</param>
        /// <param name="plane">Plane fully containing all selected annotations</param>
        /// <returns>If false then no plane exists</returns>
        public static bool IsPlanarSet(ICollection<IAnnotation> annotations, out IPlane plane)
        {
            plane = Plane.PlaneXY;
            if (annotations == null || annotations.Count <= 0)
            {
                return false;
            }

            IPlane checkPlane = null;

            // Notes with no resolvable parent plane are skipped and do not constrain the result.
            // If none resolve, checkPlane stays null and the method returns false.
            foreach (IAnnotation note in annotations)
            {
                if (DimensionHelper.TryGetParentPlane(note, out IPlane notePlane))
                {
                    if (checkPlane == null)
                    {
                        checkPlane = notePlane;
                    }
                    else if (!Plane.EqualForms(checkPlane, notePlane))
                    {
                        // Clearing checkPlane marks the set as non-planar for the check below.
                        checkPlane = null;
                        break;
                    }
                }
            }

            if (checkPlane != null)
            {
                plane = checkPlane;
                return true;
            }

            return false;
        }

        /// <summary>
        /// An attempt to get a plane that fully contains all primary and secondary selection entities
        /// </summary>
        /// <param name="primarySelection">Primary selection</param>
        /// <param name="secondarySelection">Secondary selection</param>
        /// <param name="outputPrimary">Entities from <paramref name="primarySelection" /> that are suitable for
        /// adding to a block</param>
        /// <param name="outputSecondary">Entities from <paramref name="secondarySelection" /> that are suitable for
        /// adding to a block</param>
        public static bool HasObjectsSuitableForBlocks(
            ICollection<IEvaluation> primarySelection,
            ICollection<IEvaluation> secondarySelection,
            out IList<IEvaluation> outputPrimary,
            out IList<IEvaluation> outputSecondary)
        {
            outputPrimary = EmptyList<IEvaluation>.Default;
            outputSecondary = EmptyList<IEvaluation>.Default;

            if (primarySelection == null || secondarySelection == null)
            {
                return false;
            }

            outputPrimary = new List<IEvaluation>();
            foreach (IEvaluation eval in primarySelection)
            {
                if (eval is ISketchCurve sketchCurve)
                {
                    outputPrimary.Add(sketchCurve);
                }
                else if (eval is INote note)
                {
                    outputPrimary.Add(note);
                }
                else if (eval is IBlockInstance blockInstance)
                {
                    outputPrimary.Add(blockInstance);
                }
                else if (eval is IDrawingView view)
                {
                    outputPrimary.Add(view);
                }
            }

            outputSecondary = new List<IEvaluation>();
            foreach (IEvaluation eval in secondarySelection)
            {
                // A note in both selections is moved from the primary list to the secondary one,
                // so the same note never appears in both outputs.
                if (eval is INote note)
                {
                    if (outputPrimary.Contains(note))
                    {
                        outputPrimary.Remove(note);
                    }

                    outputSecondary.Add(note);
                }
            }

            return outputPrimary.Count > 0 || outputSecondary.Count > 0;
        }

        /// <summary>
        /// An attempt to create a block
        /// </summary>
        /// <param name="window">Active window</param>
        /// <param name="parent">Parent Presentation</param>
        /// <param name="primarySelection">Sketch curves or notes</param>
        /// <param name="variableNotes">Subset of notes</param>
        /// <param name="origin">Origin of the new block</param>
        /// <param name="cosmeticSpace">Block's cosmetic space</param>
        /// <param name="referenceTextHeight">Text height used in reference viewing model space. If null,
        /// the value will be derived from the model space text height.</param>
        /// <param name="useOriginalColor">Whether to override object's color when adding to block</param>
        /// <param name="projectionPlane">Plane entities and notes are projected onto before added to block</param>
        /// <param name="attachmentMethod">Method used to define the attachment frame of the blocks</param>
        /// <param name="block">Resultant block</param>
        /// <returns>Success of creating block</returns>
        public static bool TryCreateBlock(
            IInteractionWindow window,
            IPresentation parent,
            ICollection<IEvaluation> primarySelection,
            ICollection<IEvaluation> variableNotes,
            IFrame origin,
            CosmeticSpaceType cosmeticSpace,
            double? referenceTextHeight,
            bool useOriginalColor,
            IPlane projectionPlane,
            AttachmentMethod attachmentMethod,
            out IBlock block)
        {
            block = null;

            if (primarySelection == null || variableNotes == null || projectionPlane == null)
            {
                return false;
            }

            List<ISketchCurve> lines = new List<ISketchCurve>();
            List<INote> notes = new List<INote>();
            List<IBlockInstance> instances = new List<IBlockInstance>();
            List<IDrawingView> views = new List<IDrawingView>();
            List<INote> varNotes = new List<INote>();
            Matrix transformToFrame = Matrix.CreateTransformToFrame(origin);

            foreach (IEvaluation eval in primarySelection)
            {
                if (eval is ISketchCurve sketchCurve)
                {
                    lines.Add(sketchCurve);
                }
                else if (eval is INote note)
                {
                    notes.Add(note);
                }
                else if (eval is IBlockInstance instance)
                {
                    instances.Add(instance);
                }
                else if (eval is IDrawingView view)
                {
                    views.Add(view);
                }
            }

            foreach (IEvaluation eval in variableNotes)
            {
                if (eval is INote note)
                {
                    // Variable notes take precedence, so a note selected in both lists is added
                    // only once, as a variable note.
                    if (notes.Contains(note))
                    {
                        notes.Remove(note);
                    }

                    varNotes.Add(note);
                }
            }

            List<ITrimmedCurve> viewCurves = new List<ITrimmedCurve>();

            foreach (IDrawingView view in views)
            {
                var curves = GetCurvesFromView(window, view);
                if (curves.Count >= 1)
                {
                    viewCurves.AddRange(curves);
                }
            }

            // A block is created only when at least one item will be added. Block instances are
            // counted here but are not added below.
            if (lines.Count < 1 && notes.Count < 1 && varNotes.Count < 1
                && instances.Count < 1 && viewCurves.Count < 1)
            {
                return false;
            }

            block = Block.Create(parent, cosmeticSpace, referenceTextHeight, useOriginalColor, attachmentMethod);

            if (block == null)
            {
                return false;
            }

            foreach (ISketchCurve line in lines)
            {
                TryAddSketchCurveToBlock(window.VisualOverrides, line, block, parent, transformToFrame, projectionPlane);
            }

            foreach (INote note in notes)
            {
                // A scale of 1.0 is passed because new blocks are built from model space objects
                // with no instance scaling.
                TryAddNoteToBlock(note, block, transformToFrame, 1.0, projectionPlane);
            }

            // View curves are already in the view plane and are not projected onto
            // projectionPlane.
            TryAddCurvesToBlock(viewCurves, block, transformToFrame, parent);

            foreach (INote varNote in varNotes)
            {
                TryAddVarNoteToBlock(varNote, block, transformToFrame, 1.0, projectionPlane);
            }

            return true;
        }

        /// <summary>
        /// An attempt to add an evaluation to a block
        /// </summary>
        /// <param name="window">Active window</param>
        /// <param name="eval">Evaluation to add to the block</param>
        /// <param name="blockInstance">Block we wish to add the evaluation to</param>
        /// <param name="varNote">Whether this note is a variable note</param>
        /// <param name="projectionPlane">Plane the evaluation is projected onto before added to block</param>
        public static void TryAddObjectToBlock(IInteractionWindow window, IEvaluation eval, IBlockInstance blockInstance, bool varNote, IPlane projectionPlane)
        {
            // The instance's transform locates the master block's frame, so added objects land at
            // the same visible position.
            Matrix transform = ((ITransformInstance)blockInstance).Transform;
            TryAddObjectToBlock(window, eval, ((IBlock)blockInstance.BlockOccurrence).GetMaster<IBlock>(), transform, varNote, ((IAnnotation)blockInstance).TransformFromModelScale, projectionPlane);
        }

        /// <summary>
        /// An attempt to add an evaluation to a block
        /// </summary>
        /// <param name="window">Active window</param>
        /// <param name="eval">Evaluation to add to the block</param>
        /// <param name="block">Block we wish to add the evaluation to</param>
        /// <param name="transformToFrame">How we will transform the evaluation relative to the origin/frame of the block</param>
        /// <param name="varNote">Whether this note is a variable note</param>
        /// <param name="scale">Scale the note's view space values by this amount</param>
        /// <param name="projectionPlane">Plane the evaluation is projected onto before added to block</param>
        public static void TryAddObjectToBlock(IInteractionWindow window, IEvaluation eval, IBlock block, Matrix transformToFrame, bool varNote, double scale, IPlane projectionPlane)
        {
            if (eval == null || projectionPlane == null)
            {
                return;
            }

            if (varNote)
            {
                // A variable note request is forwarded as a note. A non-note eval then becomes
                // null and is ignored.
                TryAddVarNoteToBlock(eval as INote, block, transformToFrame, scale, projectionPlane);
            }
            else if (eval is INote)
            {
                TryAddNoteToBlock(eval as INote, block, transformToFrame, scale, projectionPlane);
            }
            else if (eval is IDrawingView)
            {
                TryAddViewToBlock(window, eval as IDrawingView, block, transformToFrame, block.Parent);
            }
            else if (eval is ISketchCurve)
            {
                TryAddSketchCurveToBlock(window.VisualOverrides, eval as ISketchCurve, block, block.Parent, transformToFrame, projectionPlane);
            }
        }

        /// <summary>
        /// Get the curves associated with the <paramref name="view" /> 
        /// </summary>
        /// <param name="window">Window where the view resides</param>
        /// <param name="view">View we wish to get the curves data from</param>
        /// <returns>View's curves</returns>
        public static ICollection<ITrimmedCurve> GetCurvesFromView(IInteractionWindow window, IDrawingView view)
        {
            if (window == null || view == null || view.IsDeleted)
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }

            // A set is used so the view and its aligned sub-views are each projected only once.
            Set<IDrawingView> views = new Set<IDrawingView>() { view };

            foreach (IDrawingView subView in DrawingViewHelper.GetAllAlignedSubViews(view))
            {
                views.Add(subView);
            }

            List<ITrimmedCurve> results = new List<ITrimmedCurve>();

            foreach (IDrawingView subView in views)
            {
                foreach (ITrimmedCurve curve in ProjectToSketchTool.ProjectDrawingView(window.ActiveView, subView))
                {
                    results.Add(curve);
                }
            }

            return results;
        }

        /// <summary>
        /// An attempt to add curves to a block
        /// </summary>
        /// <param name="curves">Curves we wish to add to the block</param>
        /// <param name="block">Block we wish to add the curves to</param>
        /// <param name="transformToFrame">How we will transform the curves relative to the origin/frame of the block</param>
        /// <param name="presentation">Document's presentation</param>
        public static void TryAddCurvesToBlock(ICollection<ITrimmedCurve> curves, IBlock block, Matrix transformToFrame, IPresentation presentation)
        {
            foreach (ITrimmedCurve curve in curves)
            {
                SketchCurveCreationInfo info = new SketchCurveCreationInfo(block, presentation.DefaultLayer);
                // Curves are mapped into block coordinates with the inverse frame transform, like
                // notes and sketch curves.
                ITrimmedCurve transformedCurvedCopy = TrimmedCurve.Create(curve, transformToFrame.Inverse);
                SketchCurve.CreateComplete(info, transformedCurvedCopy);
            }
        }

        /// <summary>
        /// An attempt to add views to a block
        /// </summary>
        /// <param name="window">Window the specified <paramref name="view"/> resides within</param>
        /// <param name="view">View we wish to add to the block</param>
        /// <param name="block">Block we wish to add the views to</param>
        /// <param name="transformToFrame">How we will transform the views relative to the origin/frame of the block</param>
        /// <param name="presentation">Document's presentation</param>
        public static void TryAddViewToBlock(IInteractionWindow window, IDrawingView view, IBlock block, Matrix transformToFrame, IPresentation presentation)
        {
            ICollection<ITrimmedCurve> curves = GetCurvesFromView(window, view);

            // A view that yields no curves adds nothing to the block.
            if (curves.Count < 1)
            {
                return;
            }

            TryAddCurvesToBlock(curves, block, transformToFrame, presentation);
        }

        /// <summary>
        /// An attempt to add a note to a block's variable notes collection
        /// </summary>
        /// <param name="note">Note we wish to add to the block</param>
        /// <param name="block">Block we wish to add the note to</param>
        /// <param name="transformToFrame">How we will transform the note relative to the origin/frame of the block</param>
        /// <param name="scale">Scale factor applied to the note's view space values</param>
        /// <param name="projectionPlane">Plane the note is projected onto before added to block</param>
        public static void TryAddVarNoteToBlock(INote note, IBlock block, Matrix transformToFrame, double scale, IPlane projectionPlane)
        {
            if (note == null || projectionPlane == null)
            {
                return;
            }

            INote newNote = TryAddNoteToBlock(note, block, transformToFrame, scale, projectionPlane);

            if (newNote != null)
            {
                // Only a successfully created copy is registered as a variable note original.
                block.VariableNoteOriginals.Add(newNote);
            }
        }

        /// <summary>
        /// An attempt to add a note to a block
        /// </summary>
        /// <param name="note">Note we wish to add to the block</param>
        /// <param name="block">Block we wish to add the note to</param>
        /// <param name="transformToFrame">How we will transform the note relative to the origin/frame of the block</param>
        /// <param name="scale">Scale factor applied to the note's view space values</param>
        /// <param name="projectionPlane">Plane the note is projected onto before added to block</param>
        public static INote TryAddNoteToBlock(INote note, IBlock block, Matrix transformToFrame, double scale, IPlane projectionPlane)
        {
            if (note == null || projectionPlane == null)
            {
                return null;
            }

            IFrame frame = ((IAnnotation)note).Frame;

            if (frame == null)
            {
                return null;
            }

            // If the note's normal is not parallel to the plane normal, its axes are flattened
            // onto the plane. When DirX is perpendicular to the plane it collapses to zero, so the
            // frame is rebuilt from the flattened DirY and the plane normal instead.
            if (!frame.DirZ.IsParallelTo(projectionPlane.DirZ))
            {
                Direction dirX = frame.DirX.RemoveComponent(projectionPlane.DirZ);
                Direction dirY = frame.DirY.RemoveComponent(projectionPlane.DirZ);

                if (dirX.IsZero)
                {
                    // DirX is derived as dirY x planeNormal, so the new frame stays right-handed
                    // with its Z along the plane normal.
                    frame = new Frame(projectionPlane.ProjectPoint(frame.Origin).Point, Direction.Cross(dirY, projectionPlane.DirZ), dirY);
                }
                else
                {
                    // DirY is derived as planeNormal x dirX, discarding the flattened DirY so the
                    // axes stay orthogonal even when the original frame was tilted.
                    frame = new Frame(projectionPlane.ProjectPoint(frame.Origin).Point, dirX, Direction.Cross(projectionPlane.DirZ, dirX));
                }
            }
            else
            {
                // A parallel note keeps its orientation and only its origin moves onto the plane.
                frame = new Frame(projectionPlane.ProjectPoint(frame.Origin).Point, frame.DirX, frame.DirY);
            }

            Debug.Assert(transformToFrame.IsInvertible);

            // The frame is expressed in block coordinates by applying the inverse of the block's
            // frame transform, which is why the transform must be invertible.
            IEvaluatedAnnotationFrame newFrame = AnnotationFrameFactory.CreateFreeFrame(block, frame.CreateTransformedCopy(transformToFrame.Inverse));
            INote newNote = Note.CreateCopy(note, block, newFrame);
            
            // The copy's view space values are converted by the source note's model scale times
            // the caller's factor, so text keeps its size when moved into block space.
            newNote.ScaleViewSpaceValues((((IAnnotation)note).TransformToModelScale) * scale, false);

            // The master's override color is copied explicitly because the copy would otherwise
            // not carry it.
            if (note.GetMaster<INote>() is IHasMasterColor originalColor)
            {
                newNote.SetColor(originalColor.MasterOverrideColor, null);
            }

            return newNote;
        }

        /// <summary>
        /// An attempt to add curves to a block
        /// </summary>
        /// <param name="overrides">Window's visual overrides</param>
        /// <param name="curve">Curve we wish to add to the block</param>
        /// <param name="block">Block we wish to add the curve to</param>
        /// <param name="presentation">Document's presentation</param>
        /// <param name="transformToFrame">How we will transform the curve relative to the origin/frame of the block</param>
        /// <param name="projectionPlane">Plane used for projecting the line primitives onto</param>
        public static void TryAddSketchCurveToBlock(IHasVisualOverride overrides, ISketchCurve curve, IBlock block, IPresentation presentation, Matrix transformToFrame, IPlane projectionPlane)
        {
            if (curve == null || projectionPlane == null)
            {
                return;
            }

            SketchCurveCreationInfo info = new SketchCurveCreationInfo(curve, block, presentation.DefaultLayer, curve.GetColor(overrides));
            ITrimmedCurve projCurve = OblaLio.Modeler.ProjectionHelper.ProjectTrimmedCurve(curve.TrimmedCurve, projectionPlane);

            // Projected curve cannot be null
            if (projCurve == null)
            {
                return;
            }

            // Remove tiny curves that are not points
            if (projCurve.GetCurve<IPointCurve>() == null && OblaLio.Geometry.TrimmedCurve.IsTiny(projCurve, Accuracy.LengthAccuracy))
            {
                return;
            }

            // The transform is applied after projection, so projectionPlane is given in the same
            // space as the source curve.
            projCurve = OblaLio.Geometry.TrimmedCurve.Create(projCurve, transformToFrame.Inverse);
            ISketchCurve newCurve = SketchCurve.CreateComplete(info, projCurve);

            if (newCurve != null)
            {
                // Line style and weight are resolved through the window's overrides, so the block
                // keeps the look the user saw.
                newCurve.LineStyle = curve.GetLineStyle(overrides);
                newCurve.LineWeight = curve.GetLineWeight(overrides, false);
            }
        }

        /// <summary>
        /// Get the block instance eligible for editing
        /// </summary>
        /// <param name="window">Active window</param>
        /// <returns>Block instance eligible for editing</returns>
        public static IBlockInstance GetSelectedBlockInstanceForEdit(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            IRootContext rc = window.RootContext;

            if (rc == null)
            {
                return null;
            }

            CreateBlockTool tool = window.ActiveTool as CreateBlockTool;

            IBlockInstance blockInstance = null;

            // While the create-block tool is active, its workflow's chosen instance wins over the
            // current selection.
            if (tool != null)
            {
                blockInstance = tool.WorkflowManager.SelectedBlockInstance;
            }
            else
            {
                blockInstance = BlockHelper.GetBlockInstance(rc.SingleSelection);
            }

            return blockInstance;
        }

        /// <summary>
        /// An attempt to see if the "edit selected block" command is enabled
        /// </summary>
        /// <param name="blockInstance">Block we wish to edit</param>
        /// <returns>Whether we can edit the block or not</returns>
        public static bool IsEditSelectedBlockCommandEnabled(out IBlockInstance blockInstance)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return TryGetHelper.Failed(out blockInstance);
            }

            IRootContext rc = window.RootContext;
            if (rc == null)
            {
                return TryGetHelper.Failed(out blockInstance);
            }

            // Editing is disabled while the create-block tool is running.
            if (window.ActiveTool is CreateBlockTool)
            {
                return TryGetHelper.Failed(out blockInstance);
            }

            var sel = rc.PreselectionOrSingleSelection;

            blockInstance = sel as IBlockInstance;

            // Preselection is considered before selection, and deleted instances are rejected.
            return blockInstance != null && !blockInstance.IsDeleted;
        }
    }
}
