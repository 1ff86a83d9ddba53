using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using SCG = System.Collections.Generic;
using Body = OblaLio.Api.V19.Modeler.Body;
using Box = OblaLio.Api.V19.Geometry.Box;
using Color = System.Drawing.Color;
using Frame = OblaLio.Api.V19.Geometry.Frame;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Point = OblaLio.Api.V19.Geometry.Point;
using SclPoint = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.Api.V19
{
    using OblaLio.Api.V19.Modeler;

    /// <summary>
    /// DesignBody represents a body in the design context of a <see cref = "Document">document</see>.
    /// </summary>
    /// <seealso cref = "Component" />
    /// <seealso cref = "OblaLio.Api.V19.Modeler.Body" />
    /// <seealso cref = "Document.MainPart" />
    public class DesignBody : DocObject, IDesignBody, IHasLayer
    {
        #region IDesignBody

        static DesignBodyStatic factory;

        internal DesignBody(INominalBody subject)
            : base( subject )
        {
        }

        INominalBody Subject
        {
            // Unwrap is given "this" as the argument name, which is the name any unwrap error will
            // report.
            get { return Unwrap("this", this); }
        }

        internal new static DesignBody Wrap( INominalBody subject) 
        {
            return (DesignBody)Wrap((IEvaluation)subject);
        }

        internal static SCG.ICollection<DesignBody> Wrap(SCG.ICollection<INominalBody> subjects)
        {
            return CollectionHelper.ToArray( subjects, Wrap );
        }

        internal static IList<DesignBody> Wrap(IList<INominalBody> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new INominalBody Unwrap( string argName, DesignBody wrapper) 
        {
            return (INominalBody)Unwrap(argName, (DocObject)wrapper);
        }

        internal static SCG.ICollection<INominalBody> Unwrap(string argName, SCG.ICollection<DesignBody> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (DesignBody wrapper) => Unwrap(argName, wrapper));
        }

        internal static IList<INominalBody> Unwrap(string argName, IList<DesignBody> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (DesignBody wrapper) => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets a moniker identifying the shape.
        /// </summary>
        public Moniker<DesignBody> Moniker
        {
            get { return Moniker<DesignBody>.GetMoniker( Subject ); }
        }

        Moniker<IDesignBody> IDesignBody.Moniker
        {
            get { return Moniker<IDesignBody>.GetMoniker(Subject); }
        }

        DesignBody IDesignBody.Master
        {
            // A design body is its own master, and Original is null, which marks this as the
            // master object and not an occurrence.
            get { return this; }
        }

        IDesignBody IDesignBody.Original
        {
            get { return null; }
        }

        public new IDesignBody GetOccurrence( IList<Instance> instancePath )
        {
            return (IDesignBody)base.GetOccurrence( instancePath );
        }

        public new IDesignBody GetOccurrence( Instance instance )
        {
            return (IDesignBody)base.GetOccurrence( instance );
        }

        public new IDesignBody GetOccurrence( IDocObject companionOcc)
        {
            return (IDesignBody)base.GetOccurrence(companionOcc);
        }

        static DesignBodyStatic Static
        {
            get
            {
                // The static helper is created lazily on first use and then cached in the field;
                // there is no locking, so two threads racing here may each create one, and the
                // later one replaces the earlier.
                return factory ??
                    (factory = SingleCall.Create<DesignBodyStatic>());
            }
        }

        /// <summary>
        /// Used for structure browsing: returns the design faces or design edges of the body.
        /// </summary>
        protected override IDocObject[] GetChildren( Type childType)
        {
            // Structure browsing only gives faces and edges special handling; every other child
            // type goes to the base class.
            if (TypeHelper.IsType<IDesignFace>(childType))
                return DocObjectHelper.Filter<DesignFace>( Faces, childType );
            else if (TypeHelper.IsType<IDesignEdge>(childType))
                return DocObjectHelper.Filter<DesignEdge>(Edges, childType);
            else
                return base.GetChildren( childType );
        }

        /// <summary>
        /// Creates a new body object in the specified part.
        /// </summary>
        /// <param name="parent">
        /// The part where the body is created.
        /// </param>
        /// <param name="name">
        /// The name for the new design body.
        /// </param>
        /// <param name="modelerBody">
        /// The modeler body to base the new body on.
        /// </param>
        /// <returns>The new design body.</returns>
        public static DesignBody Create(Part parent, string name, Body modelerBody)
        {
            return Static.Create(parent, name, modelerBody, false);
        }

        /// <summary>
        /// Same as Create, except the body is created as non-manifold.
        /// </summary>
        internal static DesignBody CreateNonManifold( Part parent, string name, Body modelerBody)
        {
            return Static.Create(parent, name, modelerBody, true);
        }

        /// <summary>
        /// Returns the tessellation for the specified faces.  If faces is null then all faces are tessellated.
        /// </summary>
        public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                INominalBody b = Subject;
                try
                {
                    var bd = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay((OblaLio.IDesignBody)b);
                    // Throwing here only redirects to the fallback in the catch below; callers
                    // never see this exception.
                    if (bd == null)
                        throw new ArgumentException();
                    // Faceting must be ensured before per-face info is read, or that info may be
                    // absent or out of date.
                    bd.EnsureBodyFaceting();
                    var pfi = bd.PerFaceInfo;
                    if (pfi == null)
                        throw new ArgumentException();
                    Dictionary<Face, FaceTessellation> tessellations = new Dictionary<Face, FaceTessellation>();
                    if (faces != null)
                    {
                        ISolidBody body = b.Form.Body;
                        // Faces handed in must belong to this body; a face from any other body
                        // fails the whole request rather than being skipped.
                        foreach (Face f in faces)
                        {
                            OblaLio.Modeler.IFace face = Face.Unwrap("faces", f);
                            if (face.Body != body)
                                throw Body.FacesFromWrongBody;
                            IFaceInfo fii;
                            // A face that has no per-face display info is left out of the result,
                            // so the dictionary can hold fewer entries than were asked for.
                            if (pfi.TryGetValue(face, out fii))
                                tessellations[f] = new FaceTessellation((FaceInfoInternal)fii);
                        }
                    }
                    else
                    {
                        foreach (var kvp in pfi)
                            tessellations[Face.Wrap(kvp.Key)] = new FaceTessellation((FaceInfoInternal)kvp.Value);
                    }
                    return tessellations;
                }
                catch
                {
                    return Shape.GetTessellation(faces, TessellationOptions.Default);
                }
            });
        }

        /// <summary>
        /// Get the maximum extents of the design body transformed by the transformation specified by trans.  If tight is true, a tightly fitting bounding box is determined, else an upper bound on the tessellated design body.
        /// </summary>
        public Box GetTessellationBoundingBox( Matrix trans, bool tight )
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                var bd = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay((OblaLio.IDesignBody)Subject);
                // Without a body display there is no tessellation, so an empty box is returned, as the
                // edge tessellation method returns null.
                if (bd == null)
                    return Geometry.Box.Empty;
                bd.EnsureBodyFaceting();
                var mat = OblaLio.Api.V19.Geometry.Matrix.Unwrap( "trans", trans );
                OblaLio.Geometry.Box box;
                // An identity matrix uses the cached display box directly, so the tight flag is
                // ignored in that case; any other matrix goes through GetMeshBox, which honours
                // it.
                if ( mat.IsIdentity )
                {
                    box = bd.BoundingBox;
                }
                else
                {
                    box = bd.GetMeshBox( mat, tight );
                }
                return Geometry.Box.Wrap( box );
            }
            );
        }

        /// <summary>
        /// Returns the tessellation for the specified edges.  If edges is null then all edges are tessellated.
        /// Edges that have no display polyline are left out of the returned dictionary, and null is returned
        /// if no edge has one.  This tessellation should match the polylines used for display.
        /// </summary>
        public IDictionary<Edge, ICollection<Point>> GetEdgeTessellation(ICollection<Edge> edges)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.UserInterface.IBodyDisplay bd = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay((OblaLio.IDesignBody)Subject);
                // Without a body display there are no display polylines, so null is returned, the
                // same as when no edge has a polyline.
                if (bd == null)
                    return null;
                bd.EnsureBodyFaceting();
                List<Edge> localedges = new List<Edge>();
                if (edges != null)
                    localedges.AddRange(edges);
                else
                    localedges.AddRange( Edges.Select( (e) => e.Shape ) );
                Dictionary<Edge, ICollection<Point>> tessellations = new Dictionary<Edge, ICollection<Point>>();
                if (localedges != null)
                    foreach (var e in localedges)
                    {
                        DxWrapper.Vector3[] points;
                        // Edges with no adjusted display polyline are skipped, so the result may
                        // hold only some of the requested edges.
                        if (bd.TryGetEdgePolylineAdj(Edge.Unwrap("edge", e), out points ) )
                        {
                            List<Point> pts = new List<Point>();
                            foreach (var pt in points)
                                pts.Add(Point.Create( pt.X, pt.Y, pt.Z ));
                            tessellations[e] = pts;
                        }
                    }
                // An empty result is turned into null, so callers have to check for null rather
                // than for an empty dictionary.
                if (!tessellations.Any())
                    return null;
                return tessellations;
            });
        }

        /// <summary>
        /// Indicates whether this body is locked.
        /// </summary>
        public bool IsLocked
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return NominalHelper.IsLocked(Subject); }); }
            // Locking is stored as the subject's modification lock, while reading it goes through
            // NominalHelper, so the getter may also report locks that come from other sources.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.ModificationLock = value ? ModificationLockType.Locked : ModificationLockType.Unlocked; }); }
        }

        /// <summary>
        /// Saves the design body to an external file.
        /// </summary>
        /// <param name="format">
        /// The format in which to save the body.
        /// </param>
        /// <param name="path">
        /// The path where the body is saved.
        /// </param>
        /// <seealso cref = "Structure.Import(string)" />
        public void Save(BodySaveFormat format, string path)
        {
            Argument.PathIsValid("path", path);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
            {
                // The transaction covers the id-attribute write on the template, which changes
                // document state before the body is written to file.
                using (new Transaction())
                {
                    RawFormTemplate template = (RawFormTemplate)Subject.Definition.RawFormTemplate;
                    // Face and edge id attributes are set on the template body before saving so
                    // the ids are written with the body into the file.
                    template.SetFaceAndEdgeIdAttributes();

                    // Only the binary flag is taken from the format; any value other than Binary
                    // is saved as the non-binary form. A false result from SaveBody becomes
                    // OperationFailed.
                    if (!DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create(template.Body), new ModelerFileSaveOptions(format == BodySaveFormat.Binary)))
                        throw Error.OperationFailed;
                }
            });
        }

        /// <summary>
        /// Saves the design body to an external file.
        /// </summary>
        /// <param name="majorVersion">The format version major number</param>
        /// <param name="minorVersion">The format version minor number</param>
        /// <param name="pointVersion">The format version point number</param>
        /// <param name="format">The format in which to save the body.</param>
        /// <param name="path">The path to save the body to</param>
        public void Save(BodySaveFormat format, string path, int majorVersion, int minorVersion, int pointVersion)
        {
            Argument.PathIsValid("path", path);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
            {
                using (new Transaction())
                {
                    RawFormTemplate template = (RawFormTemplate)Subject.Definition.RawFormTemplate;
                    template.SetFaceAndEdgeIdAttributes();

                    // Same as the other overload, but the requested format version numbers are
                    // passed to the save options.
                    if (!DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create(template.Body), new ModelerFileSaveOptions(format == BodySaveFormat.Binary, majorVersion, minorVersion, pointVersion)))
                        throw Error.OperationFailed;
                }
            });
        }

        /// <summary>
        /// Gets an aspect of the body that represents the idealized geometry around a midsurface.
        /// </summary>
        public MidSurfaceAspect MidSurface
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return MidSurfaceAspect.GetAspect(Subject); }); }
        }

        /// <summary>
        /// Gets an aspect of the body that represents the idealized geometry around a volume extraction.
        /// </summary>
        public VolumeExtractionAspect VolumeExtraction
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return VolumeExtractionAspect.GetAspect(Subject); }); }
        }

        /// <summary>
        /// Gets an aspect of the body that represents the idealized geometry around an enclosure.
        /// </summary>
        public EnclosureAspect Enclosure
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return EnclosureAspect.GetAspect(Subject); }); }
        }

        /// <summary>
        /// Detect holes in the body and create corresponding hole objects.  If not done interactively using a user interface, the option
        /// parameters should be set by the caller to specify the hole search and hole creation details.
        /// </summary>
        /// <remarks>
        /// This method may throw an exception if identification fails.
        /// </remarks>
        public ICollection<Hole> IdentifyHoles(IdentifyHoleOptions options)
        {
            // Write access is required because identification creates hole objects in the
            // document.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    try
                    {
                        ICollection<OblaLio.Commands.IdentifyStandardHolesCommand.IdentifiedHole> creations =
                            StandardHoleIdentifyHelper.IdentifyHoles(new INominalBody[] { Subject },
                                                               options.MatchStandardSize, options.Series, options.Tolerance,
                                                               options.Through, options.Blind, options.Counterbore,
                                                               options.Countersink);
                        // Hole creation needs an interaction window on the root part; with no part
                        // or no window, an empty collection is returned. Identification has
                        // already run by this point, but nothing is created.
                        Part p = (Part)Root;
                        if (p == null)
                            return EmptyCollection<Hole>.Default;
                        Window w = Window.GetWindows(p).FirstOrDefault();
                        if (w == null)
                            return EmptyCollection<Hole>.Default;
                        IInteractionWindow win = Window.Unwrap("window", w);
                        IDesignContext tgtContext = null;
                        // tgtContext is passed by reference and may be assigned by the helper;
                        // only the returned source context is used afterwards.
                        IDesignContext sourceContext = OblaLio.UserInterface.DesignContextHelper.GetDesignContext(win.RootContext, null, Subject, ref tgtContext);
                        using (Transaction trans = new Transaction())
                        {
                            ICollection<INominalHole> holes = OblaLio.Commands.IdentifyStandardHolesCommand.CreateHoles(creations, win, sourceContext);
                            // The transaction is committed before the holes are wrapped and
                            // returned, so the created holes stay in the document.
                            trans.Commit();
                            return Hole.Wrap(holes);
                        }
                    }
                    catch (OblaLio.CommandException)
                    {
                        throw Error.OperationFailed;
                    }
                }
            );
        }

        /// <summary>
        /// Gets the part that owns this design body.
        /// </summary>
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart IDesignBody.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets the collection of faces contained in this body.
        /// </summary>
        public ICollection<DesignFace> Faces
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignFace.Wrap(Subject.Faces); }); }
        }

        ICollection<IDesignFace> IDesignBody.Faces
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignFaceGeneral.Wrap(Subject.Faces); }); }
        }

        /// <summary>
        /// Gets the collection of edges contained in this body.
        /// </summary>
        public ICollection<DesignEdge> Edges
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignEdge.Wrap(Subject.Edges); }); }
        }
        ICollection<IDesignEdge> IDesignBody.Edges
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignEdgeGeneral.Wrap(Subject.Edges); }); }
        }

        /// <summary>
        /// Return the equivalent <see cref = "DesignFace"/> for the specified <paramref name="modelerFace"/>.
        /// </summary>
        /// <remarks>
        /// If the modelerFace belongs to the body, the corresponding design-face is returned. This
        /// function may return null if the modeler face does not belong to the body.
        /// </remarks>
        public DesignFace GetDesignFace(Face modelerFace)
        {
            // A null face returns null without reaching the modeler; a face from another body may
            // also give null.
            if (modelerFace == null)
                return null;
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignFace.Wrap(Subject.Form.GetDesignFace(Face.Unwrap("modelerFace", modelerFace))); });
        }

        /// <summary>
        /// Return the equivalent <see cref = "DesignEdge"/> for the specified <paramref name="modelerEdge"/>.
        /// </summary>
        /// <remarks>
        /// If the modelerEdge belongs to the body, the corresponding design-edge is returned. This
        /// function may return null if the modeler edge does not belong to the body.
        /// </remarks>
        public DesignEdge GetDesignEdge(Edge modelerEdge)
        {
            if (modelerEdge == null)
                return null;
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return DesignEdge.Wrap(Subject.Form.GetDesignEdge(Edge.Unwrap("modelerEdge", modelerEdge))); });
        }

        /// <summary>
        /// Return the DesignBody corresponding to the modeler body, or null if no modeler body is given.
        /// </summary>
        public static DesignBody GetDesignBody(Body modelerBody)
        {
            // A null modeler body returns null without reaching the static helper.
            if (modelerBody == null)
                return null;
            return Static.GetDesignBody(modelerBody);
        }

        /// <summary>
        /// Gets the rendering style for the body.
        /// </summary>
        public BodyStyle Style
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
                {
                    // Wireframe and any unknown fill style are both reported as Opaque, so reading
                    // the style and setting it back can change a wireframe body to opaque.
                    switch (AppearanceHelper.GetFillStyle(Subject, null))
                    {
                        case FillStyle.Opaque:
                        case FillStyle.Wireframe:
                        default:
                            return BodyStyle.Opaque;
                        case FillStyle.Transparent:
                            return BodyStyle.Transparent;
                        case FillStyle.SurfaceColor:
                            return BodyStyle.Metal;
                        case FillStyle.Inherit:
                            return BodyStyle.Default;
                    }
                }
            ); }

            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    FillStyle f;
                    switch (value)
                    {
                        // Unknown BodyStyle values are stored as Opaque.
                        default:
                        case BodyStyle.Opaque:
                            f = FillStyle.Opaque;
                            break;
                        case BodyStyle.Transparent:
                            f = FillStyle.Transparent;
                            break;
                        case BodyStyle.Metal:
                            f = FillStyle.SurfaceColor;
                            break;
                        case BodyStyle.Default:
                            f = FillStyle.Inherit;
                            break;
                    }
                    AppearanceHelper.SetFillStyle(Subject, f);
                }
            ); }
        }

        public DocumentMaterial Material
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return DocumentMaterial.Wrap(Subject.OverrideMaterial);
                }
            ); }

            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var s = Subject;
                    IMaterial material = DocumentMaterial.Unwrap("value", value);
                    // The material is checked against the body's context before it is assigned, so
                    // a material from an unrelated context is rejected.
                    MaterialHelper.CheckContext(s, material, "value");
                    s.OverrideMaterial = material;
                }
            ); }
        }

        /// <summary>
        /// Transforms (moves, rotates, mirrors, and so forth) the body and all its descendant objects using the
        /// specified transformation <paramref name="trans"/>.
        /// </summary>
        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Transform(Matrix.Unwrap("trans", trans)); });
        }

        /// <summary>
        /// Scale the body about the specified frame.
        /// </summary>
        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            // All three scale factors must be positive; zero or negative factors, including
            // mirroring through a negative scale, are rejected before any write takes place.
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);

            // The scale is non-uniform and taken about the given frame, so each factor applies
            // along that frame's axes.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Scale(new NonUniformScale(Frame.Unwrap("frame", frame), new Vector(scaleX, scaleY, scaleZ))); });
        }

        /// <summary>
        /// Gets the name of the object. Unnamed objects return <c>null</c>.
        /// </summary>
        /// <remarks>
        /// This name is a property of the object itself, not the <see cref = "Component"/> that contains it, if applicable.
        /// </remarks>
        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return NameHelper.GetName(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { NameHelper.SetName(Subject, value); }); }
        }

        /// <summary>
        /// Gets the modeler body that defines this body.
        /// </summary>
        public Modeler.Body Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return Modeler.Body.Wrap(Subject.Form.Body); }); }
        }

        ITrimmedSpace IHasTrimmedSpace.Shape
        {
            get { return Shape; }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape
        {
            get { return Shape; }
        }

        /// <summary>
        /// Gets or sets the layer of the object. <c>null</c> can be set to place the
        /// object in the default layer.
        /// </summary>
        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { LayerHelper.SetLayer(Subject, value); }); }
        }

        public bool? DefaultVisibility
        {
            // Always null; this body does not supply its own default visibility.
            get { return null; }
        }

        public Color? GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return ColorHelper.GetColor(Subject, context); });
        }

        public void SetColor(IAppearanceContext context, Color? color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { ColorHelper.SetColor(Subject, context, color); });
        }

        public SurfaceMaterial SurfaceMaterial
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        IColorMaterial material;
                        // Null is returned when the body has no surface-colour material.
                        if (!SurfaceColor.TryGetSurfaceColorMaterial(Subject, out material))
                            return null;
                        return GraphicsMaterialHelper.ToExternal(material);
                    }
                );
            }
        }

        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return VisibilityHelper.GetVisible(Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return VisibilityHelper.IsVisible(Subject, context); });
        }

        IShape IHasShape.Shape
        {
            get { return Shape; }
        }

        /// <summary>
        /// Calculates the MassProperties of the body.
        /// </summary>
        public MassProperties MassProperties
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        // A failed mass computation yields null rather than an exception; only the
                        // volume-or-area properties are exposed.
                        OblaLio.MassProperties? mp = NominalMassProperties.TryCreate(Subject, true, null);
                        if (!mp.HasValue)
                            return null;

                        return MassProperties.Wrap(mp.Value.VolumeOrAreaProperties);
                    }
                );
            }
        }

        /// <summary>
        /// Indicates whether the body can be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return SuppressHelper.CanSuppress( Subject ); }); }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this body is suppressed.
        /// </summary>
        public bool IsSuppressed
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return SuppressHelper.GetIsSuppressed( Subject ); }); }
            // The setter runs under Write access because it changes suppression state.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { SuppressHelper.SetIsSuppressed( Subject, value ); }); }
        }
        #endregion

        #region Creator class

        /// <summary>
        /// Registers this creator for nominal bodies, so wrapping any INominalBody produces a
        /// DesignBody; the cast in Wrap relies on this.
        /// </summary>
        [Extension(typeof(INominalBody))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignBody((INominalBody)subject);
            }
        }
        #endregion
    }
}
