/*
 * Wraps one design mesh so it can be turned into boundary-representation bodies. The constructor
 * copies the mesh, its name and its material from the processing mesh. CreateBRepBody then splits
 * the mesh faces into groups. It first walks each face-id set in NSToMeshFaceIds, then takes the
 * faces no set claimed. Each group is split into edge-connected pieces by a breadth-first walk
 * over AdjacentFaces, and every piece goes to BRepCreator.CreateBodyCell. NSToMeshFaceIds starts
 * empty, so a caller must fill it before CreateBRepBody for named selections to form their own
 * bodies.
 */
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using SyreNor.BRep;
using SyreNor.Processing;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using MeshFace = OblaLio.Api.V23.Modeler.MeshFace;
using DesignMesh = OblaLio.Api.V23.DesignMesh;

namespace SyreNor.TransferComponents
{
  internal class TransferMeshBodyComponent : TransferBodyComponent
  {
    /// <summary>
    /// Source of DesignMesh; its MeshBody is read once in the constructor.
    /// </summary>
    private readonly ProcessingMeshBody _processingMeshBody;

    public TransferMeshBodyComponent(ITransferComponent parentComponent, ProcessingMeshBody processingMesh,
      MeshBodyInfo meshBodyInfo, SyreNor.Preferences preferences)
      : base(parentComponent)
    {
      _processingMeshBody = processingMesh;
      DesignMesh = _processingMeshBody.MeshBody;
      MeshBodyInfo = meshBodyInfo;
      Name = DesignMesh.Master.Name;

      // Reads DesignMesh.Master, so DesignMesh must be assigned before this call.
      ProcessMaterialAttributes();

      IsDisjointBody = false;
      NSToMeshFaceIds = new List<HashSet<int>>();

      NSMeshFaceIds = new HashSet<int>();
    }

    public IABrTopoCell CreateBRepBody(BRepCreator brepCreator, SyreNor.Preferences preferences)
    {
      // Working copy, so removals leave MeshBodyInfo's own dictionary untouched. A claimed face is
      // removed here, so if two sets both hold face 7, only the first set in collection order gets
      // it.
      var faces = new Dictionary<int, MeshFace>(MeshBodyInfo.AllMeshFaceIdsToMeshFace);
      var newMeshBodies = new List<MeshBodyInfo>();
      foreach (var namedSelectionIds in NSToMeshFaceIds)
      {
        var namedMeshFaces = new Dictionary<int, MeshFace>();
        foreach (var faceId in namedSelectionIds)
          if (faces.TryGetValue(faceId, out var face))
          {
            faces.Remove(faceId);
            namedMeshFaces.Add(faceId, face);
          }

        // A set whose ids are all absent from the mesh, or already claimed, yields no body.
        if (namedMeshFaces.IsEmpty()) continue;

        // A selection made of two separate patches yields two pieces and so two MeshBodyInfo
        // entries.
        var meshFaceCollections = DetermineFaceConnectivity(namedMeshFaces);
        foreach (var faceCollection in meshFaceCollections)
        {
          //Add the new mesh bodies to our grouping to pass through the BRepCreator.CreateBodyCell function.
          var newFaceLabel = new SimpleLabel(DesignMesh, faceCollection.Faces.First().Index);
          var meshBodyInfo = new MeshBodyInfo(MeshBodyInfo.Mesh, MeshBodyInfo.MeshLabel, newFaceLabel,
            faceCollection.Faces, MeshBodyInfo.Transform, MeshBodyInfo.DesMesh);
          newMeshBodies.Add(meshBodyInfo);
        }
      }

      if (!faces.IsEmpty())
      {
        var meshFaceCollections = DetermineFaceConnectivity(faces);
        foreach (var faceCollection in meshFaceCollections)
        {
          // Faces outside every named selection keep the original face label.
          var meshBodyInfo = new MeshBodyInfo(MeshBodyInfo.Mesh, MeshBodyInfo.MeshLabel, MeshBodyInfo.FaceLabel,
            faceCollection.Faces, MeshBodyInfo.Transform, MeshBodyInfo.DesMesh);
          newMeshBodies.Add(meshBodyInfo);
        }
      }

      // Both the original info and the split pieces are passed, in the order named-selection
      // pieces first, then leftover pieces.
      BodyCell = brepCreator.CreateBodyCell(MeshBodyInfo, newMeshBodies);
      return BodyCell;
    }

    /// <summary>
    /// Lazily yields one collection per connected piece. Ids are removed from a separate set, so
    /// the dictionary being enumerated is not changed. Remove returning false means an earlier
    /// piece already took the face. Example: faces 1, 2, 3 with only 1 and 2 adjacent give {1, 2}
    /// and then {3}.
    /// </summary>
    private IEnumerable<MeshFaceCollection> DetermineFaceConnectivity(Dictionary<int, MeshFace> faces)
    {
      var faceIds = new HashSet<int>(faces.Keys);
      foreach (var face in faces.Values)
        if (faceIds.Remove(face.Index))
        {
          var connectedIds = GetConnectedFaces(face, faceIds);
          yield return connectedIds;
        }
    }

    /// <summary>
    /// Breadth-first fill that shrinks the caller's id set as it goes. A neighbour is taken only
    /// while its id is still in the set, so the walk stays inside the given faces and visits each
    /// face once. The caller removes the seed beforehand; otherwise a neighbour listing the seed
    /// would add it twice.
    /// </summary>
    private MeshFaceCollection GetConnectedFaces(MeshFace seedFace, HashSet<int> NSFaceIds)
    {
      var foundAdjacentFaces = new List<MeshFace>() { seedFace };
      var adjacentFacesToCheck = new Queue<MeshFace>();
      adjacentFacesToCheck.Enqueue(seedFace);

      while (adjacentFacesToCheck.Count > 0)
      {
        var currentFace = adjacentFacesToCheck.Dequeue();
        foreach (var adjacentFace in currentFace.AdjacentFaces)
        {
          var faceId = adjacentFace.Index;
          if (NSFaceIds.Remove(faceId))
          {
            foundAdjacentFaces.Add(adjacentFace);
            adjacentFacesToCheck.Enqueue(adjacentFace);
          }
        }
      }

      return new MeshFaceCollection(foundAdjacentFaces);
    }

    public bool IsOwnerOfDesignMesh(IDesignMesh designMesh)
    {
      if (this.DesignMesh == designMesh)
        return true;

      return false;
    }

    public IDesignMesh DesignMesh { get; set; }

    public MeshBodyInfo MeshBodyInfo { get; set; }

    public DesignMesh DesignMeshMaster
    {
      get { return this.DesignMesh.Master; }
    }

    public ICollection<HashSet<int>> NSToMeshFaceIds { get; set; }

    public HashSet<int> NSMeshFaceIds { get; set; }

    public override IDocObject DocObject
    {
      get { return this.DesignMesh; }
    }

    public bool IsDisjointBody { get; set; }

    public IABrTopoCell BodyCell { get; private set; }

    /// <summary>
    /// When this body is its parent's only child, the part name is prefixed. Example: part
    /// "Bracket" with one body "Mesh1" gives "Bracket\Mesh1", while with two children the name
    /// stays "Mesh1".
    /// </summary>
    public override string FullBodyName
    {
      get
      {
        string fullName = Name;
        var parentPart = ParentComponent as TransferPartComponent;
        if (parentPart.ChildComponents.Count == 1)
        {
          fullName = string.Format("{0}\\{1}", parentPart.Name, fullName);
        }
        System.Diagnostics.Trace.WriteLine("CreateBody " + fullName);
        return fullName;
      }
    }

    public override IAnsDoubleColl Color
    {
      get
      {
        AnsDoubleColl colorCollection = new AnsDoubleColl();

        // Uses the master's own color, or the layer color when the master has none, and emits R,
        // G, B in that order.
        var color = this.DesignMesh.Master.GetColor(null);
        if (!color.HasValue)
          color = this.DesignMesh.Master.Layer.GetColor(null);

        colorCollection.Add(color.Value.R);
        colorCollection.Add(color.Value.G);
        colorCollection.Add(color.Value.B);
        return colorCollection;
      }
    }

    private void ProcessMaterialAttributes()
    {
      DesignMesh design = DesignMesh.Master;
      // Material comes from the master, else from its parent. When both are null, TransferMaterial
      // is left unset.
      DocumentMaterial documentMaterial = design.Material ?? design.Parent.Material;
      if (documentMaterial != null)
        TransferMaterial = new TransferMaterial(this, documentMaterial);
    }
  }
}
