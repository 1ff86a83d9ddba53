using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Definition-side wrapper for the mating conditions between two geometric objects.
    /// </summary>
    public class GeometricCondition : MatingCondition, IGeometricCondition
    {
        internal GeometricCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }

        private OblaLio.IMatingCondition Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, GeometricCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, wrapper);
        }

        Moniker<IGeometricCondition> IGeometricCondition.Moniker
        {
            get { return Moniker<IGeometricCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master is its own Master.
        /// </summary>
        GeometricCondition IGeometricCondition.Master
        {
            get { return this; }
        }

        public new IGeometricCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IGeometricCondition) base.GetOccurrence(instancePath);
        }

        public new IGeometricCondition GetOccurrence(Instance instance)
        {
            return (IGeometricCondition) base.GetOccurrence(instance);
        }

        public new IGeometricCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IGeometricCondition) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets or sets whether the condition is reversed.
        /// </summary>
        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsReversed); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.IsReversed = value; }); }
        }
    }
}
