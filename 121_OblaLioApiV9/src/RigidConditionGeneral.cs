using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A rigid condition seen through an occurrence of its part: its components are the
    /// occurrences the condition names.
    /// </summary>
    internal class RigidConditionGeneral : MatingConditionGeneral, IRigidCondition
    {
        internal RigidConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IRigidCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IRigidCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IRigidCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IRigidCondition Members

        public new Moniker<IRigidCondition> Moniker { get { return Moniker<IRigidCondition>.GetMoniker(Subject); } }

        public new IRigidCondition Original { get { return (IRigidCondition)base.Original; } }

        public new RigidCondition Master { get { return (RigidCondition)base.Master; } }

        public new IRigidCondition GetOccurrence(IList<Instance> instancePath) { return (IRigidCondition)base.GetOccurrence(instancePath); }

        public new IRigidCondition GetOccurrence(Instance instance) { return (IRigidCondition)base.GetOccurrence(instance); }

        public new IRigidCondition GetOccurrence(IDocObject companionOcc) { return (IRigidCondition)base.GetOccurrence(companionOcc); }

        public IComponent ComponentA
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentA); }); }
        }

        public IComponent ComponentB
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentB); }); }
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
                return new RigidConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
