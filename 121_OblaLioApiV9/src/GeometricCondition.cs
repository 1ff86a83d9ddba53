using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A mating condition between two geometric objects.
    /// </summary>
    public class GeometricCondition : MatingCondition, IGeometricCondition
    {
        internal GeometricCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new GeometricCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (GeometricCondition)MatingCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, GeometricCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGeometricCondition Members

        public new Moniker<GeometricCondition> Moniker { get { return Moniker<GeometricCondition>.GetMoniker(Subject); } }

        Moniker<IGeometricCondition> IGeometricCondition.Moniker { get { return Moniker<IGeometricCondition>.GetMoniker(Subject); } }

        GeometricCondition IGeometricCondition.Master { get { return this; } }

        IGeometricCondition IGeometricCondition.Original { get { return null; } }

        public new IGeometricCondition GetOccurrence(IList<Instance> instancePath) { return (IGeometricCondition)base.GetOccurrence(instancePath); }

        public new IGeometricCondition GetOccurrence(Instance instance) { return (IGeometricCondition)base.GetOccurrence(instance); }

        public new IGeometricCondition GetOccurrence(IDocObject companionOcc) { return (IGeometricCondition)base.GetOccurrence(companionOcc); }

        public IHasShape GeometricA
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IHasShape)DocObjectGeneral.Wrap(Subject.GeometricA); }); }
        }

        public IHasShape GeometricB
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IHasShape)DocObjectGeneral.Wrap(Subject.GeometricB); }); }
        }

        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsReversed; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.IsReversed = value; }); }
        }

        public bool IsValid
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsValid; }); }
        }

        #endregion
    }
}
