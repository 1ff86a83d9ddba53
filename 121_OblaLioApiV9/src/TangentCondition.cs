using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition that keeps two geometric objects tangent.
    /// </summary>
    public class TangentCondition : GeometricCondition, ITangentCondition
    {
        internal TangentCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new TangentCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (TangentCondition)GeometricCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, TangentCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region ITangentCondition Members

        public new Moniker<TangentCondition> Moniker { get { return Moniker<TangentCondition>.GetMoniker(Subject); } }

        Moniker<ITangentCondition> ITangentCondition.Moniker { get { return Moniker<ITangentCondition>.GetMoniker(Subject); } }

        TangentCondition ITangentCondition.Master { get { return this; } }

        ITangentCondition ITangentCondition.Original { get { return null; } }

        public new ITangentCondition GetOccurrence(IList<Instance> instancePath) { return (ITangentCondition)base.GetOccurrence(instancePath); }

        public new ITangentCondition GetOccurrence(Instance instance) { return (ITangentCondition)base.GetOccurrence(instance); }

        public new ITangentCondition GetOccurrence(IDocObject companionOcc) { return (ITangentCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The distance kept between the tangent geometries.
        /// </summary>
        public double Offset
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Offset; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Offset = value; }); }
        }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingCondition's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new TangentCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
