/*
 * Identifies a broken-out boundary handle by the moniker of its view region and an integer
 * position within that region. Resolve first resolves the region and then asks it for the handle
 * at that position, and ResolveSurvivors does the same for each surviving region. ResolvesTo
 * checks the handle's parent moniker and its index. Equality and hashing use the same two parts.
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

#pragma warning disable CS0618

namespace OblaLio
{
	[Serializable]
	public class BrokenOutBoundaryHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		public BrokenOutBoundaryHandleMoniker(IMoniker<IViewRegion> parentMoniker, int index)
		{
			this.parentMoniker = parentMoniker;
			this.index = index;
		}

		protected BrokenOutBoundaryHandleMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			BrokenOutBoundaryHandleMoniker<TEvaluation> brokenOutBoundaryHandleMoniker = obj as BrokenOutBoundaryHandleMoniker<TEvaluation>;
			// Equal only when both the region moniker and the index match; GetHashCode XORs the
			// same two parts.
			return brokenOutBoundaryHandleMoniker != null && this.parentMoniker.Equals(brokenOutBoundaryHandleMoniker.parentMoniker) && this.index == brokenOutBoundaryHandleMoniker.index;
		}

		public override int GetHashCode()
		{
			return this.parentMoniker.GetHashCode() ^ this.index.GetHashCode();
		}

		/// <summary>
		/// Returns null when the region does not resolve; otherwise it returns whatever the region
		/// gives for the stored index.
		/// </summary>
		public override IEvaluation Resolve(IEvalContext context)
		{
			IViewRegion viewRegion = this.parentMoniker.Resolve(context);
			if (viewRegion == null)
			{
				return null;
			}
			return viewRegion.GetBrokenOutBoundaryHandle(this.index);
		}

		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Maps each surviving region to its handle at the same index.
			return CollectionHelper.ConvertAll<IViewRegion, IEvaluation>(this.parentMoniker.ResolveSurvivors(context), (IViewRegion region) => region.GetBrokenOutBoundaryHandle(this.index));
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			IBrokenOutBoundaryHandle brokenOutBoundaryHandle = eval as IBrokenOutBoundaryHandle;
			return brokenOutBoundaryHandle != null && object.Equals(brokenOutBoundaryHandle.Parent.Moniker, this.parentMoniker) && brokenOutBoundaryHandle.ImplicitEvalIndex == this.index;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return this.parentMoniker.IsResolvable(doc, def);
		}

		/// <summary>
		/// The inter-document relationship is read from the region moniker; a null region moniker
		/// counts as no relationship.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				return this.parentMoniker != null && ((IMoniker)this.parentMoniker).HasInterDocRelationship;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return ((IMoniker)this.parentMoniker).InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Keeps the same region moniker and index under a different evaluation type.
			return new BrokenOutBoundaryHandleMoniker<TOtherEvaluation>(this.parentMoniker, this.index);
		}

		private IMoniker<IViewRegion> parentMoniker;

		private int index;
	}
}

#pragma warning restore CS0618
