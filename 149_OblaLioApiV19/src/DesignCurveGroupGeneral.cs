namespace OblaLio.Api.V19
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using OblaLio.Collections;

    /// <summary>
    /// Wraps an occurrence of a sketch curve group; the name is read and written on the master,
    /// while visibility and layer are handled on the occurrence itself.
    /// </summary>
    internal class DesignCurveGroupGeneral : DocObjectGeneral, IDesignCurveGroup
    {
        internal DesignCurveGroupGeneral(OblaLio.ISketchCurveGroupOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered as the factory for curve group occurrence subjects.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811")]
        [Extension(typeof(OblaLio.ISketchCurveGroupOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new DesignCurveGroupGeneral((OblaLio.ISketchCurveGroupOcc)subject);
        }

        internal new OblaLio.ISketchCurveGroupOcc RawSubject => (OblaLio.ISketchCurveGroupOcc)base.RawSubject;

        /// <summary>
        /// Unwrapped under the name "this" so that any failure is reported against this object.
        /// </summary>
        private OblaLio.ISketchCurveGroupOcc Subject => (OblaLio.ISketchCurveGroupOcc)Unwrap("this", (IDesignCurveGroup)this);

        internal new static IDesignCurveGroup Wrap(OblaLio.ISketchCurveGroup subject)
        {
            return (IDesignCurveGroup)DocObjectGeneral.Wrap(subject);
        }

        internal new static ICollection<IDesignCurveGroup> Wrap(ICollection<OblaLio.ISketchCurveGroup> subjects)
        {
            // Each element is wrapped one by one into an array that keeps the input order.
            return subjects.ToArray(DesignCurveGroupGeneral.Wrap);
        }

        internal new static IList<IDesignCurveGroup> Wrap(IList<OblaLio.ISketchCurveGroup> subjects)
        {
            return subjects.ToArray(DesignCurveGroupGeneral.Wrap);
        }

        internal new static OblaLio.ISketchCurveGroup Unwrap(string argName, IDesignCurveGroup wrapper)
        {
            // Casts the base result; a wrapper whose subject is not a curve group throws here.
            return (OblaLio.ISketchCurveGroup)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal new static ICollection<OblaLio.ISketchCurveGroup> Unwrap(string argName, ICollection<IDesignCurveGroup> wrappers)
        {
            // The same argument name is used for every element, so an error does not identify the
            // element.
            return wrappers.ToArray(wrapper => DesignCurveGroupGeneral.Unwrap(argName, wrapper));
        }

        internal new static IList<OblaLio.ISketchCurveGroup> Unwrap(string argName, IList<IDesignCurveGroup> wrappers)
        {
            return wrappers.ToArray(wrapper => DesignCurveGroupGeneral.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets a value that represents this instance.
        /// </summary>
        public Moniker<IDesignCurveGroup> Moniker => OblaLio.Api.V19.Moniker<IDesignCurveGroup>.GetMoniker(this.Subject);

        /// <summary>
        /// Gets the original instance that corresponds to this occurrence.
        /// </summary>
        public new IDesignCurveGroup Original => (IDesignCurveGroup)base.Original;

        /// <summary>
        /// Gets the master instance that corresponds to this occurrence.
        /// </summary>
        public new DesignCurveGroup Master => (DesignCurveGroup)base.Master;

        /// <summary>
        /// Gets the occurrence of <c>this</c> within the given <paramref name="instancePath"/>.
        /// <para>
        /// Returns null if there is no occurrence of <c>this</c> within the given <paramref name="instancePath"/>.
        /// </para>
        /// </summary>
        /// <param name="instancePath">The instance path.</param>
        /// <returns>The occurrence of <c>this</c> within the given <paramref name="instancePath"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="instancePath"/> is null.</exception>
        public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
        {
            // Null from the base passes through when there is no occurrence on the path.
            return (IDesignCurveGroup)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of <c>this</c> within the given <paramref name="instance"/>.
        /// <para>
        /// Equivalent to <c>this.GetOccurrence(new[] { instance })</c>.
        /// </para>
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The occurrence of <c>this</c> within the given <paramref name="instance"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="instance"/> is null.</exception>
        public new IDesignCurveGroup GetOccurrence(Instance instance)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the occurrence of <c>this</c> that shares the same owning instance path as <paramref name="companionOcc"/>.
        /// </summary>
        /// <param name="companionOcc">The companion occ.</param>
        /// <returns>
        /// The occurrence of <c>this</c> that shares the same owning instance path as <paramref name="companionOcc"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="companionOcc"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="companionOcc"/> is not an occurrence.</exception>
        public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the parent of this <see cref="IDesignCurveGroup"/>.
        /// </summary>
        public new IDesignCurveParent Parent => (IDesignCurveParent)base.Parent;

        /// <summary>
        /// Gets the type of this curve group.
        /// </summary>
        public DesignCurveGroupType Type => RemoteObject.Result<DesignCurveGroupType>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGroupOriginHelper.ToExternal(((OblaLio.ISketchCurveGroup)this.Subject).Type));

        /// <summary>
        /// Gets the curves in this curve group.
        /// </summary>
        public ICollection<IDesignCurve> Curves => RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGeneral.Wrap(((OblaLio.ISketchCurveGroup)this.Subject).SketchCurves));

        /// <summary>
        /// Replaces the curves in this curve group.
        /// </summary>
        /// <param name="desCurves">The new curves.</param>
        public void ReplaceCurves(ICollection<IDesignCurve> desCurves)
        {
            // Unlike the other writes, this runs on the main thread with permitted-write access;
            // the curves are unwrapped inside that call, so an argument error surfaces from within
            // it.
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
            {
                ((OblaLio.ISketchCurveGroup)this.Subject).ReplaceSketchCurves(DesignCurveGeneral.Unwrap("desCurves", desCurves));
            });
        }

        /// <summary>
        /// Explicit implementation so visibility code reaches the master as IHasLayer.
        /// </summary>
        IHasLayer IHasVisibility.Master => this.Master;

        /// <summary>
        /// Gets the visibility in the given context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <returns>The visibility, or null if it is not overridden.</returns>
        public bool? GetVisibility(IAppearanceContext context)
        {
            // Null means no override in this context; use IsVisible for the resolved value.
            return RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(this.Subject, context));
        }

        /// <summary>
        /// Sets the visibility of this curve group and its curves in the given context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <param name="visible">The visibility.</param>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            // Curves are set before the group, and all of it runs inside one write call so every
            // change shares the same access scope.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                foreach (OblaLio.Sketch.ISketchCurve curve in ((OblaLio.ISketchCurveGroup)this.Subject).SketchCurves)
                {
                    VisibilityHelper.SetVisible(curve, context, visible);
                }

                VisibilityHelper.SetVisible(this.Subject, context, visible);
            });
        }

        /// <summary>
        /// Gets whether this curve group is visible in the given context.
        /// </summary>
        /// <param name="context">The appearance context.</param>
        /// <returns>True if visible.</returns>
        public bool IsVisible(IAppearanceContext context)
        {
            // Returns the resolved visibility, unlike GetVisibility, which returns only the
            // override.
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(this.Subject, context));
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get => Master.Name; set => Master.Name = value; }

        /// <summary>
        /// Transforms the curves of this curve group.
        /// </summary>
        /// <param name="trans">The transformation.</param>
        public void Transform(OblaLio.Api.V19.Geometry.Matrix trans)
        {
            // Each curve transforms in its own call, since no enclosing write scope is opened; a
            // failure partway leaves the earlier curves already moved.
            foreach (IDesignCurve curve in this.Curves)
            {
                curve.Transform(trans);
            }
        }

        /// <summary>
        /// Gets or sets the layer.
        /// </summary>
        public Layer Layer
        {
            get => RemoteObject.Result<Layer>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(this.Subject));
            // Set on the occurrence subject itself, not on the master, unlike Name.
            set => RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer(this.Subject, value));
        }

        /// <summary>
        /// Gets the default visibility.
        /// </summary>
        public bool? DefaultVisibility => RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((IHasMasterVisibility)this.Subject).MasterOverrideVisibility);
    }
}
