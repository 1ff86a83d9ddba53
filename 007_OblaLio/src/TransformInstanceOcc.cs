using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// An occurrence of a transform instance (a block instance placed in a component): the
    /// transform occurrence's path and TransformFromMaster, with the instance members answered by
    /// the original and the master, as InstanceOcc answers them.
    /// </summary>
    public abstract class TransformInstanceOcc : TransformOcc, ITransformInstanceOcc
    {
        protected TransformInstanceOcc(ITransformInstance instance, ITransformInstance original)
            : base(instance, original)
        {
        }

        public new ITransformInstance Original => (ITransformInstance)base.Original;

        public new ITransformInstance Master => (ITransformInstance)base.Master;

        IInstance IInstanceOcc.Original => Original;

        IInstance IInstanceOcc.Master => Master;

        IInstance IOccurrence<IInstance>.Original => Original;

        IInstance IOccurrence<IInstance>.Master => Master;

        ITransformInstance IOccurrence<ITransformInstance>.Original => Original;

        ITransformInstance IOccurrence<ITransformInstance>.Master => Master;

        public IMoniker<ITransformInstance> Moniker => GetMoniker<ITransformInstance>(Context);

        public IMoniker<ITransformInstance> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ITransformInstance>(sourceContext);

        IMoniker<IInstance> IInstance.Moniker => GetMoniker<IInstance>(Context);

        IMoniker<IInstance> IInstance.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IInstance>(sourceContext);

        IMoniker<IInstance> IHasMoniker<IInstance>.Moniker => GetMoniker<IInstance>(Context);

        IMoniker<IInstance> IHasMoniker<IInstance>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IInstance>(sourceContext);

        public new ITransformInstanceDef Definition => (ITransformInstanceDef)base.Definition;

        IInstanceDef IInstance.Definition => Definition;

        /// <summary>
        /// The placement in the parent is the original's, which is the master's down the chain:
        /// like the other settings of an occurrence, a change is written to the master.
        /// </summary>
        public Matrix Transform
        {
            get { return Master.Transform; }
            set { Master.Transform = value; }
        }

        public void SetEffectiveAssemblyConfiguration()
        {
        }

        public bool IncrementsSourceUsageCount => Master.IncrementsSourceUsageCount;

        /// <summary>
        /// Reading or assigning the source always throws: a placed copy's source comes from its
        /// original (see SourceOccurrence).
        /// </summary>
        public IEvalSpace Source
        {
            get { throw ErrorNotSupported; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// The original's source occurrence mapped through this occurrence, so it resolves within
        /// the enclosing component.
        /// </summary>
        public IEvalSpaceOcc SourceOccurrence => (IEvalSpaceOcc)GetOccurrence<IEvaluation>(Original.SourceOccurrence);

        TEvaluation IInstance.GetOccurrence<TEvaluation>(TEvaluation original)
        {
            throw ErrorNotSupported;
        }
    }
}
