/*
 * Monikers that record a detail-view handle as its parent's moniker plus an index, so the handle
 * can be found again in an evaluation context. DetailViewGraphicsHandleMoniker is the one
 * DetailViewGraphicsHandle.GetMoniker builds. Resolving it resolves the parent graphics and wraps
 * it in a new handle with the stored index, and ResolvesTo checks both parts against an existing
 * handle. Both classes compare the parent moniker and the index in Equals, XOR their hashes, and
 * take inter-document answers from the parent moniker. The boundary-segment moniker keys on an
 * integer index into a detail view presentation.
 */
using System;
using OblaLio.Collections;
using OblaLio.Drawing;

namespace OblaLio
{
	/// <summary>
	/// This moniker is specifically for use by the CompositeCurveHandle object.
	/// Shouldn't be used outside of CompositeCurveHandle.
	/// Not using an Evalmoniker because it's not a good idea if IEvaluation.GetEvaluation is ever called.
	/// </summary>
	[Serializable]
	public class DetailViewPresentationBoundarySegmentHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		// there is no DetailViewBndrySegmentsHandle yet, the IOC has not been finalized,
		// so currently the only thing moniker-able is tne DetailViewPresentation.
		protected DetailViewPresentationBoundarySegmentHandleMoniker()
		{
		}

		private IMoniker<IDetailViewPresentation> detailViewPresentationMoniker;
		/// <summary>
		/// Segment position; compared with == in Equals and folded into the hash.
		/// </summary>
		private int index;

		public DetailViewPresentationBoundarySegmentHandleMoniker(IMoniker<IDetailViewPresentation> detailViewPresentationMoniker, int index)
		{
			this.detailViewPresentationMoniker = detailViewPresentationMoniker;
			this.index = index;
		}

		public override bool Equals(object obj)
		{
			DetailViewPresentationBoundarySegmentHandleMoniker<TEvaluation> other
				= obj as DetailViewPresentationBoundarySegmentHandleMoniker<TEvaluation>;
			if (other == null)
				return false;
			return detailViewPresentationMoniker.Equals(other.detailViewPresentationMoniker)
				&& index == other.index;
		}

		public override int GetHashCode()
		{
			return detailViewPresentationMoniker.GetHashCode() ^ index.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			detailViewPresentationMoniker.Resolve(context);
			return null;
		}

		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			return OblaLio.Collections.CollectionHelper.ConvertAll<IDetailViewPresentation, IEvaluation>(detailViewPresentationMoniker.ResolveSurvivors(context),
				delegate(IDetailViewPresentation detailViewPresentation)
				{
					return null;
				});
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			return false;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return detailViewPresentationMoniker.IsResolvable(doc, def);
		}

		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				return detailViewPresentationMoniker != null && detailViewPresentationMoniker.HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return detailViewPresentationMoniker.InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new DetailViewPresentationBoundarySegmentHandleMoniker<TOtherEvaluation>(detailViewPresentationMoniker, index);
		}
	}

	/// <summary>
	/// This moniker is specifically for use by the DetailViewGraphicsHandle object.
	/// </summary>
	[Serializable]
	public class DetailViewGraphicsHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// Names the IDetailViewGraphics that owns the handle; the index is resolved against it.
		/// </summary>
		private IMoniker<IDetailViewGraphics> detailViewPresentationMoniker;
		private DetailViewGraphicsHandleIndex index;

		public DetailViewGraphicsHandleMoniker(IMoniker<IDetailViewGraphics> detailViewPresentationMoniker, DetailViewGraphicsHandleIndex index)
		{
			this.detailViewPresentationMoniker = detailViewPresentationMoniker;
			this.index = index;
		}

		protected DetailViewGraphicsHandleMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			DetailViewGraphicsHandleMoniker<TEvaluation> other
				= obj as DetailViewGraphicsHandleMoniker<TEvaluation>;
			if (other == null)
				return false;
			// The index is compared with CompareTo, so the two must agree in both segment number
			// and point kind, the kind by integer value.
			return detailViewPresentationMoniker.Equals(other.detailViewPresentationMoniker)
				&& index.CompareTo(other.index) == 0;
		}

		public override int GetHashCode()
		{
			// XOR of the parent moniker's hash and the index struct's own value-type hash.
			return detailViewPresentationMoniker.GetHashCode() ^ index.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			IDetailViewGraphics detailViewGraphics = detailViewPresentationMoniker.Resolve(context);
			if (detailViewGraphics == null)
				return null;
			// Returns null when the parent does not resolve in this context; otherwise a new
			// handle on each call.
			return new DetailViewGraphicsHandle(detailViewGraphics, index);
		}

		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Builds one handle per surviving parent, all sharing the stored index.
			return OblaLio.Collections.CollectionHelper.ConvertAll<IDetailViewGraphics, IEvaluation>(detailViewPresentationMoniker.ResolveSurvivors(context),
				delegate(IDetailViewGraphics detailViewGraphics)
				{
					return new DetailViewGraphicsHandle(detailViewGraphics, index);
				});
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			IDetailViewGraphicsHandle handle = eval as IDetailViewGraphicsHandle;
			if (handle == null)
				return false;
			// The parent moniker decides whether the parent is the one it names, and the index is
			// compared with CompareTo, as in Equals above.
			return detailViewPresentationMoniker.ResolvesTo(handle.Parent) && index.CompareTo(handle.Index) == 0;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return detailViewPresentationMoniker.IsResolvable(doc, def);
		}

		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				// False when there is no parent moniker; otherwise the parent moniker's answer.
				return detailViewPresentationMoniker != null && detailViewPresentationMoniker.HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return detailViewPresentationMoniker.InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Keeps the parent moniker and index and changes only the type parameter, so the
			// result names the same handle.
			return new DetailViewGraphicsHandleMoniker<TOtherEvaluation>(detailViewPresentationMoniker, index);
		}
	}
}
