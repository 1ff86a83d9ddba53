/*
 * Identifies one implicit reference note by pairing a moniker for its parent evaluation with a
 * moniker for the original note it was made from. Resolve resolves both, then asks the parent for
 * the implicit note tied to that original note, and returns null if any step fails.
 * ResolveSurvivors wraps that result as a collection of zero or one. Equality, hashing and
 * ResolvesTo all work on the same pair of monikers. Resolvability and the inter-document
 * relationship come from the parent moniker alone.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// These objects can only be resolve against the same document, since relationships
    /// between owners and transactions do not move across documents.
    /// 
    /// This type of moniker will not move across the undo / redo stack.  It refers to
    /// a specific instance of a implicit note.
    /// </summary>
    [Serializable]
    public class ImplicitReferenceNoteMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Resolves to the parent that owns the implicit notes.
        /// </summary>
        private IMoniker<IEvaluation> evaluationMoniker;
        /// <summary>
        /// Resolves to the note the implicit note was made from.
        /// </summary>
        private IMoniker<INote> originalNoteMoniker;

        public ImplicitReferenceNoteMoniker(IMoniker<IEvaluation> evaluationMoniker, IMoniker<INote> originalNoteMoniker)
        {
            this.evaluationMoniker = evaluationMoniker;

            this.originalNoteMoniker = originalNoteMoniker;
        }

        protected ImplicitReferenceNoteMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            // Requires the same generic type, so monikers with different TEvaluation never compare
            // equal even over the same pair.
            ImplicitReferenceNoteMoniker<TEvaluation> other = obj as ImplicitReferenceNoteMoniker<TEvaluation>;

            if (other == null)
            {
                return false;
            }

            // implicit note properties should always have a one to one relationship

            return evaluationMoniker.Equals(other.evaluationMoniker)
                && originalNoteMoniker.Equals(other.originalNoteMoniker);
        }

        public override int GetHashCode()
        {
            // Combines the same two monikers Equals compares, so equal instances hash alike.
            return evaluationMoniker.GetHashCode()
                ^ originalNoteMoniker.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // The parent must implement IInplicitReferenceNoteParent; any other evaluation
            // resolves to null.
            IInplicitReferenceNoteParent inplicitReferenceNoteParent = evaluationMoniker.Resolve(context) as IInplicitReferenceNoteParent;

            if (inplicitReferenceNoteParent == null)
            {
                return null;
            }

            INote originalNote = originalNoteMoniker.Resolve(context);

            if (originalNote == null)
            {
                return null;
            }

            IImplicitReferenceNote implicitReferenceNote;

            // The parent looks up the implicit note for this original note; no match gives null.
            if (inplicitReferenceNoteParent.TryGetImplicitReferenceNote(originalNote, out implicitReferenceNote))
            {
                return implicitReferenceNote;
            }

            return null;
        }

        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation value = Resolve(context);

            if (value == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            // A single-element array holding the resolved note.
            return new IEvaluation[] { value };
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Anything other than an implicit reference note cannot match.
            IImplicitReferenceNote implicitReferenceNote = eval as IImplicitReferenceNote;

            if (implicitReferenceNote == null)
            {
                return false;
            }

            // Compares monikers with Equals, so equal but distinct moniker objects match here.
            return object.Equals(implicitReferenceNote.Parent.Moniker, evaluationMoniker)
                && object.Equals(implicitReferenceNote.OriginalNote.Moniker, originalNoteMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the parent moniker is checked; the original note moniker is not consulted.
            return evaluationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // A null parent moniker means no inter-document relationship.
                return evaluationMoniker != null && evaluationMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return evaluationMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Carries the same two monikers over, so the converted moniker resolves to the same
            // note.
            return new ImplicitReferenceNoteMoniker<TOtherEvaluation>(evaluationMoniker, originalNoteMoniker);
        }
    }
}
