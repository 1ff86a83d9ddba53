/*
 * Wraps an operation, its target evaluations and its stored argument values as an evaluation under
 * a configuration, and applies the operation on demand. Create builds an OperationWrapperDef from
 * the targets' monikers and evaluates it in the configuration's context. The definition holds the
 * state, and this class resolves it against a context. There is one Parameter child per entry of
 * the operation's ParameterInfos, kept in a ParameterChildCache that Update invalidates. Apply
 * collects the parameter values and passes them, with the resolved targets, to the operation.
 */
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Configurations
{
    public class OperationWrapper : Evaluation, IOperationWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOperationWrapper>
    {

        private CachedDataState cachedDataState;

        public static IOperationWrapper Create(
            IConfiguration configuration,
            IOperation operation,
            ICollection<IEvaluation> targets,
            IList<object> parameters)
        {
            // Targets are stored as monikers here; the Targets getter resolves them back in the
            // derived document's context.
            var def = new OperationWrapperDef(
                    configuration.Definition,
                    operation,
                    targets.Select((t) => t.Moniker).ToArray(),
                    parameters);
            return def.GetEvaluation(((IEvaluation)configuration).Context);
        }

        public OperationWrapper(IEvalContext context, IDefinition def)
            : base(context, def)
        {
            this.childCache = new ParameterChildCache(this);
        }

        private readonly ParameterChildCache childCache;

        public void Update()
        {
            // Drops the cached Parameter children, so the next read rebuilds them from the current
            // operation's parameter count.
            this.childCache.Invalidate();
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)null;
        }

        public ICollection<IEvaluation> Targets
        {
            get
            {
                // Each read resolves every stored moniker in the parent configuration's derived
                // document context and drops the nulls. With three monikers of which one no longer
                // resolves, the list has two entries; no stored targets gives an empty list. The
                // list is new on each read, so edits to it do not reach the definition.
                return (this.Definition.Targets ?? Enumerable.Empty<IMoniker<IEvaluation>>()).Select<IMoniker<IEvaluation>, IEvaluation>((Func<IMoniker<IEvaluation>, IEvaluation>)(t =>
                    t.Resolve(this.Parent.DerivedDocument.Context))).Where<IEvaluation>((Func<IEvaluation, bool>)(t => t != null)).ToList<IEvaluation>();
            }
            set
            {
                // Null clears the stored targets; otherwise each evaluation's moniker is stored.
                this.Definition.Targets = value == null ? null : (ICollection<IMoniker<IEvaluation>>)value.Select<IEvaluation, IMoniker<IEvaluation>>((Func<IEvaluation, IMoniker<IEvaluation>>)(t => t.Moniker)).ToList<IMoniker<IEvaluation>>();
            }
        }

        public IOperation Operation
        {
            get
            {
                return this.Definition.Operation;
            }
        }

        public void Apply()
        {
            // Sized by the operation's parameter infos and filled in child order, which the cache
            // builds as index 0 up to Count-1, so slot i holds parameter i.
            object[] arguments =
                new object[this.Operation.ParameterInfos.Count];
            IEvalContext context = this.Parent.DerivedDocument.Context;
            int argumentIndex = 0;
            foreach (IParameter parameter in this.Parameters)
            {
                // An override for this parameter in the derived document's context wins over the
                // stored value.
                object obj = context.GetOverrideParameter(parameter) ?? parameter.Value;
                IDerivedObject derivedObject = obj as IDerivedObject;
                // Derived objects are replaced by their form in that context before being passed
                // on.
                if (derivedObject != null)
                {
                    arguments[argumentIndex++] = derivedObject.DerivedObject(context, false);
                }
                else
                    arguments[argumentIndex++] = obj;
            }
            this.Operation.Apply(this.Targets, arguments);
        }

        public IEvaluation UserInterfaceHelper
        {
            get
            {
                // Null when no helper is stored; otherwise resolved in this evaluation's own
                // context, not in the derived document's as Targets are.
                return this.Definition.UserInterfaceHelper == null ? null : this.Definition.UserInterfaceHelper.Resolve(this.Context);
            }
            set
            {
                this.Definition.UserInterfaceHelper = value.Moniker;
            }
        }

        public IMoniker<IOperationWrapper> Moniker
        {
            get
            {
                return this.GetMoniker<IOperationWrapper>(this.Context);
            }
        }

        public IMoniker<IOperationWrapper> GetTargetMoniker(
          IEvalContext context)
        {
            return this.GetMoniker<IOperationWrapper>(context);
        }

        public new IConfiguration Parent
        {
            get
            {
                return (IConfiguration)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        public new IOperationWrapperDef Definition
        {
            get
            {
                return (IOperationWrapperDef)base.Definition;
            }
        }

        public ICollection<IParameter> Parameters
        {
            get
            {
                return this.GetChildren<IParameter>();
            }
        }

        public IParameter GetParameter(int index)
        {
            return this.childCache.Children[index];
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", (IEvaluation)this);
            Type childType = typeof(TChild);
            Type parameterType = typeof(IParameter);
            TChild[][] childArrayList = new TChild[0][];
            // Parameters are included when TChild is IParameter or a type IParameter converts to,
            // such as IEvaluation or object; for other child types only the base children are
            // returned.
            if (childType.IsAssignableFrom(parameterType))
            {
                // Asking exactly for IParameter returns the cached parameters alone, with no base
                // children.
                if (childType == parameterType)
                    return (TChild[])(object)this.childCache.Children;
                TChild[][] parameterChildren = new TChild[1][] { (TChild[])(object)this.childCache.Children };
                childArrayList = ArrayHelper.AppendOrCreate<TChild[]>(childArrayList, parameterChildren);
            }
            if (childArrayList.Length == 0)
                return base.GetChildren<TChild>();
            // Otherwise the base children are copied into an array and joined after the
            // parameters. For IEvaluation, with two parameters and three base children, the
            // compound list reads the two parameters, then the three base children.
            IList<TChild> children = base.GetChildren<TChild>();
            TChild[] array = new TChild[children.Count];
            children.CopyTo(array, 0);
            TChild[][] baseChildren = new TChild[1][] { array };
            IList<TChild>[] lists = ArrayHelper.AppendOrCreate<TChild[]>(childArrayList, baseChildren);
            return (IList<TChild>)CompoundList<TChild>.Create(lists);
        }

        private class ParameterChildCache : ImplicitChildCache<IOperationWrapper, IParameter, int>
        {
            public ParameterChildCache(IOperationWrapper parent)
              : base(parent)
            {
            }

            protected override void CheckUpdateParent(IOperationWrapper parent)
            {
                ((OperationWrapper)parent).cachedDataState.CheckUpdate((IEvaluation)parent);
            }

            protected override IEnumerable<int> GetChildData(
              IOperationWrapper parent)
            {
                // One datum per parameter info: for four infos the data are 0, 1, 2, 3.
                return Walk.Range(0, parent.Operation.ParameterInfos.Count);
            }

            protected override bool ChildDataEqual(IParameter child, int data)
            {
                // A child matches a datum when its index equals it, so an existing Parameter can
                // stand for the same index.
                return ((IHasImplicitEvalIndex<int>)child).ImplicitEvalIndex == data;
            }

            protected override IParameter GetNewChild(
              IOperationWrapper parent,
              int data)
            {
                return (IParameter)new Parameter((OperationWrapper)parent, data);
            }
        }
    }
}
