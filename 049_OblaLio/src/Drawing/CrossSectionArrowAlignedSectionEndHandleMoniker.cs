/*
 * Names an end handle of a cross-section arrow segment by storing the segment's moniker and the
 * bool end index, and rebuilds the handle on demand. Resolving first resolves the segment moniker,
 * then wraps the result in a new CrossSectionArrowAlignedSectionEndHandle with the stored index.
 * Resolvability, inter-document relationship and survivor questions are all answered through the
 * segment moniker. Equality and hashing use the same two values.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Drawing {

	/// <summary>
	/// A moniker that can be used to point to an end handle of an aligned section of a cross section arrow.
	/// </summary>
	/// <typeparam name="TEvaluation">The type of evaluation.</typeparam>
	/// 
	/// <remarks>
	/// This is an immutable class.
	/// </remarks>
	[Serializable]
	public class CrossSectionArrowAlignedSectionEndHandleMoniker<TEvaluation> : Moniker<TEvaluation>
			where TEvaluation : class, IEvaluation {
		private IMoniker<ICrossSectionArrowSegmentHandle> crossSectionArrowMoniker;
		private bool index;
		public CrossSectionArrowAlignedSectionEndHandleMoniker(IMoniker<ICrossSectionArrowSegmentHandle> crossSectionArrowMoniker, bool index) {
			this.crossSectionArrowMoniker = crossSectionArrowMoniker;
			this.index = index;
		}
		protected CrossSectionArrowAlignedSectionEndHandleMoniker() { }
		///<inheritdoc/>
		public override bool Equals(object obj) {
			CrossSectionArrowAlignedSectionEndHandleMoniker<TEvaluation> that = obj as CrossSectionArrowAlignedSectionEndHandleMoniker<TEvaluation>;
			if (that == null)
				return false;
			return crossSectionArrowMoniker.Equals(that.crossSectionArrowMoniker)
					&& this.index == that.index;
		}
		///<inheritdoc/>
		public override int GetHashCode() {
			return crossSectionArrowMoniker.GetHashCode() ^ index.GetHashCode();
		}
		///<inheritdoc/>
		public override IEvaluation Resolve(IEvalContext context) {
			// Returns null when the segment no longer resolves in this context. Otherwise each
			// call builds a fresh handle, which compares equal to an earlier one only if the same
			// parent instance comes back.
			ICrossSectionArrowSegmentHandle crossSectionArrow = this.crossSectionArrowMoniker.Resolve(context);
			if (crossSectionArrow == null)
				return null;
			return new CrossSectionArrowAlignedSectionEndHandle(crossSectionArrow, index);
		}
		#region ResolveSurvivors implementation
		///<inheritdoc/>
		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) {
			// Each surviving segment becomes one handle with the stored index, so the result has
			// one entry per survivor of the segment moniker.
			return CollectionHelper.ConvertAll<ICrossSectionArrowSegmentHandle, IEvaluation>(crossSectionArrowMoniker.ResolveSurvivors(context),
					delegate(ICrossSectionArrowSegmentHandle crossSectionArrow) { return new CrossSectionArrowAlignedSectionEndHandle(crossSectionArrow, index); });
		}
		#endregion
		///<inheritdoc/>
		public override bool ResolvesTo(IEvaluation eval) {
			// Anything that is not an end handle never matches, including the segment itself.
			ICrossSectionArrowAlignedSectionEndHandle targetEval = eval as ICrossSectionArrowAlignedSectionEndHandle;
			if (targetEval == null)
				return false;
			// The segment moniker decides whether the parent segment is the one it names.
			return this.crossSectionArrowMoniker.ResolvesTo(targetEval.Parent) && (targetEval.Index == this.index);
		}
		///<inheritdoc/>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) {
			return this.crossSectionArrowMoniker.IsResolvable(doc, def);
		}
		/// <summary>
		/// False when no segment moniker is set; otherwise this follows that moniker.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore {
			get { return (crossSectionArrowMoniker != null) && crossSectionArrowMoniker.HasInterDocRelationship; }
		}
		/// <inheritdoc/>
		public sealed override InterDocRelationship InterDocRelationship {
			get { return this.crossSectionArrowMoniker.InterDocRelationship; }
		}
		/// <inheritdoc/>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			// Only the type argument changes; the segment moniker and the index carry over
			// unchanged.
			return new CrossSectionArrowAlignedSectionEndHandleMoniker<TOtherEvaluation>(crossSectionArrowMoniker, index);
		}
	}

}
