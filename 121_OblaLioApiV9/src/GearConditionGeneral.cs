using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A gear condition seen through an occurrence of its part.
    /// </summary>
    internal class GearConditionGeneral : GeometricConditionGeneral, IGearCondition
    {
        internal GearConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IGearCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IGearCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IGearCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGearCondition Members

        public new Moniker<IGearCondition> Moniker { get { return Moniker<IGearCondition>.GetMoniker(Subject); } }

        public new IGearCondition Original { get { return (IGearCondition)base.Original; } }

        public new GearCondition Master { get { return (GearCondition)base.Master; } }

        public new IGearCondition GetOccurrence(IList<Instance> instancePath) { return (IGearCondition)base.GetOccurrence(instancePath); }

        public new IGearCondition GetOccurrence(Instance instance) { return (IGearCondition)base.GetOccurrence(instance); }

        public new IGearCondition GetOccurrence(IDocObject companionOcc) { return (IGearCondition)base.GetOccurrence(companionOcc); }

        public bool IsBelt
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.IMatingCondition)Subject).IsRotationDirectionReversed; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.IMatingCondition)Subject).IsRotationDirectionReversed = value; }); }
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
                return new GearConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
