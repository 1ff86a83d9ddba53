using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side wrapper for mating conditions.
    /// </summary>
    internal class MatingConditionGeneral : DocObjectGeneral, IMatingCondition
    {
        internal MatingConditionGeneral(IMatingConditionOcc subject)
            : base(subject)
        {
        }

        private IMatingConditionOcc Subject
        {
            get { return (IMatingConditionOcc) Unwrap("this", this); }
        }

        /// <summary>
        /// Registers this creator for IMatingConditionOcc subjects.
        /// </summary>
        [Extension(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new MatingConditionGeneral((IMatingConditionOcc) subject);
            }
        }

        internal static IMatingCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IMatingCondition) DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IMatingCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IMatingCondition, IMatingCondition>(subjects, Wrap);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IMatingCondition wrapper)
        {
            return (OblaLio.IMatingCondition) DocObjectGeneral.Unwrap(argName, wrapper);
        }

        Moniker<IMatingCondition> IMatingCondition.Moniker
        {
            get { return Moniker<IMatingCondition>.GetMoniker(Subject); }
        }

        public new MatingCondition Master
        {
            get { return (MatingCondition) base.Master; }
        }

        public new IMatingCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IMatingCondition) base.GetOccurrence(instancePath);
        }

        public new IMatingCondition GetOccurrence(Instance instance)
        {
            return (IMatingCondition) base.GetOccurrence(instance);
        }

        public new IMatingCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IMatingCondition) base.GetOccurrence(companionOcc);
        }

        public new IPart Parent
        {
            get { return (IPart) base.Parent; }
        }
    }
}
