namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.UserInterface;
    using OblaLio.Api.V23.Extensibility;

    using GraphicsMesh = OblaLio.Api.V23.Modeler.Mesh;

    /// <summary>
    /// Represents a mesh in the design data structure.
    /// </summary>
    public class DesignMesh : DocObject, IHasColor, IHasLayer, IDesignMesh, IHasMaterial, IHasName
    {
        #region Fields
        private static MeshBodyStatic factory;
        private CachedData<Dictionary<int, ColorValue>> faceToColor;

        #endregion Fields



        #region Public Methods

        public System.Nullable<System.Drawing.Color> GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                return ColorHelper.GetColor(this.Subject, context);
            });
        }

        public void SetColor(IAppearanceContext context, System.Nullable<System.Drawing.Color> color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ColorHelper.SetColor(this.Subject, context, color);
            });
        }

        #endregion //Public Methods



        #region IHasVisibility Members

        /// <summary>
        /// A master mesh is its own layer holder for visibility.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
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

        #region IHasLayer Members
        /// <inheritdoc/>
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           () => LayerHelper.GetLayer(this.Subject));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                     () => LayerHelper.SetLayer(this.Subject, value));
            }
        }

        /// <inheritdoc/>
        public bool? DefaultVisibility
        {
            // A mesh carries no default visibility of its own, so null is always returned.
            get { return null; }
        }
        #endregion IHasLayer Members

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignMesh"/> class.
        /// </summary>
        /// <param name="subject">The subject.</param>
        internal DesignMesh(IMesh subject)
            : base(subject)
        {
        }

        private IMesh Subject
        {
            // Every member goes through Unwrap, so a wrapper whose subject can no longer be
            // resolved fails there, with the argument name "this".
            get { return Unwrap("this", this); }
        }

        internal static DesignMesh Wrap(IMesh subject)
        {
            // The cast assumes the registered creator produced a DesignMesh for an IMesh subject.
            return (DesignMesh)DocObject.Wrap(subject);
        }
        internal static ICollection<DesignMesh> Wrap(ICollection<IMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<DesignMesh> Wrap(IList<IMesh> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IMesh Unwrap(string argName, DesignMesh wrapper)
        {
            return (IMesh)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<IMesh> Unwrap(string argName, ICollection<DesignMesh> wrappers)
        {
            // Each element is unwrapped with the same argument name, so a failure reports the
            // collection parameter.
            return CollectionHelper.ToArray(wrappers, delegate(DesignMesh wrapper)
                                                       {
                                                           return Unwrap(argName, wrapper);
                                                       });
        }

        internal static IList<IMesh> Unwrap(string argName, IList<DesignMesh> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignMesh wrapper)
                                                       {
                                                           return Unwrap(argName, wrapper);
                                                       });
        }

        /// <summary>
        /// The Moniker for the object.
        /// </summary>
        public new Moniker<DesignMesh> Moniker
        {
            get { return Moniker<DesignMesh>.GetMoniker(Subject); }
        }

        Moniker<IDesignMesh> IDesignMesh.Moniker
        {
            get { return Moniker<IDesignMesh>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master is its own Master and has no Original, which separates it from occurrences.
        /// </summary>
        DesignMesh IDesignMesh.Master
        {
            get { return this; }
        }

        IDesignMesh IDesignMesh.Original
        {
            // Null marks this object as a master rather than an occurrence.
            get { return null; }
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

        private static MeshBodyStatic Static
        {
            // The static helper is created on first use and reused for every Create call
            // afterwards.
            get { return factory ?? (factory = SingleCall.Create<MeshBodyStatic>()); }
        }

        /// <summary>
        /// Creates a new DesignMesh.
        /// </summary>
        /// <param name="parent">The parent part. A null parent will create the DesignMesh in the currently active part.</param>
        /// <param name="name">The name of the new DesignMesh.</param>
        /// <param name="vertices">The vertices of the mesh.</param>
        /// <param name="facets">The faces of the mesh.</param>
        /// <returns>The DesignMesh</returns>
        public static DesignMesh Create(Part parent, string name, IList<OblaLio.Api.V23.Geometry.Point> vertices,
            IList<Facet> facets)
        {
            // A null parent places the mesh in the active part.
            return Static.Create(parent, name, vertices, facets);
        }

        /// <summary>
        /// Creates a new DesignMesh.
        /// </summary>
        /// <param name="parent">The parent part. A null parent will create the DesignMesh in the currently active part.</param>
        /// <param name="name">The name of the new DesignMesh.</param>
        /// <param name="vertices">The vertices of the mesh.</param>
        /// <param name="facets">The faces of the mesh.</param>
        /// <returns>The DesignMesh</returns>
        public static DesignMesh Create(Part parent, string name, IList<OblaLio.Api.V23.Geometry.PointF> vertices,
            IList<Facet> facets)
        {
            return Static.Create(parent, name, vertices, facets);
        }

        /// <summary>
        /// Creates a new DesignMesh.
        /// </summary>
        /// <param name="parent">The parent part. A null parent will create the DesignMesh in the currently active part.</param>
        /// <param name="name">The name of the new DesignMesh.</param>
        /// <param name="vertices">The 3xn array of vertices of the mesh.</param>
        /// <param name="facets">The 4xn array of faces of the mesh.</param>
        /// <returns>The DesignMesh</returns>
        public static DesignMesh Create(Part parent, string name, float[] vertices,
            int[] facets)
        {
            // Flat arrays hold 3 floats per vertex and 4 ints per facet, so 2 vertices take 6
            // floats and 2 facets take 8 ints.
            return Static.Create(parent,name, vertices, facets);
        }

        /// <summary>
        /// Returns the color of the specified mesh face. Does not return the color of the master.
        /// </summary>
        /// <param name="meshFace">The mesh face to query of.</param>
        /// <returns>The color of the face, if one exists; otherwise null.</returns>
        public new System.Nullable<System.Drawing.Color> GetFaceColor(MeshFace meshFace)
        {
            Argument.ObjectIsNotNull("meshFace", meshFace);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           IMesh subject = this.Subject;
                                           // The face-to-colour map is rebuilt from the subject
                                           // through the cache, so repeated face queries read a
                                           // dictionary instead of rescanning the pair array.
                                           faceToColor.Update(subject,
                                                              delegate
                                                              {
                                                                  // A null FacetColor is treated as no coloured faces,
                                                                  // which gives an empty map. Each facet index maps to
                                                                  // its colour. With pairs (3, red) and (7, blue),
                                                                  // index 3 gives red and index 5 gives null.
                                                                  return (subject.FacetColor ?? EmptyArray<Pair<int, ColorValue>>.Default).ToDictionary(
                                                                          pair => pair.First, pair => pair.Second);
                                                              });
                                           ColorValue color;
                                           // Only an explicit per-face colour is returned. A face
                                           // with no entry yields null, not the master or body
                                           // colour.
                                           return faceToColor.Data.TryGetValue(meshFace.Index, out color)
                                                      ? color.Color
                                                      : default(System.Nullable<System.Drawing.Color>);
                                       });
        }

        /// <summary>
        /// Sets a color on the specified mesh face.
        /// </summary>
        /// <param name="meshFace">The mesh face to set the color on.</param>
        /// <param name="color">The color to use. A value of null clears the color for the face.</param>
        public new void SetFaceColor(MeshFace meshFace, System.Nullable<System.Drawing.Color> color)
        {
            Argument.ObjectIsNotNull("meshFace", meshFace);
            // A single face goes through the collection overload so both paths share one write and
            // one update.
            SetFaceColor(new[] { meshFace }, color);
        }

        /// <summary>
        /// Sets a color on the specified mesh faces.
        /// </summary>
        /// <param name="meshFaces">The mesh faces to set the color on.</param>
        /// <param name="color">The color to use. A value of null clears the color for the faces.</param>
        public new void SetFaceColor(ICollection<MeshFace> meshFaces, System.Nullable<System.Drawing.Color> color)
        {
            Argument.ObjectIsNotNull("meshFaces", meshFaces);
            // An empty collection returns early without opening a write access.
            if (meshFaces.Count == 0)
                return;
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                 delegate
                                 {
                                     IMesh subject = this.Subject;
                                     // Faces are identified only by their index into the mesh
                                     // facets, so the MeshFace objects must come from this mesh's
                                     // shape.
                                     int[] indices = meshFaces.Select(meshFace => meshFace.Index).ToArray();
                                     Pair<int, ColorValue>[] faces;
                                     // The helper reports whether the colours changed and builds
                                     // the full replacement pair array. FacetColor is assigned
                                     // only on change, and it is replaced as a whole.
                                     if (GraphicsSceneContext.UpdateMeshFacetColor(subject, color, indices, out faces))
                                         subject.FacetColor = faces;
                                 });
        }

        #region IDesignMesh Members

        /// <inheritdoc/>
        public OblaLio.Api.V23.Geometry.Matrix MasterTransform
        {
            // The master transform is read directly without a remote access wrapper.
            get { return OblaLio.Api.V23.Geometry.Matrix.Wrap(this.Subject.MasterTransform); }
        }

        /// <summary>
        /// The parent part.
        /// </summary>
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart IDesignMesh.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// The triangle mesh, expressed in master coordinates.
        /// </summary>
        public GraphicsMesh Shape
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(this.Subject);
                    // A null triangle mesh yields a null Shape. Otherwise the mesh is built with
                    // the master transform, so coordinates are in master space.
                    return mesh != null ? new GraphicsMesh(mesh, this.Subject.MasterTransform) : null;
                });
            }
        }

        /// <summary>
        /// Allows you to retrieve a DesignMeshTopology object, given the MeshTopology object
        /// as input.
        /// </summary>
        /// <param name="meshTopology">The MeshTopology object to find the DesignMeshTopology object for.
        /// Acquired through DesignMesh.Shape.Topology.</param>
        /// <returns>A DesignMeshTopology object created from the input MeshTopology and the parent dMesh</returns>
        public DesignMeshTopology GetDesignMeshTopology(MeshTopology meshTopology)
        {
            // The public overload forwards to the explicit interface implementation and casts the
            // result to the concrete type.
            return (DesignMeshTopology)((IDesignMesh)this).GetDesignMeshTopology(meshTopology);
        }

        IDesignMeshTopology IDesignMesh.GetDesignMeshTopology(MeshTopology meshTopology)
        {
            Argument.ObjectIsNotNull("meshTopology", meshTopology);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return DesignMeshHelper.GetDesignMeshTopology(Subject, meshTopology); });
        }

        /// <summary>
        /// Allows you to retrieve a DesignMeshRegion object, given a collection of MeshFaces
        /// as input.
        /// </summary>
        /// <param name="meshRegion">The MeshFaces to find the DesignMeshRegion object for.
        /// Acquired through DesignMesh.Shape.Faces.</param>
        /// <returns>A DesignMeshRegion object created from the input DesignMeshFaces and the parent dMesh</returns>
        public DesignMeshRegion GetDesignMeshRegion(ICollection<MeshFace> meshRegion)
        {
            // The null check and the minimum face count are enforced in the interface
            // implementation.
            return (DesignMeshRegion)((IDesignMesh)this).GetDesignMeshRegion(meshRegion);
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
            // Collision is computed with write access on the main thread, unlike the other
            // queries, which read on any thread.
            return RemoteObject.Result(RemoteObject.Access.Write,
                                       RemoteObject.UseThread.Main,
                                       () => OblaLio.Api.V23.Geometry.TrimmedSpaceHelper.GetCollision(this, other, tolerance));
        }

        IDesignMeshRegion IDesignMesh.GetDesignMeshRegion(ICollection<MeshFace> meshRegion)
        {
            Argument.ObjectIsNotNull("meshRegion", meshRegion);
            // At least two faces are required. A null collection is rejected first, and a
            // single-face or empty collection throws ArgumentException before any document access.
            if (meshRegion.Count < 2)
                throw new ArgumentException("A design mesh region must contain at least two mesh faces.", "meshRegion");
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return DesignMeshHelper.GetDesignMeshRegion(Subject, meshRegion); });
        }
        /// <summary>
        /// Returns the mesh as a compensation result based on the deformed mesh displaced by the input
        /// deformation result. Returns null if no input results are found.
        /// </summary>
        /// <param name="deformedX">A string that's the deformed mesh x-coordinates value.</param>
        /// <param name="deformedY">A  string that's the deformed mesh y-coordinates value.</param>
        /// <param name="deformedZ">A string that's the deformed mesh z-coordinates value.</param>
        /// <param name="percentage">A double that's the scale displacement percentage(0.0-1.0).</param>
        /// <param name="epsilon">A double that's the factor on the deformation displacement(Optional).</param>
        /// <returns>The compensated mesh or null if input results are not found.</returns>
        public IDesignMesh Warp(string deformedX, string deformedY, string deformedZ, double percentage, double epsilon = -1)
        {
           IDesignMesh resultMesh = null;

           // This call uses write access on the main thread because the command creates a new mesh
           // in the document.
           return RemoteObject.Result(RemoteObject.Access.Write,
                                       RemoteObject.UseThread.Main,
                                       () =>
                                       {
                                           // Wrapping the compensation in a named command makes it
                                           // one command step in the session.
                                           OblaLio.UserInterface.Session.Current.ExecuteCommand("Warp Mesh",
                                               new OblaLio.Task(() =>
                                               {
                                                  // The displacement strings, percentage and epsilon
                                                  // are passed unchanged. Epsilon defaults to -1 when
                                                  // the caller omits it.
                                                  IMesh mesh = MeshBodyHelper.DisplacementCompensationMesh(this.Subject, deformedX, deformedY, deformedZ, percentage, epsilon);
                                                   if (mesh != null)
                                                       resultMesh = DesignMeshGeneral.Wrap(mesh);
                                               }));
                                           // The task runs inside ExecuteCommand and assigns
                                           // resultMesh from the closure, so the value is read
                                           // only after the command returns. It stays null when
                                           // the compensation produces no mesh.
                                           return resultMesh;
                                       });
        }

        #region IHasMaterial Members
        /// <summary>
        /// Gets the overriding material.
        /// </summary>
        /// <exception cref="V23.UserCodeException">
        /// indicates an error that occurred in user code (custom commands or API usercode).
        /// </exception>
        /// <exception cref="System.ApplicationException">
        /// indicates that the thread used to access this is disconnected.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// indicates that one of the parameters was null
        /// </exception>
        public DocumentMaterial Material
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           () => DocumentMaterial.Wrap(((OblaLio.IHasMaterial)this.Subject).OverrideMaterial));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         IMesh subject = this.Subject;
                                         // The material is unwrapped with the argument name
                                         // "value", so errors from the unwrap or the context check
                                         // name the property setter's value.
                                         IMaterial material = DocumentMaterial.Unwrap("value", value);
                                         // The material must belong to a context compatible with
                                         // the mesh before it is assigned as the override.
                                         MaterialHelper.CheckContext(subject, material, "value");
                                         ((OblaLio.IHasMaterial)subject).OverrideMaterial = material;
                                     });
            }
        }
        #endregion IHasMaterial Members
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
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V23.Geometry.Matrix.Unwrap("trans", trans)); });
        }

        #endregion ITransformable Members

        #region IHasName Members

        /// <inheritdoc/>
        public string Name
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate { return NameHelper.GetName(Subject); });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate { NameHelper.SetName(Subject, value); });
            }
        }
        #endregion //IHasName Members

        #region ISurfaceMaterial Members

        /// <summary>
        /// Gets or sets the surface material overriding the color defined by style. 
        /// </summary>
        /// <value>The surface material.</value>
        public SurfaceMaterial SurfaceMaterial
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           () => {
                                                  IColorMaterial surfaceColorMaterial;
                                                  // A surface material is returned only when one is
                                                  // set on the mesh, otherwise null. The color from
                                                  // the style is not reported here.
                                                  if (SurfaceColor.TryGetSurfaceColorMaterial(Subject, out surfaceColorMaterial))
                                                      return GraphicsMaterialHelper.ToExternal(surfaceColorMaterial);
                                                  else
                                                      return null;
                                                 });
            }
        }

        /// <inheritdoc/>
        public DesignMeshStyle Style
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read,
                                           RemoteObject.UseThread.Any,
                                           () =>
                                           {
                                               // The null context reads the style of the object
                                               // itself, not a per-context appearance.
                                               FillStyle fillStyle = OblaLio.UserInterface.AppearanceHelper.GetFillStyle(Subject, null);
                                               // FillStyle.Transparent maps to Transparent, Inherit
                                               // maps to Default, and every other fill style reads
                                               // back as Opaque.
                                               switch (fillStyle)
                                               {
                                                   case FillStyle.Transparent:
                                                       return DesignMeshStyle.Transparent;
                                                   case FillStyle.Inherit:
                                                       return DesignMeshStyle.Default;
                                               }
                                               return DesignMeshStyle.Opaque;
                                           });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         FillStyle fillStyle;
                                         // The mapping mirrors the getter. Any DesignMeshStyle
                                         // other than Transparent or Default is written as
                                         // FillStyle.Opaque.
                                         switch (value)
                                         {
                                             case DesignMeshStyle.Transparent:
                                                 fillStyle = FillStyle.Transparent;
                                                 break;
                                             case DesignMeshStyle.Default:
                                                 fillStyle = FillStyle.Inherit;
                                                 break;
                                             default:
                                                 fillStyle = FillStyle.Opaque;
                                                 break;
                                         }
                                         OblaLio.UserInterface.AppearanceHelper.SetFillStyle(Subject, fillStyle, null);
                                     });
            }
        }
        #endregion //ISurfaceMaterial Members

        #region IHasSuppressState Members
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
        /// This creator registers DesignMesh as the wrapper for IMesh subjects, which the Wrap
        /// casts rely on.
        /// </summary>
        [Extension(typeof(IMesh))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignMesh((IMesh)subject);
            }
        }
    }
}
