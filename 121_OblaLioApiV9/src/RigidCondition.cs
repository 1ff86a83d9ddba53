using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition that fuses two components: neither moves relative to the other.
    /// </summary>
    public class RigidCondition : MatingCondition, IRigidCondition
    {
        internal RigidCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new RigidCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (RigidCondition)MatingCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, RigidCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IRigidCondition Members

        public new Moniker<RigidCondition> Moniker { get { return Moniker<RigidCondition>.GetMoniker(Subject); } }

        Moniker<IRigidCondition> IRigidCondition.Moniker { get { return Moniker<IRigidCondition>.GetMoniker(Subject); } }

        RigidCondition IRigidCondition.Master { get { return this; } }

        IRigidCondition IRigidCondition.Original { get { return null; } }

        public new IRigidCondition GetOccurrence(IList<Instance> instancePath) { return (IRigidCondition)base.GetOccurrence(instancePath); }

        public new IRigidCondition GetOccurrence(Instance instance) { return (IRigidCondition)base.GetOccurrence(instance); }

        public new IRigidCondition GetOccurrence(IDocObject companionOcc) { return (IRigidCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The first of the two fused components.
        /// </summary>
        public Component ComponentA
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Component.Wrap(Subject.ComponentA); }); }
        }

        IComponent IRigidCondition.ComponentA { get { return ComponentA; } }

        /// <summary>
        /// The second of the two fused components.
        /// </summary>
        public Component ComponentB
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Component.Wrap(Subject.ComponentB); }); }
        }

        IComponent IRigidCondition.ComponentB { get { return ComponentB; } }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingCondition's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RigidCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
