/*
 * Exposes a mesh occurrence (an IMeshOcc) as an IDesignMesh. Its geometry and derived objects come
 * from the master DesignMesh and are mapped to this occurrence. Placement is computed by combining
 * the inverse of TransformToMaster with the master's transform. Topology and region lookups ask
 * the master and then call GetOccurrence(this) on the result. Visibility, suppression and
 * Transform act on the occurrence's own subject, and the nested Creator builds these wrappers for
 * IMeshOcc.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  internal class DesignMeshGeneral : DocObjectGeneral, IDesignMesh
  {
    internal DesignMeshGeneral(IMeshOcc subject)
      : base(subject)
    {
    } 

    /// <summary>
    /// Casts the base RawSubject directly, whereas Subject below goes through the Unwrap argument
    /// check.
    /// </summary>
    internal IMeshOcc RawSubject
    {
      get { return (IMeshOcc)base.RawSubject; }
    }

    private IMeshOcc Subject
    {
      get { return (IMeshOcc)Unwrap("this", this); }
    }
    
    /// <summary>
    /// Returns IDesignMesh rather than a concrete type, since the base wrap can give either a
    /// DesignMesh or a DesignMeshGeneral, both of which implement it.
    /// </summary>
    internal static new IDesignMesh Wrap(IMesh subject)
    {
      return (IDesignMesh)DocObjectGeneral.Wrap(subject);
    }

    internal static new ICollection<IDesignMesh> Wrap(ICollection<IMesh> subjects)
    {
      return Collections.CollectionHelper.ToArray(subjects, (IMesh arg) => Wrap(arg));
    }

    internal static new IList<IDesignMesh> Wrap(IList<IMesh> subjects)
    {
      return Collections.CollectionHelper.ToArray(subjects, (IMesh arg) => Wrap(arg));
    }

    internal static new IMesh Unwrap(string argName, IDesignMesh wrapper)
    {
      return (IMesh)DocObjectGeneral.Unwrap(argName, wrapper);
    }

    internal static new ICollection<IMesh> Unwrap(string argName, ICollection<IDesignMesh> wrappers)
    {
      return Collections.CollectionHelper.ToArray(wrappers, (IDesignMesh wrapper) => Unwrap(argName, wrapper));
    }

    internal static new IList<IMesh> Unwrap(string argName, IList<IDesignMesh> wrappers)
    {
      return Collections.CollectionHelper.ToArray(wrappers, (IDesignMesh wrapper) => Unwrap(argName, wrapper));
    }

    public new Moniker<IDesignMesh> Moniker
    {
      get { return Moniker<IDesignMesh>.GetMoniker(Subject); }
    }
    
    public new IDesignMesh Original
    {
      get { return (IDesignMesh)base.Original; }
    }
    
    /// <summary>
    /// Casts the base master, which for a mesh occurrence is expected to be a DesignMesh.
    /// </summary>
    public new DesignMesh Master
    {
      get { return (DesignMesh)base.Master; }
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
    
    public Geometry.Matrix MasterTransform
    {
      // Maps the master's placement into this occurrence. If the master's transform is the
      // identity, the result is just the inverse of TransformToMaster.
      get { return TransformToMaster.Inverse * Master.MasterTransform; }
    }

    public new IPart Parent
    {
      get { return (IPart)base.Parent; }
    }

    /// <summary>
    /// The triangles come from the occurrence subject viewed as IMesh, while the placement comes
    /// from this occurrence's MasterTransform, not the master's.
    /// </summary>
    public new Modeler.Mesh Shape
    {
      // As in the master's Shape, a null triangle mesh gives a null result rather than a mesh.
      get { return RemoteObject.Result<Modeler.Mesh>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { var triangleMesh = UserInterface.GraphicsSceneContext.GetTriangleIndexMesh((IMesh)Subject); return triangleMesh == null ? null : new Modeler.Mesh(triangleMesh, Geometry.Matrix.Unwrap("m", MasterTransform)); }); }
    }
    
    public IDesignMeshTopology GetDesignMeshTopology(Modeler.MeshTopology meshTopology)
    {
      // Checked here so the error appears before the remote read. The master builds the topology,
      // and GetOccurrence(this) maps it to this occurrence.
      Argument.ObjectIsNotNull("meshTopology", meshTopology);
      return RemoteObject.Result<IDesignMeshTopology>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Master.GetDesignMeshTopology(meshTopology).GetOccurrence(this));
    }

    public IDesignMeshRegion GetDesignMeshRegion(System.Collections.Generic.ICollection<Modeler.MeshFace> meshRegion)
    {
      Argument.ObjectIsNotNull("meshRegion", meshRegion);
      // Applies the same two-face minimum as the master, before delegating to it.
      if (meshRegion.Count < 2)
        throw new ArgumentException("A design mesh region must contain at least two mesh faces.", "meshRegion");
      return RemoteObject.Result<IDesignMeshRegion>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Master.GetDesignMeshRegion(meshRegion).GetOccurrence(this));
    }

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

    /// <summary>
    /// Visibility reports the master DesignMesh, while GetVisibility and SetVisibility act on the
    /// occurrence subject.
    /// </summary>
    IHasLayer IHasVisibility.Master
    {
      get { return Master; }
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
    /// The Extension attribute ties this Creator to IMeshOcc. A subject of another type fails the
    /// cast in CreateWrapper.
    /// </summary>
    [Extension(typeof(IMeshOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public Creator() : base()
      {
      }
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new DesignMeshGeneral((IMeshOcc)subject);
      }
    }
  }
}
