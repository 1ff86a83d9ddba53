using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Line = OblaLio.Api.V9.Geometry.Line;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// One of the three axes of a coordinate system.
    /// </summary>
    public class CoordinateAxis : DocObject, ICoordinateAxis
    {
        internal CoordinateAxis(OblaLio.ICoordinateSystemAxis subject) : base(subject) { }

        OblaLio.ICoordinateSystemAxis Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static CoordinateAxis Wrap(OblaLio.ICoordinateSystemAxis subject)
        {
            return (CoordinateAxis)DocObject.Wrap(subject);
        }

        internal static ICollection<CoordinateAxis> Wrap(ICollection<OblaLio.ICoordinateSystemAxis> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.ICoordinateSystemAxis Unwrap(string argName, CoordinateAxis wrapper)
        {
            return (OblaLio.ICoordinateSystemAxis)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region ICoordinateAxis Members

        public new Moniker<CoordinateAxis> Moniker { get { return Moniker<CoordinateAxis>.GetMoniker(Subject); } }

        Moniker<ICoordinateAxis> ICoordinateAxis.Moniker { get { return Moniker<ICoordinateAxis>.GetMoniker(Subject); } }

        CoordinateAxis ICoordinateAxis.Master { get { return this; } }

        ICoordinateAxis ICoordinateAxis.Original { get { return null; } }

        public new ICoordinateAxis GetOccurrence(IList<Instance> instancePath) { return (ICoordinateAxis)base.GetOccurrence(instancePath); }

        public new ICoordinateAxis GetOccurrence(Instance instance) { return (ICoordinateAxis)base.GetOccurrence(instance); }

        public new ICoordinateAxis GetOccurrence(IDocObject companionOcc) { return (ICoordinateAxis)base.GetOccurrence(companionOcc); }

        public new CoordinateSystem Parent { get { return (CoordinateSystem)base.Parent; } }

        ICoordinateSystem ICoordinateAxis.Parent { get { return Parent; } }

        /// <summary>
        /// The axes of the default coordinate system cannot be changed.
        /// </summary>
        bool IsReadOnly { get { return Subject.Parent.IsDefault; } }

        void CheckReadOnly()
        {
            if (IsReadOnly)
                throw Error.ReadOnly;
        }

        public AxisType AxisType
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return GetAxisType(Subject.AxisId); }); }
        }

        internal static AxisType GetAxisType(AxisId axisId)
        {
            switch (axisId)
            {
                case AxisId.AxisX:
                default:
                    return AxisType.AxisX;
                case AxisId.AxisY:
                    return AxisType.AxisY;
                case AxisId.AxisZ:
                    return AxisType.AxisZ;
            }
        }

        public string Label
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Label; }); }
            set
            {
                // The read-only test reads the parent, so it runs in the same call as the write.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    CheckReadOnly();
                    Subject.Label = value;
                });
            }
        }

        #endregion

        #region IHasCurveShape Members

        public ICurveShape<Line> Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (ICurveShape<Line>)new CurveShape<Line>(Line.Wrap(Subject.Line), false); }); }
        }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(OblaLio.ICoordinateSystemAxis))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CoordinateAxis((OblaLio.ICoordinateSystemAxis)subject);
            }
        }
    }
}
