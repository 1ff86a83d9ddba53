/*
 * Identifies a shown note by pairing the moniker of its annotation container with the moniker of
 * the original note, so it can be kept, compared and resolved later in a context. Equals and
 * GetHashCode use both parts. ResolvesTo matches a live note by comparing the same two parts, and
 * ResolveSurvivors builds a new note for each surviving container. Questions about resolvability
 * and inter-document relationships are answered by the container moniker alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;



namespace OblaLio
{
	[Serializable]
	public class BendDimensionNoteMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Takes the container's moniker, so this moniker refers to the container without holding
		/// it.
		/// </summary>
		public BendDimensionNoteMoniker(IImplicitAnnotationContainer drawingView, IMoniker<INote> originalNoteMoniker) : this(drawingView.Moniker, originalNoteMoniker)
		{
		}

		public BendDimensionNoteMoniker(IMoniker<IImplicitAnnotationContainer> drawingViewMoniker, IMoniker<INote> originalNoteMoniker)
		{
			this.drawingViewMoniker = drawingViewMoniker;
			this.originalNoteMoniker = originalNoteMoniker;
		}

		/// <summary>
		/// Leaves both monikers null.
		/// </summary>
		protected BendDimensionNoteMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			BendDimensionNoteMoniker<TEvaluation> bendDimensionNoteMoniker = obj as BendDimensionNoteMoniker<TEvaluation>;
			return bendDimensionNoteMoniker != null && this.drawingViewMoniker.Equals(bendDimensionNoteMoniker.drawingViewMoniker) && this.originalNoteMoniker.Equals(bendDimensionNoteMoniker.originalNoteMoniker);
		}

		/// <summary>
		/// XOR of the two hashes; this matches Equals, which requires both parts to be equal.
		/// </summary>
		public override int GetHashCode()
		{
			return this.drawingViewMoniker.GetHashCode() ^ this.originalNoteMoniker.GetHashCode();
		}

		private IEvaluation GetObjectFromParent(IImplicitAnnotationContainer parent, IMoniker<INote> index)
		{
			return null;
		}

		
		public override IEvaluation Resolve(IEvalContext context)
		{
			IImplicitAnnotationContainer implicitAnnotationContainer = this.drawingViewMoniker.Resolve(context);
			if (implicitAnnotationContainer != null)
			{
				return this.GetObjectFromParent(implicitAnnotationContainer, this.originalNoteMoniker);
			}
			return null;
		}

		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// The note is resolved once and shared by every rebuilt BendDimensionNote; an empty
			// collection is returned when the note cannot be resolved.
			INote note = this.originalNoteMoniker.Resolve(context);
			if (note == null)
			{
				return EmptyCollection<IEvaluation>.Default;
			}
			return CollectionHelper.ConvertAll<IImplicitAnnotationContainer, IEvaluation>(this.drawingViewMoniker.ResolveSurvivors(context), delegate(IImplicitAnnotationContainer drawingView)
			{
				return new BendDimensionNote(drawingView, note);
			});
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			IBendDimensionNote bendDimensionNote = eval as IBendDimensionNote;
			// Compares the monikers by value, so an equal but distinct moniker instance matches.
			return bendDimensionNote != null && object.Equals(this.drawingViewMoniker, bendDimensionNote.Parent.Moniker) && object.Equals(this.originalNoteMoniker, bendDimensionNote.ImplicitEvalIndex);
		}

		/// <summary>
		/// Resolvability depends only on the container moniker, not on the note moniker.
		/// </summary>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return ((IMoniker)this.drawingViewMoniker).IsResolvable(doc, def);
		}

		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				return this.drawingViewMoniker != null && this.drawingViewMoniker.HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return this.drawingViewMoniker.InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Keeps the same pair of monikers under a different evaluation type.
			return new BendDimensionNoteMoniker<TOtherEvaluation>(this.drawingViewMoniker, this.originalNoteMoniker);
		}

		private IMoniker<IImplicitAnnotationContainer> drawingViewMoniker;

		private IMoniker<INote> originalNoteMoniker;
	}
}
