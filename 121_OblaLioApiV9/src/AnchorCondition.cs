using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition that anchors one component: it does not move in its part.
    /// </summary>
    public class AnchorCondition : MatingCondition, IAnchorCondition
    {
        internal AnchorCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new AnchorCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (AnchorCondition)MatingCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, AnchorCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IAnchorCondition Members

        public new Moniker<AnchorCondition> Moniker { get { return Moniker<AnchorCondition>.GetMoniker(Subject); } }

        Moniker<IAnchorCondition> IAnchorCondition.Moniker { get { return Moniker<IAnchorCondition>.GetMoniker(Subject); } }

        AnchorCondition IAnchorCondition.Master { get { return this; } }

        IAnchorCondition IAnchorCondition.Original { get { return null; } }

        public new IAnchorCondition GetOccurrence(IList<Instance> instancePath) { return (IAnchorCondition)base.GetOccurrence(instancePath); }

        public new IAnchorCondition GetOccurrence(Instance instance) { return (IAnchorCondition)base.GetOccurrence(instance); }

        public new IAnchorCondition GetOccurrence(IDocObject companionOcc) { return (IAnchorCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The anchored component, held as the condition's first component.
        /// </summary>
        public Component Component
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Component.Wrap(Subject.ComponentA); }); }
        }

        IComponent IAnchorCondition.Component { get { return Component; } }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingCondition's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AnchorCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
