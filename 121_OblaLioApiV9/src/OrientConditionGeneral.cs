using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An orient condition seen through an occurrence of its part.
    /// </summary>
    internal class OrientConditionGeneral : GeometricConditionGeneral, IOrientCondition
    {
        internal OrientConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IOrientCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IOrientCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IOrientCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IOrientCondition Members

        public new Moniker<IOrientCondition> Moniker { get { return Moniker<IOrientCondition>.GetMoniker(Subject); } }

        public new IOrientCondition Original { get { return (IOrientCondition)base.Original; } }

        public new OrientCondition Master { get { return (OrientCondition)base.Master; } }

        public new IOrientCondition GetOccurrence(IList<Instance> instancePath) { return (IOrientCondition)base.GetOccurrence(instancePath); }

        public new IOrientCondition GetOccurrence(Instance instance) { return (IOrientCondition)base.GetOccurrence(instance); }

        public new IOrientCondition GetOccurrence(IDocObject companionOcc) { return (IOrientCondition)base.GetOccurrence(companionOcc); }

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
                return new OrientConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
