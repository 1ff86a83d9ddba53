/*
 * Identifies an implicit note by a pair of monikers, one for its dimension presentation and one
 * for the original note, and rebuilds the note when asked. Resolve and ResolveSurvivors resolve
 * the monikers against an eval context and wrap the results in new ImplicitNote objects. Equals,
 * GetHashCode and ResolvesTo compare the two monikers, not resolved notes. Inter-document
 * questions are answered from the dimension presentation moniker alone.
 */
using System;
using System.Collections.Generic;

using SC = OblaLio;

namespace OblaLio
{
	[Serializable]
	public class ImplicitNoteMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		IMoniker<IDimensionPresentation> dimPresentationMoniker;
		IMoniker<SC.Annotations.INote> originalNoteMoniker;

		public ImplicitNoteMoniker(IDimensionPresentation dimPresent, IMoniker<SC.Annotations.INote> originalNoteMoniker)
			: this(dimPresent.Moniker, originalNoteMoniker) { }

		public ImplicitNoteMoniker(IDimensionPresentationDef dimPresentDef, IMoniker<SC.Annotations.INote> originalNoteMoniker)
			: this(new BasicMoniker<IDimensionPresentation>(dimPresentDef), originalNoteMoniker) { }

		public ImplicitNoteMoniker(IMoniker<IDimensionPresentation> dimPresentationMoniker, IMoniker<SC.Annotations.INote> originalNoteMoniker)
		{
			this.dimPresentationMoniker = dimPresentationMoniker;
			this.originalNoteMoniker = originalNoteMoniker;
		}

		protected ImplicitNoteMoniker() { }

		public override bool Equals(object obj)
		{
			ImplicitNoteMoniker<TEvaluation> other = obj as ImplicitNoteMoniker<TEvaluation>;
			if (other == null)
				return false;

			// The cast uses the same type argument, so a moniker made by ConvertToTypedMoniker
			// with a different TEvaluation never equals this one, even though both hold the same
			// two monikers.
			return dimPresentationMoniker.Equals(other.dimPresentationMoniker) && originalNoteMoniker.Equals(other.originalNoteMoniker);
		}

		public override int GetHashCode()
		{
			// XOR of the two hashes keeps equal monikers hashing alike, matching Equals.
			return dimPresentationMoniker.GetHashCode() ^ originalNoteMoniker.GetHashCode();
		}
		#region Resolving
		/// <summary>
		/// Returns null as soon as either moniker fails to resolve; otherwise builds a fresh
		/// ImplicitNote on every call.
		/// </summary>
		public override IEvaluation Resolve(IEvalContext context)
		{
			IDimensionPresentation dimPresentation = dimPresentationMoniker.Resolve(context);
			if (dimPresentation == null)
				return null;

			SC.Annotations.INote origNote = originalNoteMoniker.Resolve(context);
			if (origNote == null)
				return null;
            return new ImplicitNote(dimPresentation, origNote);
		}

		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			SC.Annotations.INote origNote = originalNoteMoniker.Resolve(context);
			if (origNote == null)
				return Collections.EmptyCollection<IEvaluation>.Default;

			// The original note is resolved once and shared: three surviving dimension
			// presentations yield three ImplicitNote objects, each paired with the same origNote;
			// a missing original note gives an empty collection whatever the survivors.
			return Collections.CollectionHelper.ConvertAll(dimPresentationMoniker.ResolveSurvivors(context),
				delegate(IDimensionPresentation dimPresent)
				{
					return new ImplicitNote(dimPresent, origNote) as IEvaluation;
				});
		}

		public override bool ResolvesTo(SC.IEvaluation eval)
		{
			IImplicitNote imOther = eval as IImplicitNote;
			if (imOther == null)
				return false;

			// Compares the monikers with Equals, so an equal but separate moniker instance
			// counts as a match.
			return dimPresentationMoniker.Equals(imOther.Parent.Moniker) && originalNoteMoniker.Equals(imOther.OriginalNote.Moniker);
		}


		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			// Only the dimension presentation moniker is checked; the original note moniker takes
			// no part.
			return ((IMoniker)dimPresentationMoniker).IsResolvable(doc, def);
		}

		#endregion

		#region IMoniker Members

		protected sealed override bool HasInterDocRelationshipCore
		{
            get 
			{ 
                return dimPresentationMoniker != null && dimPresentationMoniker.HasInterDocRelationship; 
            }
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
            get 
			{ 
                return dimPresentationMoniker.InterDocRelationship; 
            }
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new ImplicitNoteMoniker<TOtherEvaluation>(dimPresentationMoniker, originalNoteMoniker);
		}

		#endregion
	}
}
