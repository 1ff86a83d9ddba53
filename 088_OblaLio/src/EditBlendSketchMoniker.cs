/*
 * Identifies a master EditBlendSketch by its body's moniker plus its face monikers, the same pair
 * that EditBlendSketch.GetMoniker builds. Resolution looks the moniker up in
 * EditBlendSketch.MasterSketches, so it succeeds only while the sketch is registered there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	[Serializable]
	[AllowInStoredSelection(false)]
	internal class EditBlendSketchMoniker<TEvaluation> : Moniker<TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		private readonly IMoniker<INominalBody> bodyMoniker;
		private readonly IMoniker<INominalFace>[] faceMonikers;

		protected EditBlendSketchMoniker()
		{
		}

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public EditBlendSketchMoniker(IMoniker<INominalBody> bodyMoniker, IMoniker<INominalFace>[] faceMonikers)
		{
			this.bodyMoniker = bodyMoniker;
			this.faceMonikers = faceMonikers.Copy();
		}

		/// <summary>
		/// Only monikers with the same TEvaluation can be equal, since the as-cast yields null for
		/// any other type argument; the face monikers are compared through ArrayHelper.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			EditBlendSketchMoniker<TEvaluation> otherMoniker = obj as EditBlendSketchMoniker<TEvaluation>;
			if (otherMoniker == null)
				return false;
			else
				return object.Equals(otherMoniker.bodyMoniker, bodyMoniker) &&
					ArrayHelper.Equals<IMoniker<INominalFace>>(this.faceMonikers, otherMoniker.faceMonikers);
		}

		public override int GetHashCode()
		{
			// Equal monikers hash alike, so they can serve as dictionary keys.
			unchecked
			{
				int hash = bodyMoniker == null ? 0 : bodyMoniker.GetHashCode();
				if (faceMonikers != null)
					foreach (IMoniker<INominalFace> face in faceMonikers)
						hash = hash * 31 + (face == null ? 0 : face.GetHashCode());
				return hash;
			}
		}

		/// <summary>
		/// The context is not used, and a moniker with no registered sketch gives null.
		/// </summary>
		public override IEvaluation Resolve(IEvalContext context)
		{
			EditBlendSketch result;
			if (!EditBlendSketch.MasterSketches.TryGetValue(this, out result))
				return null;
			return result;
		}

		/// <summary>
		/// True only when eval is the very instance registered under this moniker.
		/// </summary>
		public override bool ResolvesTo(IEvaluation eval)
		{
			if (!(eval is EditBlendSketch))
				return false;
			EditBlendSketch resolvedEval;
			return EditBlendSketch.MasterSketches.TryGetValue(this, out resolvedEval) && resolvedEval == eval;
		}

		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			return CollectionHelper.Create<IEvaluation>(Resolve(context));
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return this.bodyMoniker.IsResolvable(doc, def);
		}

		/// <summary>
		/// False when there is no body moniker.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				return this.bodyMoniker != null && this.bodyMoniker.HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return this.bodyMoniker.InterDocRelationship;
			}
		}

		/// <summary>
		/// Keeps the same body and face monikers under the new evaluation type.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new EditBlendSketchMoniker<TOtherEvaluation>(this.bodyMoniker, this.faceMonikers);
		}
	}
}
