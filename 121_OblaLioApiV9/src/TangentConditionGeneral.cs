using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A tangent condition seen through an occurrence of its part.
    /// </summary>
    internal class TangentConditionGeneral : GeometricConditionGeneral, ITangentCondition
    {
        internal TangentConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new ITangentCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (ITangentCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, ITangentCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ITangentCondition Members

        public new Moniker<ITangentCondition> Moniker { get { return Moniker<ITangentCondition>.GetMoniker(Subject); } }

        public new ITangentCondition Original { get { return (ITangentCondition)base.Original; } }

        public new TangentCondition Master { get { return (TangentCondition)base.Master; } }

        public new ITangentCondition GetOccurrence(IList<Instance> instancePath) { return (ITangentCondition)base.GetOccurrence(instancePath); }

        public new ITangentCondition GetOccurrence(Instance instance) { return (ITangentCondition)base.GetOccurrence(instance); }

        public new ITangentCondition GetOccurrence(IDocObject companionOcc) { return (ITangentCondition)base.GetOccurrence(companionOcc); }

        public double Offset
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.IMatingCondition)Subject).Offset; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.IMatingCondition)Subject).Offset = value; }); }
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
                return new TangentConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
