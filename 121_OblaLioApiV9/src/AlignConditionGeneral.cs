using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An align condition seen through an occurrence of its part.
    /// </summary>
    internal class AlignConditionGeneral : GeometricConditionGeneral, IAlignCondition
    {
        internal AlignConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IAlignCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IAlignCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IAlignCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IAlignCondition Members

        public new Moniker<IAlignCondition> Moniker { get { return Moniker<IAlignCondition>.GetMoniker(Subject); } }

        public new IAlignCondition Original { get { return (IAlignCondition)base.Original; } }

        public new AlignCondition Master { get { return (AlignCondition)base.Master; } }

        public new IAlignCondition GetOccurrence(IList<Instance> instancePath) { return (IAlignCondition)base.GetOccurrence(instancePath); }

        public new IAlignCondition GetOccurrence(Instance instance) { return (IAlignCondition)base.GetOccurrence(instance); }

        public new IAlignCondition GetOccurrence(IDocObject companionOcc) { return (IAlignCondition)base.GetOccurrence(companionOcc); }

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
                return new AlignConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
        }
    }
}
