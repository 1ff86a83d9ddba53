/*
 * A serializable moniker for block materials that holds no data, so every instance is
 * interchangeable. Asking it to resolve to a typed evaluation yields null, and it reports itself
 * as not resolvable in any document. It claims to be canonical, and converting it to another
 * evaluation type creates a new empty instance.
 */
using System;
using OblaLio;

namespace OblaLio
{
	[Serializable]
	public class BlockMaterialMoniker<TEvaluation> : IMoniker<TEvaluation>
							   where TEvaluation : class, IEvaluation
	{
		public BlockMaterialMoniker()
		{
		}

		public TEvaluation Resolve(IEvalContext context)
		{
			// No stored key means there is nothing to look up, so null is returned whatever the
			// context.
			return default(TEvaluation);
		}

		public System.Collections.Generic.ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		IEvaluation IMoniker.Resolve(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		System.Collections.Generic.ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
		{
			throw new NotImplementedException();
		}

		public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			throw new NotImplementedException();
		}

		public bool ResolvesTo(IEvaluation eval)
		{
			throw new NotImplementedException();
		}

		public bool HasInterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public InterDocRelationship InterDocRelationship
		{
			get { throw new NotImplementedException(); }
		}

		public bool SupportsMonikerSurvivors
		{
			get { throw new NotImplementedException(); }
		}

		public bool IsResolvable(IDocument doc, IDefinition def)
		{
			// Answers false for every document and definition, matching the null that typed
			// Resolve gives.
			return false;
		}

		public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
			where TOtherEvaluation : class, IEvaluation
		{
			// With no fields to copy, conversion just builds a fresh empty moniker over the
			// requested type.
			return new BlockMaterialMoniker<TOtherEvaluation>();
		}

		public bool IsCanonical
		{
			get { return true; }
		}
	}
}
