/*
 * Moniker for a Parameter: it keeps the parent wrapper's moniker and an index, and resolves by
 * asking the resolved wrapper for the parameter at that index.
 */
using System;

namespace OblaLio.Configurations
{
    [Serializable]
    internal class ParameterMoniker<TEvaluation> : ImplicitEvalMonikerBase<IOperationWrapper, int, TEvaluation> where TEvaluation : class, IEvaluation
    {
        public ParameterMoniker()
        {
        }

        public ParameterMoniker(IMoniker<IOperationWrapper> parentMoniker, int index)
          : base(parentMoniker, index)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvable exactly when the parent's moniker is.
            return this.ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Same parent and index; only the evaluation type changes.
            return (IMoniker<TOtherEvaluation>)new ParameterMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
        }

        protected override IEvaluation GetObjectFromParent(
          IOperationWrapper parent,
          int index)
        {
            return (IEvaluation)parent.GetParameter(index);
        }
    }
}
