namespace OblaLio.Api.V19.Unsupported.Live
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using System.Linq;
    using Vector = OblaLio.Api.V19.Geometry.Vector;

    /// <summary>
    /// A boundary condition associated with a simulation.
    /// </summary>
    /// <remarks>
    /// <para>A boundary condition associated with a location Point, or a material property or
    /// other structure associated with a Body or Face.
    /// </para><para>
    /// Use the Create methods to create a BoundaryCondition. After creation
    /// use the Delete method to remove a boundary condition from a simulation.
    /// </para>
    /// </remarks>
    public class BoundaryCondition : DocObject
    {
        #region Internals

        /// <summary>
        /// Lazily created by Static and then cached for the lifetime of the process.
        /// </summary>
        private static BoundaryConditionStatic factory;

        internal BoundaryCondition(INominalBoundaryCondition subject)
            : base(subject)
        {
        }

        private INominalBoundaryCondition Subject
        {
            get
            {
                // Validates this wrapper and returns the internal object; errors are reported
                // against the argument name "this".
                return Unwrap("this", this);
            }
        }

        /// <summary>
        /// Order of checks matters if an internal object implements more than one condition
        /// interface: the first match decides the wrapper subclass, and anything unmatched gets the
        /// base class.
        /// </summary>
        internal static BoundaryCondition Wrap(INominalBoundaryCondition subject)
        {
            IFullConvectionCondition fullConvectionCondition = subject as IFullConvectionCondition;
            if (fullConvectionCondition != null)
                return FullConvectionBoundaryCondition.Wrap(fullConvectionCondition);

            ISupportCondition supportCondition = subject as ISupportCondition;
            if (supportCondition != null)
                return SupportBoundaryCondition.Wrap(supportCondition);

            IRemoteForceCondition remoteForceCondition = subject as IRemoteForceCondition;
            if (remoteForceCondition != null)
                return RemoteForceBoundaryCondition.Wrap(remoteForceCondition);

            IMassCondition massCondition = subject as IMassCondition;
            if (massCondition != null)
                return MassBoundaryCondition.Wrap(massCondition);

            IRotationalVelocityCondition rotationalVelocityCondition = subject as IRotationalVelocityCondition;
            if (rotationalVelocityCondition != null)
                return RotationalVelocityBoundaryCondition.Wrap(rotationalVelocityCondition);

            return new BoundaryCondition(subject);
        }

        internal static ICollection<BoundaryCondition> Wrap(ICollection<INominalBoundaryCondition> subjects)
        {
            // Each element is dispatched through the single-item Wrap, so collections also receive
            // the specific subclasses.
            return subjects.ToArray<INominalBoundaryCondition, BoundaryCondition>(Wrap);
        }
        internal static IList<BoundaryCondition> Wrap(IList<INominalBoundaryCondition> subjects)
        {
            return ((ICollection<INominalBoundaryCondition>)subjects).ToArray<INominalBoundaryCondition, BoundaryCondition>(Wrap);
        }

        internal static INominalBoundaryCondition Unwrap(string argName, BoundaryCondition wrapper)
        {
            return (INominalBoundaryCondition)DocObject.Unwrap(argName, wrapper);
        }
        internal static ICollection<INominalBoundaryCondition> Unwrap(string argName, ICollection<BoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }
        internal static IList<INominalBoundaryCondition> Unwrap(string argName, IList<BoundaryCondition> wrappers)
        {
            return ((ICollection<BoundaryCondition>)wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Extension point used by generic wrapping; it always produces the base class, unlike
        /// Wrap.
        /// </summary>
        [Extension(typeof(INominalBoundaryCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BoundaryCondition((INominalBoundaryCondition)subject);
            }
        }

        private static BoundaryConditionStatic Static
        {
            get
            {
                // Unsynchronized lazy initialisation; concurrent first calls can create more than
                // one instance, and the last assignment wins.
                return factory ?? (factory = SingleCall.Create<BoundaryConditionStatic>());
            }
        }
        #endregion

        /// <summary>
        /// Creates a new vector boundary condition.
        /// </summary>
        /// <param name="solution">Solution in which the boundary condition will be created.</param>
        /// <param name="location">Location where the boundary condition will applied.</param>
        /// <param name="type">Type of boundarycondition to be created.</param>
        /// <param name="vectorValue">Value of the boundary condition.</param>
        /// <returns>ICollection of newly created boundary condition.</returns>
        public static ICollection<BoundaryCondition> Create(Solution solution, IDocObject location, BoundaryConditionType type, Vector vectorValue)
        {
            // The single-location overload wraps the location in a one-element list and follows
            // the same validation as the multi-location form.
            return Create(solution, new List<IDocObject>(){ location }, type, vectorValue);
        }

        /// <summary>
        /// Creates a new vector boundary condition on multiple objects.
        /// </summary>
        /// <param name="solution">Solution in which the boundary condition will be created.</param>
        /// <param name="locations">Collection of locations where the boundary condition will be applied.</param>
        /// <param name="type">Type of boundarycondition to be created.</param>
        /// <param name="vectorValue">Value of the boundary condition.</param>
        /// <returns>ICollection of newly created boundary condition.</returns>
        public static ICollection<BoundaryCondition> Create(Solution solution, ICollection<IDocObject> locations, BoundaryConditionType type, Vector vectorValue)
        {
            // Vector values are accepted only for vector types; the scalar overload enforces the
            // opposite, so each type has exactly one valid overload.
            if (NominalBoundaryCondition.IsVectorBCType(BoundaryConditionTypeHelper.ToInternal(type)))
            {
                return Static.Create(solution, locations, type, vectorValue.X, vectorValue.Y, vectorValue.Z);
            }
            throw new ArgumentException("Boundary condition specified is a scalar type.");
        }

        /// <summary>
        /// Creates a new boundary condition.
        /// </summary>
        /// <param name="solution">Solution in which the boundary condition will be created.</param>
        /// <param name="location">Location where the boundary condition will applied.</param>
        /// <param name="type">Type of boundarycondition to be created.</param>
        /// <param name="scalarValue">Value of the boundary condition.</param>
        /// <returns>ICollection of newly created boundary condition.</returns>
        public static ICollection<BoundaryCondition> Create(Solution solution, IDocObject location, BoundaryConditionType type, double scalarValue)
        {
            return Create(solution, new List<IDocObject>(){ location }, type, scalarValue);
        }

        /// <summary>
        /// Creates a new boundary condition on multiple objects.
        /// </summary>
        /// <param name="solution">Solution in which the boundary condition will be created.</param>
        /// <param name="locations">Collection of locations where the boundary condition will be applied.</param>
        /// <param name="type">Type of boundarycondition to be created.</param>
        /// <param name="scalarValue">Value of the boundary condition.</param>
        /// <returns>ICollection of newly created boundary condition.</returns>
        public static ICollection<BoundaryCondition> Create(Solution solution, ICollection<IDocObject> locations, BoundaryConditionType type, double scalarValue)
        {
            if (!NominalBoundaryCondition.IsVectorBCType(BoundaryConditionTypeHelper.ToInternal(type)))
            {
                // Scalar values travel in the first slot of the three-component call, with the
                // remaining two set to zero.
                return Static.Create(solution, locations, type, scalarValue, 0, 0);
            }
            throw new ArgumentException("Boundary condition specified is a vector type.");
        }

        /// <summary>
        /// Sets the location for a boundary condition on a object.
        /// </summary>
        /// <param name="location">Target object for the boundary condition.</param>
        public void SetLocation(IDocObject location)
        {
            InternalSetLocation(new List<IDocObject>(){ location });
        }

        /// <summary>
        /// Sets the location for a boundary condition on multiple objects.
        /// </summary>
        /// <param name="locations">Target object for the boundary condition.</param>
        public void SetLocation(ICollection<IDocObject> locations)
        {
            InternalSetLocation(locations);
        }

        /// <summary>
        /// Gets the location for a boundary condition on a object.
        /// </summary>
        /// <returns>Currently set location for a boundary condition.</returns>
        public ICollection<IDocObject> GetLocation()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
            {
                return DocObjectGeneral.Wrap(Subject.Evals);
            });
        }

        /// <summary>
        /// Gets the name of the material property or associated body name assigned to this boundary condition.
        /// </summary>
        public string Name
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    OblaLio.IHasName hasName = Subject;
                    return hasName.Name;
                });
            }
        }
        /// <summary>
        /// Gets the boundary condition type.
        /// </summary>
        public BoundaryConditionType Type
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    return BoundaryConditionTypeHelper.ToExternal(Subject.Type);
                });
            }
        }
        /// <summary>
        /// Gets/Sets the scalar value of a boundary condition or initial condition.
        /// </summary>
        public double Value
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    if (Subject.IsVectorBC)
                        throw new System.InvalidOperationException("This is a vector boundary condition.");
                    return Subject.Value;
                });
            }
            set
            {
                // The vector check reads Subject outside the remote write call, so it runs on the
                // caller's thread before the write is dispatched.
                if (Subject.IsVectorBC)
                    throw new System.InvalidOperationException("Cannot set a scalar value for a vector boundary condition.");
                // The write itself is allowed on any thread, unlike the getter, which runs on the
                // main thread.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    Subject.Value = value;
                });
            }
        }
        /// <summary>
        /// Gets/Sets the vector value of a boundary condition or initial condition.
        /// </summary>
        public Vector VectorValue
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                {
                    if (!Subject.IsVectorBC)
                        throw new System.InvalidOperationException("This is a scalar boundary condition.");
                    return Vector.Wrap(Subject.VectorValue);
                });
            }
            set
            {
                if (!Subject.IsVectorBC)
                    throw new System.InvalidOperationException("Cannot set a vector value for a scalar boundary condition.");
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    // An empty argument name is used, so validation errors for the value carry no
                    // parameter name.
                    Subject.VectorValue = Vector.Unwrap("", value);
                });
            }
        }

        /// <summary>
        /// Deletes a boundary condition. Once deleted this object is no longer valid.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
        }

        private void InternalSetLocation(ICollection<IDocObject> locations)
        {
            // Null checks only the collection itself; null elements are not checked here.
            Argument.ObjectIsNotNull(nameof(locations), locations);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Every location must be a DocObject, or the cast throws; each is unwrapped to its
                // internal evaluation.
                IList<IEvaluation> evaluations = DocObject.Unwrap(nameof(locations), (IList<DocObject>)locations.Cast<DocObject>().ToList());
                // Only stored selections, bodies, meshes, faces and mesh points are kept; other
                // locations are silently dropped, so the applied set can be smaller than what was
                // passed.
                Subject.Definition.UpdateFaces(evaluations.Where(item => item is IStoredSelection || item is INominalBody || item is IMesh || item is INominalFace || item is IMeshPoint).ToList());
            });
        }
    }
}
