/*
 * Supplies an annotation's evaluated frame by following a moniker to a note and reusing that
 * note's frame, so the annotation moves with the note. The frame is recomputed on each evaluation:
 * the moniker is resolved in the annotation's context and the note frame is transformed with the
 * annotation's model-scale transform. Validity, determinants, dependency checks and movement
 * constraints all resolve the same note. When the moniker or the note is missing, the frame is
 * reported as invalid, not relative to a reference, not rotatable and not translatable. Remapped
 * copies point at the remapped note, and copying fails when the note cannot be remapped.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing {
	[Serializable]
	public sealed class EvaluatedAnnotationFrameProxy : EvaluatedAnnotationFrameBase {
		/// <summary>
		/// This is the only state the proxy holds, and it is readonly, so every remap creates a new
		/// proxy.
		/// </summary>
		private readonly IMoniker<INote> noteMoniker;

		#region Constructors & Cloning
		/// <summary>
		/// Keeps the note's moniker rather than the note, so the frame follows whatever the moniker
		/// resolves to later.
		/// </summary>
		public EvaluatedAnnotationFrameProxy(INote note) {
			this.noteMoniker = note.Moniker;
		}
		public EvaluatedAnnotationFrameProxy(IMoniker<INote> noteMoniker) {
			this.noteMoniker = noteMoniker;
		}
		private EvaluatedAnnotationFrameProxy() { }

		#endregion

		/// <summary>
		/// Makes the owning annotation update so it picks up the note's current frame; the update
		/// is skipped for a null owner.
		/// </summary>
		public override void OnAnnotationUpdatedOutsideCommand(IAnnotation owner) {
			base.OnAnnotationUpdatedOutsideCommand(owner);

			// We may not be resolvable. 
			if (owner != null)
				owner.Update();
		}

		/// <summary>
		/// Returns this instance unchanged and ignores the frame and selection tolerance passed in,
		/// because the position always comes from the note.
		/// </summary>
		protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps) {
			return this;
		}
		public override bool IsValid(IDocument doc) {
			if (noteMoniker == null)
				return false;
			return noteMoniker.IsResolvable(doc, null);
		}
		/// <summary>
		/// Reports success only while the note moniker still resolves in the definition's document;
		/// nothing else is updated.
		/// </summary>
		public override bool Update(IAnnotationDef def) {
			if (noteMoniker == null)
				return false;
			return noteMoniker.IsResolvable(def.Document, null);
		}

		protected override IFrame DoGetEvaluatedObject(IAnnotation parent) {
			if (noteMoniker == null)
				return null;
			// We need to obtain the evaluated frame of the source notation.
			// Normally, the evaluated frame is in model space
			INote note = noteMoniker.Resolve(parent.Context);
			if (note == null)
				return null;
			IFrame noteFrame = note.Frame; // Thus, we need to multiply it with the frame of the parent annotation.
			// Combines the note frame with the parent's TransformToModelScale, and the result is
			// expressed as a frame relative to Frame.World.
			Matrix mat = Annotation.CreateTransformToModel(parent.TransformToModelScale, noteFrame);
			return new Frame(Frame.World, mat);
		}

		/// <summary>
		/// Adds the note, plus the drawing view holding it when there is one, to the base
		/// determinants so that changes to either re-evaluate the annotation. If the note does not
		/// resolve, only the base list is returned.
		/// </summary>
		protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent) {
			INote note = noteMoniker.Resolve(parent.Context);
			if (note != null) {
				IDrawingView view = DrawingViewHelper.TryGetView(note);
				if (view != null) {
					return CollectionHelper.CreateNonNull<IEvaluation>(Walk.Over<IEvaluation>(
													base.DoGetDeterminants(parent),
													new IEvaluation[] { note },
													new IEvaluation[] { view }));
				}
				return CollectionHelper.CreateNonNull(Walk.Over<IEvaluation>(base.DoGetDeterminants(parent), note));
			}
			return CollectionHelper.CreateNonNull(Walk.Over<IEvaluation>(base.DoGetDeterminants(parent)));
		}

		/// <summary>
		/// True when the resolved note is the candidate itself; otherwise the base class decides.
		/// </summary>
		public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant) {
			// Get annotation frame
			INote note = noteMoniker.Resolve(owner.Context);
			if (note != null && note == possibleDeterminant)
				return true;
			if (base.IsDependentOn(owner, possibleDeterminant))
				return true;
			return false;
		}

		#region ICopyRemappable

		public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy) {
			// Fails and leaves the copy at the TryGetHelper default when there is no moniker, when
			// the note does not resolve in the old context, or when the delegate returns something
			// that is not a note.
			INote note = noteMoniker == null ? null : noteMoniker.Resolve(myOldContext);
			INote newNote = note == null ? null : remapDelegate(note) as INote;
			if (newNote == null) {
				TryGetHelper.Failed(out copy);
				return false;
			}
			// Both remaps refer the copy to the note the remap delegate gives.
			copy = new EvaluatedAnnotationFrameProxy(newNote.GetTargetMoniker(myNewContext));
			return true;
		}
		#endregion

		#region ICopyRemappable
		public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy) {
			// Remaps the moniker itself without resolving it; a null or non-note result makes the
			// copy fail.
			IMoniker<INote> newMoniker = noteMoniker == null ? null : remapDelegate(noteMoniker) as IMoniker<INote>;
			if (newMoniker == null) {
				TryGetHelper.Failed(out copy);
				return false;
			}
			copy = new EvaluatedAnnotationFrameProxy(newMoniker);
			return true;
		}
		#endregion

		#region MovementConstraints

		/// <summary>
		/// Resolves the note and asks the note's own evaluated frame, passing this owner. Any
		/// missing link in that chain gives false.
		/// </summary>
		protected override bool IsRelativeToReferenceCore(IAnnotation owner) {
			if (noteMoniker == null)
				return false;
			INote note = noteMoniker.Resolve(owner.Context);
			if (note == null)
				return false;
			IEvaluatedAnnotationFrame evaluatedAncestorFrame = note.EvaluatedFrame;
			if (evaluatedAncestorFrame == null)
				return false;
			return evaluatedAncestorFrame.IsRelativeToReference(owner);
		}

		/// <summary>
		/// Uses the same chain as the reference check, asking about rotation.
		/// </summary>
		protected override bool CanBeRotatedCore(IAnnotation owner) {
			if (noteMoniker == null)
				return false;
			INote note = noteMoniker.Resolve(owner.Context);
			if (note == null)
				return false;
			IEvaluatedAnnotationFrame evaluatedAncestorFrame = note.EvaluatedFrame;
			if (evaluatedAncestorFrame == null)
				return false;
			return evaluatedAncestorFrame.CanBeRotated(owner);
		}

		/// <summary>
		/// Uses the same chain as the reference check, asking about translation.
		/// </summary>
		protected override bool CanBeTranslatedCore(IAnnotation owner) {
			if (noteMoniker == null)
				return false;
			INote note = noteMoniker.Resolve(owner.Context);
			if (note == null)
				return false;
			IEvaluatedAnnotationFrame evaluatedAncestorFrame = note.EvaluatedFrame;
			if (evaluatedAncestorFrame == null)
				return false;
			return evaluatedAncestorFrame.CanBeTranslated(owner);
		}

		#endregion
	}
}
