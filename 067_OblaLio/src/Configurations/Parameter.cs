/*
 * Exposes one argument slot of an operation wrapper as an evaluation, identified only by its index
 * into the operation's parameter infos. Its name and value info come from the operation at that
 * index. Its value comes from the context's override, or else from the wrapper definition's stored
 * values. The index is also its implicit evaluation index, which the wrapper's child cache matches
 * against.
 */
namespace OblaLio.Configurations
{
    using System;

    public sealed class Parameter : ImplicitEvaluation<IParameter>, IParameter, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName, IHasMoniker<IParameter>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex
    {
        private readonly int index;

        public Parameter(OperationWrapper parent, int index) : base(parent)
        {
            this.index = index;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The parent's moniker plus the index, so resolving it finds the parent and then asks
            // it for the parameter at that index.
            return new ParameterMoniker<TEvaluation>(this.Parent.Moniker, this.index);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public new IOperationWrapper Parent
        {
            get
            {
                return (IOperationWrapper)base.Parent;
            }
        }

        public string Name
        {
            get
            {
                return this.ValueInfo.LongName;
            }
            set
            {
                // The name comes from the operation's parameter info and cannot be set here.
                throw new NotSupportedException();
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get
            {
                return this.index;
            }
        }

        int IHasImplicitEvalIndex<int>.ImplicitEvalIndex
        {
            get
            {
                return this.index;
            }
        }

        public IValueInfo ValueInfo
        {
            get
            {
                return (this.Parent.Operation.ParameterInfos[this.index]);
            }
        }

        public object Value
        {
            get
            {
                // An override in this parameter's context is returned before the stored value.
                object overrideParameter = this.Context.GetOverrideParameter(this);
                if (overrideParameter != null)
                {
                    return overrideParameter;
                }
                return this.Parent.Definition.GetParameterValue(this.index);
            }
            set
            {
                // Writes to the shared definition, so every evaluation of the wrapper sees the new
                // value unless its context overrides it.
                this.Parent.Definition.SetParameterValue(this.index, value);
            }
        }

        public IMoniker<IParameter> Moniker
        {
            get
            {
                return this.GetMoniker<IParameter>(this.Context);
            }
        }

        public IMoniker<IParameter> GetTargetMoniker(IEvalContext context)
        {
            return this.GetMoniker<IParameter>(context);
        }
    }
}
