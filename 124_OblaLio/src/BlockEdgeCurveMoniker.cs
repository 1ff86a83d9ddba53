/*
 * A serializable moniker for block edge curves that stores no data, so any two instances carry the
 * same information. Typed Resolve yields null and IsResolvable answers false for any document and
 * definition. It reports itself canonical, and retyping builds a new instance of the same empty
 * form.
 */
using System;
using OblaLio;

namespace OblaLio
{
	[Serializable]
	public class BlockEdgeCurveMoniker<TEvaluation> : IMoniker<TEvaluation>
							   where TEvaluation : class, IEvaluation
	{
		public BlockEdgeCurveMoniker()
		{
		}

		public TEvaluation Resolve(IEvalContext context)
		{
			// With nothing stored to search by, resolution returns null for every context.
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
			return false;
		}

		public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
			where TOtherEvaluation : class, IEvaluation
		{
			// There is no state to carry over, so the converted moniker is simply a new empty
			// instance for the other evaluation type.
			return new BlockEdgeCurveMoniker<TOtherEvaluation>();
		}

		public bool IsCanonical
		{
			get { return true; }
		}
	}
}
