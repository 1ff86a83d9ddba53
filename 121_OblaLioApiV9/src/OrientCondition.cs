using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition between two axes or planes that keeps them at an angle; only rotation about a common axis is left.
    /// </summary>
    public class OrientCondition : GeometricCondition, IOrientCondition
    {
        internal OrientCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new OrientCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (OrientCondition)GeometricCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, OrientCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IOrientCondition Members

        public new Moniker<OrientCondition> Moniker { get { return Moniker<OrientCondition>.GetMoniker(Subject); } }

        Moniker<IOrientCondition> IOrientCondition.Moniker { get { return Moniker<IOrientCondition>.GetMoniker(Subject); } }

        OrientCondition IOrientCondition.Master { get { return this; } }

        IOrientCondition IOrientCondition.Original { get { return null; } }

        public new IOrientCondition GetOccurrence(IList<Instance> instancePath) { return (IOrientCondition)base.GetOccurrence(instancePath); }

        public new IOrientCondition GetOccurrence(Instance instance) { return (IOrientCondition)base.GetOccurrence(instance); }

        public new IOrientCondition GetOccurrence(IDocObject companionOcc) { return (IOrientCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The angle between the oriented geometries.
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
                return new OrientCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
