using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An anchor condition seen through an occurrence of its part: its component is the
    /// occurrence the condition names.
    /// </summary>
    internal class AnchorConditionGeneral : MatingConditionGeneral, IAnchorCondition
    {
        internal AnchorConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IAnchorCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IAnchorCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IAnchorCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IAnchorCondition Members

        public new Moniker<IAnchorCondition> Moniker { get { return Moniker<IAnchorCondition>.GetMoniker(Subject); } }

        public new IAnchorCondition Original { get { return (IAnchorCondition)base.Original; } }

        public new AnchorCondition Master { get { return (AnchorCondition)base.Master; } }

        public new IAnchorCondition GetOccurrence(IList<Instance> instancePath) { return (IAnchorCondition)base.GetOccurrence(instancePath); }

        public new IAnchorCondition GetOccurrence(Instance instance) { return (IAnchorCondition)base.GetOccurrence(instance); }

        public new IAnchorCondition GetOccurrence(IDocObject companionOcc) { return (IAnchorCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The anchored component, held as the condition's first component.
        /// </summary>
        public IComponent Component
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentA); }); }
        }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingConditionGeneral's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingConditionOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AnchorConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
