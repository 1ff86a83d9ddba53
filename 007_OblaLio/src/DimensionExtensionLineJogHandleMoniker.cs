/*
 * A serializable, value-compared reference to a jog handle that stores the owning presentation's
 * moniker plus the index and start flag. It rebuilds a DimensionExtensionLineJogHandle whenever it
 * is needed. Resolve and ResolveSurvivors go through the presentation moniker and wrap each
 * presentation's DimensionGraphics in a new handle, so a handle exists only as long as its
 * presentation resolves. Resolvability and the inter-document relationship are also taken from the
 * presentation moniker. ConvertToTypedMoniker copies the same three values under another
 * evaluation type.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	[Serializable]
	public class DimensionExtensionLineJogHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;

		private int index;

		private bool isStart;

		public DimensionExtensionLineJogHandleMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker, int index, bool isStart)
		{
			this.dimensionPresentationMoniker = dimensionPresentationMoniker;
			this.index = index;
			this.isStart = isStart;
		}

		/// <summary>
		/// Leaves the presentation moniker null, the index zero and isStart false.
		/// </summary>
		protected DimensionExtensionLineJogHandleMoniker()
		{
		}

		public override bool Equals(object obj)
		{
			DimensionExtensionLineJogHandleMoniker<TEvaluation> dimensionExtensionLineJogHandleMoniker = obj as DimensionExtensionLineJogHandleMoniker<TEvaluation>;
			return dimensionExtensionLineJogHandleMoniker != null && this.dimensionPresentationMoniker.Equals(dimensionExtensionLineJogHandleMoniker.dimensionPresentationMoniker) && index == dimensionExtensionLineJogHandleMoniker.index && isStart == dimensionExtensionLineJogHandleMoniker.isStart;
		}

		public override int GetHashCode()
		{
			return this.dimensionPresentationMoniker.GetHashCode() ^ index.GetHashCode() ^ isStart.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			// A null result means the presentation cannot be found in this context, so no handle
			// is returned.
			IDimensionPresentation dimensionPresentation = this.dimensionPresentationMoniker.Resolve(context);
			if (dimensionPresentation == null)
			{
				return null;
			}
			return new DimensionExtensionLineJogHandle(dimensionPresentation.DimensionGraphics, this.index, this.isStart);
		}

		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Each surviving presentation yields one handle with the same index and flag, so the
			// result has one entry per survivor.
			return CollectionHelper.ConvertAll(this.dimensionPresentationMoniker.ResolveSurvivors(context), (IDimensionPresentation dimensionPresentation) => (IEvaluation)new DimensionExtensionLineJogHandle(dimensionPresentation.DimensionGraphics, index, isStart));
		}

		public override bool ResolvesTo(IEvaluation eval)
		{
			IDimensionExtensionLineJogHandle dimensionExtensionLineJogHandle = eval as IDimensionExtensionLineJogHandle;
			if (dimensionExtensionLineJogHandle == null)
			{
				return false;
			}
			// The owning presentation is compared with Equals, together with index and isStart.
			return this.dimensionPresentationMoniker.Equals(dimensionExtensionLineJogHandle.Parent.Parent.Moniker) && dimensionExtensionLineJogHandle.Index == this.index && dimensionExtensionLineJogHandle.IsStart == this.isStart;
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			// Only the presentation moniker is checked, because index and isStart need nothing
			// from the document.
			return this.dimensionPresentationMoniker.IsResolvable(doc, def);
		}

		protected sealed override bool HasInterDocRelationshipCore
		{
			get
			{
				// A null presentation moniker counts as having no inter-document relationship
				// instead of throwing.
				return this.dimensionPresentationMoniker?.HasInterDocRelationship ?? false;
			}
		}

		public sealed override InterDocRelationship InterDocRelationship
		{
			get
			{
				return this.dimensionPresentationMoniker.InterDocRelationship;
			}
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new DimensionExtensionLineJogHandleMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker, index, isStart);
		}
	}
}
