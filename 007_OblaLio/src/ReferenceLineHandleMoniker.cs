/*
 * Identifies a reference-line handle by pairing a welding symbol moniker with a reference line,
 * both stored by the base class. Resolution first resolves the welding symbol moniker against the
 * context, then wraps each resulting symbol with the stored reference line in a new
 * ReferenceLineHandle.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class ReferenceLineHandleMoniker<TEvaluation> : WeldingSymbolElementHandleMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        protected ReferenceLineHandleMoniker()
        {
        }

        public ReferenceLineHandleMoniker(IMoniker<IWeldingSymbol> weldingSymbolMoniker, IReferenceLine referenceLine) : base(weldingSymbolMoniker, referenceLine)
        {
        }

        /// <summary>
        /// Determines if two monikers are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            // This type check rejects other subclasses of the base moniker, so a different handle
            // moniker with the same symbol and line never compares equal.
            if (!(obj is ReferenceLineHandleMoniker<TEvaluation>)) return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IWeldingSymbol weldingSymbol = this.WeldingSymbolMoniker.Resolve(context);
            // If the welding symbol cannot be resolved, the result is null and no handle is built.
            if (weldingSymbol == null) return null;

            return new ReferenceLineHandle(weldingSymbol, referenceLine);
        }
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving welding symbol yields one handle, and all of them share the same
            // reference line.
            return CollectionHelper.ConvertAll(this.WeldingSymbolMoniker.ResolveSurvivors(context), weldingSymbol =>
                (IEvaluation)new ReferenceLineHandle(weldingSymbol, referenceLine));
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the type parameter changes; the symbol moniker and reference line carry over as
            // they are.
            return new ReferenceLineHandleMoniker<TOtherEvaluation>(this.WeldingSymbolMoniker, referenceLine);
        }
    }
}
