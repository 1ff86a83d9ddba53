/*
 * Exposes a master mesh body (an IMesh) as a public API object. Almost every read and write runs
 * inside RemoteObject.Result or RemoteObject.Execute with Read or Write access, and the subject is
 * unwrapped within that delegate. The static Create overloads hand off to a lazily built
 * MeshBodyStatic. Per-face colors are read through a cached index-to-color dictionary built from
 * the subject's FacetColor pairs. The nested Creator, tagged for IMesh, constructs these wrappers,
 * and each one reports itself as its own master with no original.
 */
using static OblaLio.UserInterface.GraphicsSceneContext;
using static OblaLio.CaptionHelper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.Api.V19
{
  public class DesignMesh : DocObject, IDesignMesh, IHasVisibility, IHasName, IHasLayer, IHasMaterial, IHasColor
  {
    internal DesignMesh(IMesh subject)
      : base(subject)
    {
    } 

    /// <summary>
    /// Goes through the static Unwrap with the argument name "this", so the instance gets the same
    /// check that parameters get.
    /// </summary>
    private IMesh Subject
    {
      get { return Unwrap("this", this); }
    }
    
    /// <summary>
    /// Casts whatever the base DocObject.Wrap returns for this subject; the nested Creator builds a
    /// DesignMesh for IMesh subjects.
    /// </summary>
    internal static new DesignMesh Wrap(IMesh subject)
    {
      return (DesignMesh)DocObject.Wrap(subject);
    }
    
    /// <summary>
    /// Maps each element through the single-item Wrap above.
    /// </summary>
    internal static new ICollection<DesignMesh> Wrap(ICollection<IMesh> subjects)
    {
      return Collections.CollectionHelper.ToArray(subjects, Wrap);
    }
    
    internal static new IList<DesignMesh> Wrap(IList<IMesh> subjects)
    {
      return Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IMesh Unwrap(string argName, DesignMesh wrapper)
    {
      return (IMesh)DocObject.Unwrap(argName, wrapper);
    }
    
    /// <summary>
    /// Every element is unwrapped with the same argName, so a failure names the collection argument
    /// rather than an element.
    /// </summary>
    internal static new ICollection<IMesh> Unwrap(string argName, ICollection<DesignMesh> wrappers)
    {
      return Collections.CollectionHelper.ToArray(wrappers, (DesignMesh wrapper) => Unwrap(argName, wrapper));
    }
    
    internal static new IList<IMesh> Unwrap(string argName, IList<DesignMesh> wrappers)
    {
      return Collections.CollectionHelper.ToArray(wrappers, (DesignMesh wrapper) => Unwrap(argName, wrapper));
    }
    
    public new Moniker<DesignMesh> Moniker
    {
      get { return Moniker<DesignMesh>.GetMoniker(Subject); }
    }
    
    Moniker<IDesignMesh> IDesignMesh.Moniker
    {
      get { return Moniker<IDesignMesh>.GetMoniker(Subject); }
    }
    
    /// <summary>
    /// A DesignMesh is its own master and has no original, unlike DesignMeshGeneral, which gets
    /// both from its base.
    /// </summary>
    DesignMesh IDesignMesh.Master
    {
      get { return this; }
    }
    
    IDesignMesh IDesignMesh.Original
    {
      get { return null; }
    }
    
    public new IDesignMesh GetOccurrence(IList<Instance> instancePath)
    {
      return (IDesignMesh)base.GetOccurrence(instancePath);
    }
    
    public new IDesignMesh GetOccurrence(Instance instance)
    {
      return (IDesignMesh)base.GetOccurrence(instance);
    }
    
    public new IDesignMesh GetOccurrence(IDocObject companionOcc)
    {
      return (IDesignMesh)base.GetOccurrence(companionOcc);
    }
    
    /// <summary>
    /// On first use, creates a MeshBodyStatic through SingleCall.Create and keeps it in factory;
    /// later calls reuse that instance.
    /// </summary>
    private static MeshBodyStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<MeshBodyStatic>()); }
    }

    /// <summary>
    /// All three Create overloads only forward; argument checks and vertex and facet conversion
    /// happen in MeshBodyStatic.
    /// </summary>
    public static DesignMesh Create(Part parent, string name, IList<Geometry.Point> vertices, IList<Modeler.Facet> facets)
    {
      return Static.Create(parent, name, vertices, facets);
    }

    public static DesignMesh Create(Part parent, string name, IList<Geometry.PointF> vertices, IList<Modeler.Facet> facets)
    {
      return Static.Create(parent, name, vertices, facets);
    }

    public static DesignMesh Create(Part parent, string name, float[] vertices, int[] facets)
    {
      return Static.Create(parent, name, vertices, facets);
    }

    /// <summary>
    /// The null check runs before any remote read. Inside the read, the cache is refreshed from
    /// FacetColor and the face's Index is looked up. With pairs (2, red) and (5, blue), index 5
    /// gives blue and index 3 gives null.
    /// </summary>
    public Nullable<Color> GetFaceColor(Modeler.MeshFace meshFace)
    {
      Argument.ObjectIsNotNull("meshFace", meshFace);
      return RemoteObject.Result<Nullable<Color>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
        var subject = Subject;
        // A null FacetColor becomes an empty array, so every face then reads as uncolored.
        // ToDictionary throws if two pairs share a face index.
        faceToColor.Update(subject, () => (subject.FacetColor ?? Collections.EmptyArray<Collections.Pair<int, ColorValue>>.Default).ToDictionary(pair => pair.First, pair => pair.Second));
        ColorValue color;
        if (faceToColor.Data.TryGetValue(meshFace.Index, out color))
          return color.Color;
        return null; });
    }

    public void SetFaceColor(Modeler.MeshFace meshFace, Nullable<Color> color)
    {
      Argument.ObjectIsNotNull("meshFace", meshFace);
      // Wraps the one face in a single-element array and reuses the collection overload.
      SetFaceColor(new Modeler.MeshFace[] {meshFace}, color);
    }

    public void SetFaceColor(System.Collections.Generic.ICollection<Modeler.MeshFace> meshFaces, Nullable<Color> color)
    {
      Argument.ObjectIsNotNull("meshFaces", meshFaces);
      // An empty collection returns before any write access is taken, so the mesh is left
      // untouched.
      if (meshFaces.Count == 0)
        return;
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
        var subject = Subject;
        int[] indices = meshFaces.Select(meshFace => meshFace.Index).ToArray();
        Collections.Pair<int, ColorValue>[] faceColors;
        // FacetColor is assigned only when UpdateMeshFacetColor returns true; otherwise the
        // subject keeps its current face colors.
        if (UpdateMeshFacetColor(subject, color, indices, out faceColors))
          subject.FacetColor = faceColors;
      });
    }
    
    /// <summary>
    /// Reads the subject's transform directly, without going through a remote call.
    /// </summary>
    public Geometry.Matrix MasterTransform
    {
      get { return Geometry.Matrix.Wrap(Subject.MasterTransform); }
    }

    public new Part Parent
    {
      get { return (Part)base.Parent; }
    }

    IPart IDesignMesh.Parent
    {
      get { return Parent; }
    }

    public new Modeler.Mesh Shape
    {
      // Gives null when no triangle index mesh is available; otherwise it pairs the triangles with
      // the master transform.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {var mesh = UserInterface.GraphicsSceneContext.GetTriangleIndexMesh(Subject); if (mesh == null) return null; return new Modeler.Mesh(mesh, Subject.MasterTransform); }); }
    }
    
    /// <summary>
    /// Casts the explicit interface result; the null check and the remote read live in the
    /// interface method below.
    /// </summary>
    public DesignMeshTopology GetDesignMeshTopology(Modeler.MeshTopology meshTopology)
    {
      return (DesignMeshTopology)((IDesignMesh)this).GetDesignMeshTopology(meshTopology);
    }
    
    IDesignMeshTopology IDesignMesh.GetDesignMeshTopology(Modeler.MeshTopology meshTopology)
    {
      Argument.ObjectIsNotNull("meshTopology", meshTopology);
      return RemoteObject.Result<IDesignMeshTopology>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignMeshHelper.GetDesignMeshTopology(Subject, meshTopology));
    }

    public DesignMeshRegion GetDesignMeshRegion(System.Collections.Generic.ICollection<Modeler.MeshFace> meshRegion)
    {
      return (DesignMeshRegion)((IDesignMesh)this).GetDesignMeshRegion(meshRegion);
    }

    IDesignMeshRegion IDesignMesh.GetDesignMeshRegion(System.Collections.Generic.ICollection<Modeler.MeshFace> meshRegion)
    {
      Argument.ObjectIsNotNull("meshRegion", meshRegion);
      // Fewer than two faces, including an empty collection, throws before the remote read starts.
      if (meshRegion.Count < 2)
        throw new ArgumentException("A design mesh region must contain at least two mesh faces.", "meshRegion");
      return RemoteObject.Result<IDesignMeshRegion>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignMeshHelper.GetDesignMeshRegion(Subject, meshRegion));
    }
    
    public new DocumentMaterial Material
    {
      // Reads the override material through the IHasMaterial view of the subject and wraps it.
      get { return RemoteObject.Result<DocumentMaterial>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DocumentMaterial.Wrap(((OblaLio.IHasMaterial)Subject).OverrideMaterial)); }
      // The value is unwrapped and passed to MaterialHelper.CheckContext before assignment, so a
      // material that fails the check never reaches OverrideMaterial.
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {var subject = Subject; var material = DocumentMaterial.Unwrap("value", value); MaterialHelper.CheckContext(subject, material, "value"); ((OblaLio.IHasMaterial)subject).OverrideMaterial = material;}); }
    }

    /// <summary>
    /// All three explicit Shape implementations return the same public Shape.
    /// </summary>
    Geometry.ITrimmedSpace Geometry.IHasTrimmedSpace.Shape
    {
      get { return Shape; }
    }
  
    Geometry.ITrimmedGeometry Geometry.IHasTrimmedGeometry.Shape
    {
      get { return Shape; }
    }
  
    Geometry.IShape IHasShape.Shape
    {
      get { return Shape; }
    }
    
    public void Transform(Geometry.Matrix trans)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {((OblaLio.Geometry.ITransformable)Subject).Transform(Geometry.Matrix.Unwrap("trans", trans));});
    }

    public new string Name
    {
      get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NameHelper.GetName(Subject)); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => NameHelper.SetName(Subject, value)); }
    }
    
    public new Layer Layer
    {
      get { return RemoteObject.Result<Layer>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(Subject)); }
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer(Subject, value)); }
    }
    
    /// <summary>
    /// Always null.
    /// </summary>
    public Nullable<bool> DefaultVisibility
    {
      get { return null; }
    }
    
    public Nullable<Color> GetColor(IAppearanceContext context)
    {
      return RemoteObject.Result<Nullable<Color>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ColorHelper.GetColor(Subject, context));
    }

    public void SetColor(IAppearanceContext context, Nullable<Color> color)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {ColorHelper.SetColor(Subject, context, color);});
    }
    
    public SurfaceMaterial SurfaceMaterial
    {
      // Gives null when the subject has no surface color material; otherwise it converts that
      // material to the external SurfaceMaterial type.
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {IColorMaterial colorMaterial; if (!SurfaceColor.TryGetSurfaceColorMaterial(Subject, out colorMaterial))
        return null; return GraphicsMaterialHelper.ToExternal(colorMaterial); }); }
    }

    /// <summary>
    /// For visibility purposes the master is this object itself.
    /// </summary>
    IHasLayer IHasVisibility.Master
    {
      get { return this; }
    }
    
    public Nullable<bool> GetVisibility(IAppearanceContext context)
    {
      return RemoteObject.Result<Nullable<bool>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
    }
    
    public void SetVisibility(IAppearanceContext context, Nullable<bool> visible)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {VisibilityHelper.SetVisible(Subject, context, visible);});
    }
    
    public bool IsVisible(IAppearanceContext context)
    {
      return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
    }
    
    public bool CanSuppress
    {
      get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
    }

    public bool IsSuppressed
    {
      get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
      // This setter writes state, so it runs with write access, like the other setters.
      set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
    }

    /// <summary>
    /// Backing field for Static, filled on first access.
    /// </summary>
    private static MeshBodyStatic factory;

    /// <summary>
    /// Face index to color cache, used only by GetFaceColor.
    /// </summary>
    private CachedData<Dictionary<int, ColorValue>> faceToColor;

    /// <summary>
    /// The Extension attribute ties this Creator to IMesh. CreateWrapper casts its subject to
    /// IMesh, so any other evaluation type throws InvalidCastException.
    /// </summary>
    [Extension(typeof(IMesh))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public Creator() : base()
      {
      }
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new DesignMesh((IMesh)subject);
      }
    }
  }
}
