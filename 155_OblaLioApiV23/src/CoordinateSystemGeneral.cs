/*
 * Wraps a coordinate-system occurrence (an ICoordinateSystemOcc) as the public ICoordinateSystem,
 * so callers get visibility, axes, handedness, frame, transform, point shape and suppression
 * through one object. Every member reaches the wrapped object through the Subject property, and
 * nearly every member does its work inside RemoteObject.Result or RemoteObject.Execute, asking for
 * Read access to query and Write access to change. Members that change the object call
 * CheckReadOnly first, so a default coordinate system is rejected before any write is started. The
 * static Wrap and Unwrap overloads convert between public and internal objects, one element at a
 * time for collections. The nested Creator is what builds this wrapper for ICoordinateSystemOcc
 * subjects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using SC=OblaLio.Api.V23;
namespace OblaLio.Api.V23
{
    internal class CoordinateSystemGeneral : DocObjectGeneral, ICoordinateSystem, IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, SC.Geometry.IHasFrame, ITransformable, SC.Geometry.IHasCurveShape<SC.Geometry.PointCurve>, SC.Geometry.IHasCurveShape, IHasShape, IHasSuppressState
    {
        #region ICoordinateSystem Members

        /// <summary>
        /// Satisfies IHasVisibility by returning the typed Master property below, so both views
        /// give the same master object.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            // The visibility lookup runs inside a Read access call, and its nullable result is
            // passed back unchanged.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
            {
                return VisibilityHelper.GetVisible(Subject, context);
            }
            );
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            // The read-only check runs before Execute is called, so a default system throws at
            // once and no write access is started.
            CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                VisibilityHelper.SetVisible(Subject, context, visible);
            }
            );
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
            {
                return VisibilityHelper.IsVisible(Subject, context);
            }
            );
        }
        #endregion
        #region Members

        /// <summary>
        /// Created by the nested Creator; the subject is handed to DocObjectGeneral unchanged.
        /// </summary>
        internal CoordinateSystemGeneral(ICoordinateSystemOcc subject) : base(subject)
        {
        }

        internal new ICoordinateSystemOcc RawSubject
        {
            get { return (ICoordinateSystemOcc)base.RawSubject; }
        }

        ICoordinateSystemOcc Subject
        {
            // Resolved through the static Unwrap with the argument name "this" on every access,
            // rather than cached in a field.
            get { return (ICoordinateSystemOcc)Unwrap("this", this); }
        }
        #endregion
        #region Wrap/Unwrap

        internal static ICoordinateSystem Wrap(OblaLio.ICoordinateSystem subject)
        {
            return (ICoordinateSystem)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ICoordinateSystem> Wrap(ICollection<OblaLio.ICoordinateSystem> subjects)
        {
            // CollectionHelper.ToArray applies the single-item Wrap to each subject, so each
            // element goes through DocObjectGeneral.Wrap.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<ICoordinateSystem> Wrap(IList<OblaLio.ICoordinateSystem> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.ICoordinateSystem Unwrap(string argName, ICoordinateSystem wrapper)
        {
            return (OblaLio.ICoordinateSystem)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.ICoordinateSystem> Unwrap(string argName, ICollection<ICoordinateSystem> wrappers)
        {
            // Each wrapper is unwrapped with the same argName, so every element reports the
            // caller's argument name.
            return CollectionHelper.ToArray(wrappers, delegate(ICoordinateSystem wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        internal static IList<OblaLio.ICoordinateSystem> Unwrap(string argName, IList<ICoordinateSystem> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(ICoordinateSystem wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }
        #endregion

        public Moniker<ICoordinateSystem> Moniker
        {
            get { return SC.Moniker<ICoordinateSystem>.GetMoniker(Subject); }
        }

        public new ICoordinateSystem Original
        {
            get { return (ICoordinateSystem)base.Original; }
        }

        public new CoordinateSystem Master
        {
            get { return (CoordinateSystem)base.Master; }
        }

        #region IDocObject Members

        public new ICoordinateSystem GetOccurrence(IList<Instance> instancePath)
        {
            return (ICoordinateSystem)base.GetOccurrence(instancePath);
        }

        public new ICoordinateSystem GetOccurrence(Instance instance)
        {
            return (ICoordinateSystem)base.GetOccurrence(instance);
        }

        public new ICoordinateSystem GetOccurrence(IDocObject companionOcc)
        {
            return (ICoordinateSystem)base.GetOccurrence(companionOcc);
        }

        #endregion

        protected override IDocObject[] GetChildren(Type childType)
        {
            // Axis child requests are answered from the Axes property, which may hold implicit
            // axes, and filtered by the requested type. All other child types go to the base
            // class.
            if (TypeHelper.IsType<ICoordinateAxis>(childType))
                return DocObjectHelper.Filter<ICoordinateAxis>(this.Axes, childType);
            return base.GetChildren(childType);
        }
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
        }

        public bool IsReadOnly
        {
            // A default coordinate system counts as read-only, and every write member except
            // IsSuppressed checks this through CheckReadOnly.
            get { return Subject.IsDefault; }
        }

        void CheckReadOnly()
        {
            if (IsReadOnly)
                throw Error.ReadOnly;
        }
        #region ICoordinateSystem Members

        public ICollection<ICoordinateAxis> Axes
        {
            get
            {
                return RemoteObject.Result<ICollection<ICoordinateAxis>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    // Explicit axis children come first. An implicit coordinate system can have no
                    // axis children, and then its X, Y and Z axes are taken from the subject.
                    ICollection<ICoordinateSystemAxis> axes = Subject.GetChildren<ICoordinateSystemAxis>();
                    if (axes.Count == 0)
                    {
                        // When the subject has no axis children and is not an
                        // ImplicitCoordinateSystem, the empty collection is wrapped and returned
                        // as it is.
                        ImplicitCoordinateSystem implicitSubject = Subject as ImplicitCoordinateSystem;
                        if (implicitSubject != null)
                        {
                            ICoordinateSystemAxis xAxis = implicitSubject.GetAxis(OblaLio.AxisId.PosX);
                            ICoordinateSystemAxis yAxis = implicitSubject.GetAxis(OblaLio.AxisId.PosY);
                            ICoordinateSystemAxis zAxis = implicitSubject.GetAxis(OblaLio.AxisId.PosZ);
                            // Order is fixed as X, Y, Z, so for an implicit system the result
                            // always has three entries in that order.
                            axes = new Collection<ICoordinateSystemAxis> { xAxis, yAxis, zAxis };
                        }
                    }
                    return CoordinateAxisGeneral.Wrap(axes);
                });
            }
        }

        public ICoordinateAxis GetAxis(AxisType axisType)
        {
            return RemoteObject.Result<ICoordinateAxis>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
            {
                // Only explicit axis children are searched, and the first whose AxisId maps to
                // axisType wins. An implicit system with no axis children therefore returns null
                // here, even though Axes lists three axes for it.
                foreach (ICoordinateSystemAxis axis in Subject.GetChildren<ICoordinateSystemAxis>())
                {
                    if (CoordinateAxis.GetAxisType(axis.AxisId) == axisType)
                        return CoordinateAxisGeneral.Wrap(axis);
                }
                return null;
            });
        }


        public bool IsLeftHanded
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    return Subject.IsLeftHanded;
                });
            }
            set
            {
                // The read-only check runs before write access is requested, as in SetVisibility.
                CheckReadOnly();
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
                {
                    Subject.IsLeftHanded = value;
                });
            }
        }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// The matrix is applied to the subject in place under Write access. A default, read-only
        /// system throws before the matrix is unwrapped.
        /// </summary>
        public void Transform(Matrix trans)
        {
            CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans));
            });
        }

        #endregion

        #region IHasFrame Members

        public OblaLio.Api.V23.Geometry.Frame Frame
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    // The frame comes from casting the subject to IFramedEvaluation and wrapping
                    // its Frame. The value is read once per property access.
                    return OblaLio.Api.V23.Geometry.Frame.Wrap(((IFramedEvaluation)Subject).Frame);
                });
            }
        }

        #endregion

        #region IHasCurveShape<PointCurve>

        /// <summary>
        /// Virtual, and both explicit Shape implementations below return this property, so an
        /// override changes all three shape views together.
        /// </summary>
        public virtual SC.Geometry.ICurveShape<OblaLio.Api.V23.Geometry.PointCurve> Shape
        {
            get
            {
                // The origin is read and the point curve built inside the RemoteObject call, so
                // the whole shape construction runs under read access.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                {
                    // A new point curve is built from the current Origin on each access, so two
                    // reads return separate shape objects.
                    PointCurve curve = PointCurve.Wrap(new OblaLio.Geometry.PointGeometryCurve(Subject.Origin));
                    return new OblaLio.Api.V23.Geometry.CurveShape<PointCurve>(curve, false);
                });
            }
        }

        SC.Geometry.ICurveShape SC.Geometry.IHasCurveShape.Shape
        {
            get { return Shape; }
        }
        #endregion

        #region IHasShape Members

        SC.Geometry.IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        #endregion
        #region IHasSuppressState Members

        public bool CanSuppress
        {
            // Suppression is worked out by SuppressHelper on the resolved subject, under Read
            // access.
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
        }

        public bool IsSuppressed
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
            // The setter changes suppression under Write access without calling CheckReadOnly.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
        }

        #endregion
        /// <summary>
        /// The Extension attribute ties this creator to ICoordinateSystemOcc subjects.
        /// </summary>
        [Extension(typeof(ICoordinateSystemOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast throws InvalidCastException if a subject that is not an
                // ICoordinateSystemOcc is passed in.
                return new CoordinateSystemGeneral((ICoordinateSystemOcc)subject);
            }
        }

    }
}
