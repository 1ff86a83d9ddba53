/*
 * Wraps the untyped moniker so callers get evaluations as TEvaluation. Resolution and survivor
 * lookup go to the base class and then narrow the results. Conversion builds a fresh moniker of
 * another evaluation type from the same Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    [TypeConverter(typeof(BasicMonikerConverter))]
    public class BasicMoniker<TEvaluation> : BasicMoniker, IMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        protected BasicMoniker()
        {
        }

        public BasicMoniker(IDefinition def)
            : base(def)
        {
        }

        public BasicMoniker(PersistentId id)
            : base(id)
        {
        }

        public override string ToString()
        {
            if(BriefStringOutput)
                return base.ToString();
            // The full form is the runtime type name followed by the Id; BriefStringOutput
            // switches to the base class's text instead.
            return string.Format(GetType().Name+": id {0}", Id);
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            // An evaluation that resolves but is not a TEvaluation comes back as null, because the
            // cast uses as and does not throw.
            return base.Resolve(context) as TEvaluation;
        }

        public new ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.Filter<IEvaluation, TEvaluation>(base.ResolveSurvivors(context));
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the Id carries over, through the PersistentId constructor.
            return new BasicMoniker<TOtherEvaluation>(Id);
        }
    }
}
