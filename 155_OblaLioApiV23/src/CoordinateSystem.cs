using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a kernel coordinate system for the API. Every kernel access goes through RemoteObject,
    /// which marks it as a read or a write and says which thread may run it.
    /// </summary>
    public class CoordinateSystem : DocObject, ICoordinateSystem, IHasFrame, IHasCurveShape<PointCurve>, IHasLayer
    {
        internal CoordinateSystem(OblaLio.ICoordinateSystem subject)
            : base(subject)
        {
        }

        private OblaLio.ICoordinateSystem Subject
        {
            // Unwraps this same instance, so a wrapper whose subject can no longer be resolved
            // fails here, with the error naming "this".
            get { return Unwrap("this", this); }
        }

        internal static new CoordinateSystem Wrap(OblaLio.ICoordinateSystem subject)
        {
            // The base lookup decides which wrapper comes back. The cast assumes the Creator below
            // is registered for OblaLio.ICoordinateSystem subjects.
            return (CoordinateSystem)DocObject.Wrap(subject);
        }

        internal static new ICollection<CoordinateSystem> Wrap(ICollection<OblaLio.ICoordinateSystem> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.ICoordinateSystem Unwrap(string argName, CoordinateSystem wrapper)
        {
            return (OblaLio.ICoordinateSystem)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        /// <summary>
        /// Gets an identifiable reference for this object for later resolution.
        /// </summary>
        /// <remarks>
        /// Reference resolution only works with the same server.<br/>
        /// Protected instances always return unopenable monikers.
        /// </remarks>
        public new Moniker<CoordinateSystem> Moniker
        {
            get { return Moniker<CoordinateSystem>.GetMoniker(this.Subject); }
        }

        Moniker<ICoordinateSystem> ICoordinateSystem.Moniker
        {
            get { return Moniker<ICoordinateSystem>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// A CoordinateSystem wrapper is always the master itself. Only occurrence wrappers report
        /// a different master or a non-null Original.
        /// </summary>
        CoordinateSystem ICoordinateSystem.Master
        {
            get { return this; }
        }

        ICoordinateSystem ICoordinateSystem.Original
        {
            get { return null; }
        }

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

        /// <inheritdoc />
        protected override IDocObject[] GetChildren(Type childType)
        {
            // Axis children go through the Axes property, so implicit coordinate systems also
            // report their three axes.
            if (TypeHelper.IsType<ICoordinateAxis>(childType))
                return DocObjectHelper.Filter(Axes, childType);
            return base.GetChildren(childType);
        }

        /// <inheritdoc />
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart ICoordinateSystem.Parent
        {
            get { return this.Parent; }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            // Default coordinate systems are read-only. CheckReadOnly below uses this to reject
            // edits before any write is sent.
            get { return this.Subject.IsDefault; }
        }

        void CheckReadOnly()
        {
            if (this.IsReadOnly) throw Error.ReadOnly;
        }

        /// <summary>
        /// Gets the coordinate axes for the coordinate system.
        /// </summary>
        /// <remarks>Coordinate systems created at the origin will return all three axes: X, Y, and Z.</remarks>
        /// <value>The coordinate axes.</value>
        public ICollection<CoordinateAxis>/*!*/ Axes
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () =>
                    {
                        // Coordinate systems made at the origin can have no axis children. For an
                        // ImplicitCoordinateSystem the X, Y and Z axes are fetched explicitly
                        // instead, so callers always see three axes.
                        ICollection<OblaLio.ICoordinateSystemAxis> axes = this.Subject.GetChildren<OblaLio.ICoordinateSystemAxis>();
                        if (axes.Count == 0)
                        {
                            ImplicitCoordinateSystem systemAnchor = this.Subject as ImplicitCoordinateSystem;
                            // Any other kind of system with no axis children returns an empty
                            // collection.
                            if (systemAnchor != null)
                            {
                                OblaLio.ICoordinateSystemAxis xAxis = systemAnchor.GetAxis(AxisId.X);
                                OblaLio.ICoordinateSystemAxis yAxis = systemAnchor.GetAxis(AxisId.Y);
                                OblaLio.ICoordinateSystemAxis zAxis = systemAnchor.GetAxis(AxisId.Z);
                                axes = new Collection<OblaLio.ICoordinateSystemAxis> { xAxis, yAxis, zAxis };
                            }
                        }

                        return CoordinateAxis.Wrap(axes);
                    });
            }
        }

        /// <inheritdoc />
        ICollection<ICoordinateAxis> ICoordinateSystem.Axes
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () =>
                    {
                        // Same fallback as the public Axes property, but the result is wrapped as
                        // occurrence-general axes.
                        ICollection<OblaLio.ICoordinateSystemAxis> axes = this.Subject.GetChildren<OblaLio.ICoordinateSystemAxis>();
                        if (axes.Count == 0)
                        {
                            ImplicitCoordinateSystem systemAnchor = this.Subject as ImplicitCoordinateSystem;
                            if (systemAnchor != null)
                            {
                                OblaLio.ICoordinateSystemAxis xAxis = systemAnchor.GetAxis(AxisId.X);
                                OblaLio.ICoordinateSystemAxis yAxis = systemAnchor.GetAxis(AxisId.Y);
                                OblaLio.ICoordinateSystemAxis zAxis = systemAnchor.GetAxis(AxisId.Z);
                                axes = new Collection<OblaLio.ICoordinateSystemAxis> { xAxis, yAxis, zAxis };
                            }
                        }

                        return CoordinateAxisGeneral.Wrap(axes);
                    });
            }
        }

        /// <summary>
        /// Retrieves a coordinate axis from the coordinate system using its axis type.
        /// </summary>
        /// <param name="axisType">The type of the axis to retrieve.</param>
        /// <returns>The coordinate axis on success.</returns>
        /// <remarks>A null reference is returned if the axis is not found.</remarks>
        public CoordinateAxis GetAxis(AxisType axisType)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () =>
                {
                    // Uses the same implicit fallback as Axes, so an implicit system with no
                    // children still finds its X, Y and Z axes.
                    ICollection<OblaLio.ICoordinateSystemAxis> axes = this.Subject.GetChildren<OblaLio.ICoordinateSystemAxis>();
                    ImplicitCoordinateSystem systemAnchor = this.Subject as ImplicitCoordinateSystem;
                    if (axes.Count == 0 && systemAnchor != null)
                        axes = new Collection<OblaLio.ICoordinateSystemAxis> { systemAnchor.GetAxis(AxisId.X), systemAnchor.GetAxis(AxisId.Y), systemAnchor.GetAxis(AxisId.Z) };
                    foreach (OblaLio.ICoordinateSystemAxis axis in axes)
                    {
                        if (CoordinateAxis.GetAxisType(axis.AxisId) == axisType)
                            return CoordinateAxis.Wrap(axis);
                    }
                    return null;
                });
        }

        /// <inheritdoc />
        ICoordinateAxis ICoordinateSystem.GetAxis(AxisType axisType)
        {
            return this.GetAxis(axisType);
        }

        /// <inheritdoc />
        public bool IsLeftHanded
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => this.Subject.IsLeftHanded);
            }
            set
            {
                CheckReadOnly();
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => this.Subject.IsLeftHanded = value);
            }
        }

        #region ITransformable Members

        /// <inheritdoc />
        public void Transform(Matrix trans)
        {
            CheckReadOnly();
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => ((OblaLio.Geometry.ITransformable)this.Subject).Transform(Matrix.Unwrap("trans", trans)));
        }

        #endregion

        #region IHasLayer Members

        /// <inheritdoc />
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.GetLayer(Subject));
            }
            set
            {
                // Like Name, visibility and Transform, this setter calls CheckReadOnly first.
                CheckReadOnly();
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.SetLayer(Subject, value));
            }
        }

        #endregion

        #region IHasVisibility Members

        #region IHasVisibility<IAppearanceContext> Members

        /// <inheritdoc />
        public bool? DefaultVisibility
        {
            // Null means no default visibility of its own is supplied.
            get { return null; }
        }

        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <inheritdoc />
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(Subject, context));
        }

        /// <inheritdoc />
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            CheckReadOnly();
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        /// <inheritdoc />
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.IsVisible(Subject, context));
        }

        #endregion

        #endregion

        #region IHasName Members

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.GetName(Subject));
            }
            set
            {
                CheckReadOnly();
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.SetName(Subject, value));
            }
        }

        #endregion

        #region IHasFrame Members

        /// <inheritdoc />
        public Frame Frame
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Frame.Wrap(((IFramedEvaluation)Subject).Frame)); }
        }

        #endregion

        #region IHasCurveShape<PointCurve> Members

        /// <summary>
        /// Gets the data to render the evaluation shape.
        /// </summary>
        /// <value>The shape.</value>
        /// <remarks>This gives the geometry for the evaluation in its use context.</remarks>
        public ICurveShape<PointCurve> Shape
        {
            get
            {
                // The point geometry is built from Subject.Origin and the CurveShape is built, both
                // inside RemoteObject.Result.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new CurveShape<PointCurve>(PointCurve.Wrap((OblaLio.Geometry.IPointCurve)new OblaLio.Geometry.PointGeometryCurve(Subject.Origin)), false));
            }
        }

        /// <summary>
        /// Gets the data to render the evaluation shape.
        /// </summary>
        /// <value>The shape.</value>
        /// <remarks>This gives the geometry for the evaluation in its use context.</remarks>
        ICurveShape IHasCurveShape.Shape { get { return this.Shape; } }

        /// <summary>
        /// Gets the data to render the evaluation shape.
        /// </summary>
        /// <value>The shape.</value>
        /// <remarks>This gives the geometry for the evaluation in its use context.</remarks>
        IShape IHasShape.Shape { get { return this.Shape; } }

        #endregion

        #region IHasSuppressState Members

        /// <inheritdoc />
        public bool CanSuppress
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
        }

        /// <inheritdoc />
        public bool IsSuppressed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
            // Suppression is changed under Write access after the read-only check.
            set { CheckReadOnly(); RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
        }

        #endregion

        /// <summary>
        /// Registers this wrapper for kernel coordinate systems, so DocObject.Wrap returns a
        /// CoordinateSystem for them.
        /// </summary>
        [Extension(typeof(OblaLio.ICoordinateSystem))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new CoordinateSystem((OblaLio.ICoordinateSystem)subject);
            }
        }
    }
}
