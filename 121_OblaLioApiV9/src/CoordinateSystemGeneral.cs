using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Frame = OblaLio.Api.V9.Geometry.Frame;
using Matrix = OblaLio.Api.V9.Geometry.Matrix;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A coordinate system seen through an occurrence of its part.
    /// </summary>
    internal class CoordinateSystemGeneral : DocObjectGeneral, ICoordinateSystem
    {
        internal CoordinateSystemGeneral(OblaLio.ICoordinateSystemOcc subject) : base(subject) { }

        internal new OblaLio.ICoordinateSystemOcc RawSubject { get { return (OblaLio.ICoordinateSystemOcc)base.RawSubject; } }

        OblaLio.ICoordinateSystemOcc Subject { get { return (OblaLio.ICoordinateSystemOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ICoordinateSystem Wrap(OblaLio.ICoordinateSystem subject)
        {
            return (ICoordinateSystem)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ICoordinateSystem> Wrap(ICollection<OblaLio.ICoordinateSystem> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.ICoordinateSystem Unwrap(string argName, ICoordinateSystem wrapper)
        {
            return (OblaLio.ICoordinateSystem)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        protected override IDocObject[] GetChildren(System.Type childType)
        {
            if (TypeHelper.IsType<ICoordinateAxis>(childType))
                return DocObjectHelper.Filter(Axes, childType);
            return base.GetChildren(childType);
        }

        #region ICoordinateSystem Members

        public new Moniker<ICoordinateSystem> Moniker { get { return Moniker<ICoordinateSystem>.GetMoniker(Subject); } }

        public new ICoordinateSystem Original { get { return (ICoordinateSystem)base.Original; } }

        public new CoordinateSystem Master { get { return (CoordinateSystem)base.Master; } }

        public new ICoordinateSystem GetOccurrence(IList<Instance> instancePath) { return (ICoordinateSystem)base.GetOccurrence(instancePath); }

        public new ICoordinateSystem GetOccurrence(Instance instance) { return (ICoordinateSystem)base.GetOccurrence(instance); }

        public new ICoordinateSystem GetOccurrence(IDocObject companionOcc) { return (ICoordinateSystem)base.GetOccurrence(companionOcc); }

        public new IPart Parent { get { return (IPart)base.Parent; } }

        /// <summary>
        /// The default coordinate system cannot be changed.
        /// </summary>
        public bool IsReadOnly { get { return ((OblaLio.ICoordinateSystem)Subject).IsDefault; } }

        void CheckReadOnly()
        {
            if (IsReadOnly)
                throw Error.ReadOnly;
        }

        /// <summary>
        /// The axes are the system's axis children; an implicit system that has none gives its
        /// three axes.
        /// </summary>
        public ICollection<ICoordinateAxis> Axes
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    ICollection<ICoordinateSystemAxis> subjects = ((IEvaluation)Subject).GetChildren<ICoordinateSystemAxis>();
                    if (subjects.Count == 0)
                    {
                        ImplicitCoordinateSystem implicitSystem = Subject as ImplicitCoordinateSystem;
                        if (implicitSystem != null)
                        {
                            subjects = new System.Collections.ObjectModel.Collection<ICoordinateSystemAxis>
                            {
                                implicitSystem.GetAxis(AxisId.AxisX),
                                implicitSystem.GetAxis(AxisId.AxisY),
                                implicitSystem.GetAxis(AxisId.AxisZ)
                            };
                        }
                    }
                    return CoordinateAxisGeneral.Wrap(subjects);
                });
            }
        }

        public ICoordinateAxis GetAxis(AxisType axisType)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                foreach (ICoordinateSystemAxis axis in ((IEvaluation)Subject).GetChildren<ICoordinateSystemAxis>())
                {
                    if (CoordinateAxis.GetAxisType(axis.AxisId) == axisType)
                        return CoordinateAxisGeneral.Wrap(axis);
                }
                return null;
            });
        }

        public bool IsLeftHanded
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.ICoordinateSystem)Subject).IsLeftHanded; }); }
            set
            {
                CheckReadOnly();
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.ICoordinateSystem)Subject).IsLeftHanded = value; });
            }
        }

        public void Transform(Matrix trans)
        {
            CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.ICoordinateSystem)Subject).Transform(Matrix.Unwrap("trans", trans)); });
        }

        #endregion

        #region IHasVisibility Members

        IHasLayer IHasVisibility.Master { get { return Master; } }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.GetVisible(Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.IsVisible(Subject, context); });
        }

        #endregion

        #region IHasFrame Members

        public Frame Frame
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Frame.Wrap(((IFramedEvaluation)Subject).Frame); }); }
        }

        #endregion

        #region IHasCurveShape Members

        /// <summary>
        /// The shape of a coordinate system is the point at its origin.
        /// </summary>
        public ICurveShape<PointCurve> Shape
        {
            get
            {
                PointCurve origin = PointCurve.Wrap(new OblaLio.Geometry.PointGeometryCurve(((OblaLio.ICoordinateSystem)Subject).Origin));
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (ICurveShape<PointCurve>)new CurveShape<PointCurve>(origin, false); });
            }
        }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(OblaLio.ICoordinateSystemOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CoordinateSystemGeneral((OblaLio.ICoordinateSystemOcc)subject);
            }
        }
    }
}
