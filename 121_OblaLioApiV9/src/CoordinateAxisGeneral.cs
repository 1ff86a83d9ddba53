using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Line = OblaLio.Api.V9.Geometry.Line;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A coordinate axis seen through an occurrence of its coordinate system.
    /// </summary>
    internal class CoordinateAxisGeneral : DocObjectGeneral, ICoordinateAxis
    {
        internal CoordinateAxisGeneral(OblaLio.ICoordinateSystemAxisOcc subject) : base(subject) { }

        internal new OblaLio.ICoordinateSystemAxisOcc RawSubject { get { return (OblaLio.ICoordinateSystemAxisOcc)base.RawSubject; } }

        OblaLio.ICoordinateSystemAxis Subject { get { return (OblaLio.ICoordinateSystemAxisOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ICoordinateAxis Wrap(OblaLio.ICoordinateSystemAxis subject)
        {
            return (ICoordinateAxis)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ICoordinateAxis> Wrap(ICollection<OblaLio.ICoordinateSystemAxis> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.ICoordinateSystemAxis Unwrap(string argName, ICoordinateAxis wrapper)
        {
            return (OblaLio.ICoordinateSystemAxis)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ICoordinateAxis Members

        public new Moniker<ICoordinateAxis> Moniker { get { return Moniker<ICoordinateAxis>.GetMoniker(Subject); } }

        public new ICoordinateAxis Original { get { return (ICoordinateAxis)base.Original; } }

        public new CoordinateAxis Master { get { return (CoordinateAxis)base.Master; } }

        public new ICoordinateAxis GetOccurrence(IList<Instance> instancePath) { return (ICoordinateAxis)base.GetOccurrence(instancePath); }

        public new ICoordinateAxis GetOccurrence(Instance instance) { return (ICoordinateAxis)base.GetOccurrence(instance); }

        public new ICoordinateAxis GetOccurrence(IDocObject companionOcc) { return (ICoordinateAxis)base.GetOccurrence(companionOcc); }

        public new ICoordinateSystem Parent { get { return (ICoordinateSystem)base.Parent; } }

        bool IsReadOnly { get { return Subject.Parent.IsDefault; } }

        void CheckReadOnly()
        {
            if (IsReadOnly)
                throw Error.ReadOnly;
        }

        public AxisType AxisType
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return CoordinateAxis.GetAxisType(Subject.AxisId); }); }
        }

        public string Label
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Label; }); }
            set
            {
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

        [Extension(typeof(OblaLio.ICoordinateSystemAxisOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CoordinateAxisGeneral((OblaLio.ICoordinateSystemAxisOcc)subject);
            }
        }
    }
}
