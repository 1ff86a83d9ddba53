/*
 * Extension methods that find the notes a note's leaders point to, attach a note's placement to
 * another note (its frame master) or detach it, list the chain of frame masters, and decide
 * whether a note may be attached to a frame master or a drawing view. Attaching stores the master
 * and a matrix between the two frames, and detaching restores the note's own frame. The
 * eligibility checks should be called first, because the master check walks the chain of masters
 * so that a note cannot become its own ancestor.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public static class NoteExtensions
    {
        /// <summary>
        /// For each leader child, the walk stops at the first external terminal point that
        /// references a point on an attachment curve, so each leader yields at most one note. That
        /// note is the first determinant resolved in this note's context, cast with as.
        /// </summary>
        public static IEnumerable<INote> GetAttachmentNotes(this INote note)
        {
            foreach (ILeader leader in note.GetChildren<ILeader>())
            {
                foreach (var point in leader.WalkPoints<IExternalTerminalLeaderPoint>())
                {
                    if (point.PointReference is PointOnAttachmentCurve ptOnAtt)
                    {
                        INote nt = ptOnAtt.Determinants(note.Context).First() as INote;
                        yield return nt;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Enumeration is lazy, so returning inside the loop stops the search at the first leader
        /// that yields a note. The out value stays null when none does.
        /// </summary>
        public static bool TryGetPrimaryAttachmentNote(this INote note, out INote primaryAttachmentNote)
        {
            primaryAttachmentNote = null;

            foreach (INote attachmentNote in GetAttachmentNotes(note))
            {
                primaryAttachmentNote = attachmentNote;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The note's frame is read before FrameMaster is assigned, so the matrix describes the
        /// placement the note had before attaching. Both frames are moved by the master's model
        /// transform before the frame-to-frame matrix is computed.
        /// </summary>
        public static bool TryAttachNoteToFrameMaster(this INote note, INote frameMaster)
        {
            if (!CanBeAttachedToFrameMaster(note, frameMaster))
            {
                return false;
            }

            var frameMasterTransformFromModel = frameMaster.TransformFromModel;
            var noteFrame = note.Frame;
            note.Definition.FrameMaster = frameMaster;
            var matrix = Matrix.CreateTransformFromFrameToFrame(frameMaster.Frame.CreateTransformedCopy(frameMasterTransformFromModel), noteFrame.CreateTransformedCopy(frameMasterTransformFromModel));
            note.Definition.TransformFromFrameMaster = matrix;
            return true;
        }

        /// <summary>
        /// The current frame is captured before the master and matrix are cleared, then assigned
        /// back, so the note keeps its placement once it no longer follows a master.
        /// </summary>
        public static bool TryDetachNoteFromFrameMaster(this INote note)
        {
            if (note == null || note is IImplicitAnnotation || note.Definition == null || note.Definition.FrameMaster == null)
            {
                return false;
            }

            var frame = note.Frame;
            note.Definition.FrameMaster = null;
            note.Definition.TransformFromFrameMaster = null;
            note.Frame = frame;
            return true;
        }

        /// <summary>
        /// Rejects nulls, notes without definitions, occurrences, implicit annotations and notes
        /// inside dimension presentations or sheet metal text.
        /// </summary>
        public static bool CanBeAttachedToFrameMaster(this INote note, INote frameMaster)
        {
            if ((note == null) || (frameMaster == null)
                || (note.Definition == null) || (frameMaster.Definition == null)
                || note is IOccurrence || frameMaster is Occurrence
                || note is IImplicitAnnotation
                || note.GetParent<IDimensionPresentation>() != null
                || note.Parent is ISheetMetalText)
            {
                return false;
            }

            // This walks up from the proposed master and stops at null or an implicit annotation.
            // For example, if A's master is B and B is being attached to A, fm is A, then B, which
            // equals the note, so the method returns false.
            for (INote fm = frameMaster; fm != null && !(fm is IImplicitAnnotation); fm = fm.Definition.FrameMaster)
            {
                if (fm == note)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Yields the nearest master first and then that master's masters in turn, ending at a note
        /// whose definition has no master.
        /// </summary>
        public static IEnumerable<INote> GetAllFrameMasters(this INote note)
        {
            INote frameMaster = note?.Definition?.FrameMaster;
            if (frameMaster != null)
            {
                yield return frameMaster;
                foreach (INote subFrameMaster in frameMaster.GetAllFrameMasters())
                {
                    yield return subFrameMaster;
                }
            }
        }

        /// <summary>
        /// Returns true at the first feature control frame symbol among the slaves. When
        /// featureControlFrameSymbolOnly is set, any other first slave returns false at once. A
        /// datum feature symbol returns true unless the parent is a dimension presentation whose
        /// display is linear. Other slaves are skipped.
        /// </summary>
        public static bool EnforceHorizontalDimensionText(this IAnnotation annotation, bool featureControlFrameSymbolOnly = false)
        {
            foreach (var slave in annotation.Slaves)
            {
                if (slave is IFeatureControlFrameSymbol)
                {
                    return true;
                }
                else if (featureControlFrameSymbolOnly)
                {
                    return false;
                }
                else if (slave is IDatumFeatureSymbol)
                {
                    var dimensionRep = annotation.Parent as IDimensionPresentation;
                    return dimensionRep == null || !(dimensionRep.CalculateDisplay() is ILinearDimensionDisplay);
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same note checks as the frame master test, and also requires both objects alive
        /// and the view's bounding box under the identity matrix to be non-empty.
        /// </summary>
        public static bool CanBeAttachedToDrawingView(this INote note, IAnnotationView view)
        {
            if (!note.IsAlive() || !view.IsAlive()
                || note.Definition == null
                || note is IOccurrence || view.GetBoundingBox(Matrix.Identity).IsEmpty
                || note is IImplicitAnnotation
                || note.GetParent<IDimensionPresentation>() != null
                || note.Parent is ISheetMetalText)
            {
                return false;
            }

            return true;
        }
    }
}
