using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A geometric mating condition seen through an occurrence of its part.
    /// </summary>
    internal class GeometricConditionGeneral : MatingConditionGeneral, IGeometricCondition
    {
        internal GeometricConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject) { }

        OblaLio.IMatingConditionOcc Subject { get { return (OblaLio.IMatingConditionOcc)Unwrap("this", this); } }

        #region Static Members

        internal static new IGeometricCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IGeometricCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal static OblaLio.IMatingCondition Unwrap(string argName, IGeometricCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGeometricCondition Members

        public new Moniker<IGeometricCondition> Moniker { get { return Moniker<IGeometricCondition>.GetMoniker(Subject); } }

        public new IGeometricCondition Original { get { return (IGeometricCondition)base.Original; } }

        public new GeometricCondition Master { get { return (GeometricCondition)base.Master; } }

        public new IGeometricCondition GetOccurrence(IList<Instance> instancePath) { return (IGeometricCondition)base.GetOccurrence(instancePath); }

        public new IGeometricCondition GetOccurrence(Instance instance) { return (IGeometricCondition)base.GetOccurrence(instance); }

        public new IGeometricCondition GetOccurrence(IDocObject companionOcc) { return (IGeometricCondition)base.GetOccurrence(companionOcc); }

        public IHasShape GeometricA
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IHasShape)DocObjectGeneral.Wrap(((OblaLio.IMatingCondition)Subject).GeometricA); }); }
        }

        public IHasShape GeometricB
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (IHasShape)DocObjectGeneral.Wrap(((OblaLio.IMatingCondition)Subject).GeometricB); }); }
        }

        public bool IsReversed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.IMatingCondition)Subject).IsReversed; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.IMatingCondition)Subject).IsReversed = value; }); }
        }

        public bool IsValid
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.IMatingCondition)Subject).IsValid; }); }
        }

        #endregion
    }
}
