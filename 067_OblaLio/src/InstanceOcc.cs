/*
 * Represents an instance as an occurrence of another instance, narrowing the base Occurrence's
 * Original, Master and Definition to instance types by casting. Monikers come from GetMoniker,
 * with either a caller-supplied context or this occurrence's own Context. Each occurrence it
 * creates takes this one as its original, so occurrences chain back through each other.
 */
namespace OblaLio
{
    public class InstanceOcc : Occurrence, IInstanceOcc
    {

        public InstanceOcc(IInstance instance, IInstance original)
            : base(instance, original)
        {
        }

        public new IInstance Original => (IInstance)base.Original;

        public IInstance Master => (IInstance)base.Master;

        public IMoniker<IInstance> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IInstance>(sourceContext);
        }

        public IMoniker<IInstance> Moniker => this.GetMoniker<IInstance>(Context);

        public new IInstanceDef Definition
        {
            get
            {
                return (IInstanceDef)base.Definition;
            }
        }

        public void SetEffectiveAssemblyConfiguration()
        {
        }

        /// <summary>
        /// Passing this as the original makes the new occurrence chain to this one rather than to
        /// its master.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new InstanceOcc(instance, this);
        }

        public bool IncrementsSourceUsageCount => Master.IncrementsSourceUsageCount;

        public IEvalSpace Source
        {
            get { throw ErrorNotSupported; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Maps the original's source occurrence into this occurrence through GetOccurrence, then
        /// casts the result to IEvalSpaceOcc.
        /// </summary>
        public IEvalSpaceOcc SourceOccurrence => (IEvalSpaceOcc)this.GetOccurrence<IEvaluation>(Original.SourceOccurrence);

        TEvaluation IInstance.GetOccurrence<TEvaluation>(TEvaluation original)
        {
            throw ErrorNotSupported;
        }
    }
}
