namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Geometry;

    internal class DesignMeshGeneral : DocObjectGeneral, IDesignMesh
    {
        #region IHasVisibility Members

        IHasLayer IHasVisibility.Master
        {
            // Visibility layering is delegated to the master mesh.
            get { return Master; }
        }

        /// <inheritdoc/>
        public System.Nullable<bool> GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                return VisibilityHelper.GetVisible(this.Subject, context);
            });
        }

        /// <inheritdoc/>
        public void SetVisibility(IAppearanceContext context, System.Nullable<bool> visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                VisibilityHelper.SetVisible(this.Subject, context, visible);
            });
        }

        /// <inheritdoc/>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                return VisibilityHelper.IsVisible(this.Subject, context);
            });
        }
        #endregion IHasVisibility Members

        internal DesignMeshGeneral(IMeshOcc subject)
            : base(subject)
        {
        }

        internal new IMeshOcc RawSubject
        {
            get { return (IMeshOcc)base.RawSubject; }
        }

        private IMeshOcc Subject
        {
            // Unwrap returns IMesh, so the cast relies on the subject of an occurrence being an
            // IMeshOcc.
            get { return (IMeshOcc)Unwrap("this", this); }
        }

        internal static IDesignMesh Wrap(IMesh subject)
        {
            // The result can be a master or an occurrence wrapper, depending on the type of the
            // subject.
            return (IDesignMesh)DocObjectGeneral.Wrap(subject);
        }
        internal static ICollection<IDesignMesh> Wrap(ICollection<IMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IDesignMesh> Wrap(IList<IMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IMesh Unwrap(string argName, IDesignMesh wrapper)
        {
            return (IMesh)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<IMesh> Unwrap(string argName, ICollection<IDesignMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDesignMesh wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }

        internal static IList<IMesh> Unwrap(string argName, IList<IDesignMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDesignMesh wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }

        /// <summary>
        /// The Moniker for the object.
        /// </summary>
        public new Moniker<IDesignMesh> Moniker
        {
            get { return Moniker<IDesignMesh>.GetMoniker(Subject); }
        }

        /// <summary>
        /// The Original object. For the master it is always null.
        /// </summary>
        public new IDesignMesh Original
        {
            // Null for a master. For an occurrence, the cast expects the base Original to be a
            // mesh.
            get { return (IDesignMesh)base.Original; }
        }
        /// <summary>
        /// The Master object.
        /// </summary>
        public new DesignMesh Master
        {
            get { return (DesignMesh)base.Master; }
        }

        /// <summary>
        /// Gets the occurrence of this mesh for its current instance context.
        /// </summary>
        /// <param name="instancePath">The instance path.</param>
        /// <returns>The occurrence.</returns>
        /// <exception cref="T:OblaLio.Api.V23.UserCodeException">
        /// indicates an error that occurred in user code (custom commands or API usercode).
        /// </exception>
        public new IDesignMesh GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignMesh)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of this mesh for its current instance context.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>The occurrence.</returns>
        /// <exception cref="T:OblaLio.Api.V23.UserCodeException">
        /// indicates an error that occurred in user code (custom commands or API usercode).
        /// </exception>
        public new IDesignMesh GetOccurrence(Instance instance)
        {
            return (IDesignMesh)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets an occurrence of this DesignMesh for a component's instance context.
        /// </summary>
        /// <param name="companionOcc"></param>
        /// <returns>The occurrence.</returns>
        /// <exception cref="T:OblaLio.Api.V23.UserCodeException">
        /// indicates an error that occurred in user code (custom commands or API usercode).
        /// </exception>
        public new IDesignMesh GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignMesh)base.GetOccurrence(companionOcc);
        }

        #region IDesignMesh Members
        /// <inheritdoc/>
        public OblaLio.Api.V23.Geometry.Matrix MasterTransform
        {
            get
            {
                // The occurrence transform is composed from the inverse of its transform to the
                // master, followed by the master's own transform.
                return this.TransformToMaster.Inverse * this.Master.MasterTransform;
            }
        }

        /// <summary>
        /// The parent part.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// The triangle mesh, expressed in master coordinates.
        /// </summary>
        public OblaLio.Api.V23.Modeler.Mesh Shape
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read,
                                           RemoteObject.UseThread.Any,
                                           delegate
                                           {
                                               // As in the master Shape, a null triangle mesh gives
                                               // a null result rather than a Mesh.
                                               var triangleMesh = OblaLio.UserInterface.GraphicsSceneContext.GetTriangleIndexMesh(Subject);
                                               return triangleMesh == null ? null : new OblaLio.Api.V23.Modeler.Mesh(triangleMesh, OblaLio.Api.V23.Geometry.Matrix.Unwrap("m", this.MasterTransform));
                                           });
            }
        }

        /// <summary>
        /// Returns the DesignMeshTopology occurrence for given MeshTopology.
        /// </summary>
        /// <param name="meshTopology">The MeshTopology object to get design topology for. 
        /// This object is acquired through DesignMesh.Shape.Topology</param>
        /// <returns>The design mesh topology</returns>
        public IDesignMeshTopology GetDesignMeshTopology(MeshTopology meshTopology)
        {
            Argument.ObjectIsNotNull("meshTopology", meshTopology);
            return RemoteObject.Result(RemoteObject.Access.Read,
                                       RemoteObject.UseThread.Any,
                                       () => Master.GetDesignMeshTopology(meshTopology).GetOccurrence(this));
        }


        /// <summary>
        /// Returns the DesignMeshRegion occurrence for given MeshFaces.
        /// </summary>
        /// <param name="meshRegion"> The MeshFaces to get design mesh region for. 
        /// This object is acquired through DesignMesh.Shape.Faces</param>
        /// <returns>The design mesh region</returns>
        public IDesignMeshRegion GetDesignMeshRegion(ICollection<MeshFace> meshRegion)
        {
            Argument.ObjectIsNotNull("meshRegion", meshRegion);
            // The region check is repeated here so the error names this call's argument before any
            // remote access.
            if (meshRegion.Count < 2)
                throw new ArgumentException("A design mesh region must contain at least two mesh faces.", "meshRegion");
            return RemoteObject.Result(RemoteObject.Access.Read,
                                       RemoteObject.UseThread.Any,
                                       () => Master.GetDesignMeshRegion(meshRegion).GetOccurrence(this));
        }

        /// <summary>
        /// Gets the collision between this object and the specified design object.
        /// </summary>
        /// <param name="other">The other object to calculate the collision with.</param>
        /// <param name="tolerance">The tolerance for calculating the collision, expressed in meters.</param>
        /// <returns>The type of collision detected.</returns>
        /// <exception cref="V23.UserCodeException">
        /// indicates an error that occurred in user code (custom commands or API usercode).
        /// </exception>
        /// <exception cref="System.ApplicationException">
        /// indicates that the thread used to access this is disconnected.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// indicates that one of the parameters was null
        /// </exception>
        public OblaLio.Api.V23.Geometry.Collision GetCollision(IDesignMesh other, double tolerance)
        {
            return RemoteObject.Result(RemoteObject.Access.Write,
                                       RemoteObject.UseThread.Main,
                                       () => OblaLio.Api.V23.Geometry.TrimmedSpaceHelper.GetCollision(this, other, tolerance));
        }

        /// <inheritdoc/>
        public DesignMeshStyle Style
        {
            // The style is stored on the master, so setting it on one occurrence changes every
            // occurrence of that mesh.
            get { return this.Master.Style; }
            set { this.Master.Style = value; }
        }

        #endregion //IDesignMesh Members

        #region IHasTrimmedSpace Members

        OblaLio.Api.V23.Geometry.ITrimmedSpace OblaLio.Api.V23.Geometry.IHasTrimmedSpace.Shape
        {
            get { return Shape; }
        }

        #endregion IHasTrimmedSpace Members

        #region IHasTrimmedGeometry Members
        OblaLio.Api.V23.Geometry.ITrimmedGeometry OblaLio.Api.V23.Geometry.IHasTrimmedGeometry.Shape
        {
            get { return Shape; }
        }
        #endregion

        #region IHasShape Members
        OblaLio.Api.V23.Geometry.IShape IHasShape.Shape
        {
            get { return Shape; }
        }
        #endregion IHasShape Members

        #region ITransformable Members

        /// <inheritdoc/>
        public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
        {
            // The transform is applied to the occurrence subject, not to the master.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V23.Geometry.Matrix.Unwrap("trans", trans)); });
        }

        #endregion ITransformable Members

        #region IHasSuppressState Members
        /// <inheritdoc/>
        public bool CanSuppress
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(this.Subject));
            }
        }

        /// <inheritdoc/>
        public bool IsSuppressed
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(this.Subject));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () => SuppressHelper.SetIsSuppressed(this.Subject, value));
            }
        }
        #endregion IHasSuppressState Members

        /// <summary>
        /// This creator registers DesignMeshGeneral as the wrapper for IMeshOcc subjects.
        /// </summary>
        [Extension(typeof(IMeshOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignMeshGeneral((IMeshOcc)subject);
            }
        }
    }
}
