/*
 * Exposes subdivision-surface editing on a hybrid body built from several inner solid bodies, one
 * of which is a subdivision body. Most members unwrap hybrid faces, edges and vertices to their
 * inner geom entities, wrap a non-null tracker in a HybridTracker, and forward to that subdivision
 * body. Lookups by index or tag resolve the result back to hybrid entities. After forwarding, the
 * three TransformVertices overloads use the tracker's out-of-date faces to convert the changed
 * subdivision faces to CAD geometry and write it into the partner non-subdivision bodies.
 */
using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Modeler
{
  public class HybridSubDBody : HybridBody, ISubDivBody
  {
    /// <summary>
    /// The inner bodies go to the base class, which keeps them in modelerBodies; the subdivision
    /// body is found there on demand.
    /// </summary>
    internal HybridSubDBody(List<ISolidBody> modelerBodies) : base(modelerBodies)
    { }

    /// <summary>
    /// Scans modelerBodies on every access and returns the first ISubDivBody, or null if there is
    /// none, so every forwarding member below depends on one being present.
    /// </summary>
    public ISubDivBody SubDivBody
    {
      get => (ISubDivBody)modelerBodies.FirstOrDefault(p => p is ISubDivBody);
    }

    /// <summary>
    /// Keeps partner bodies in step after a vertex edit. For each non-subdivision body it picks the
    /// out-of-date faces whose topology face lies on that body, converts their subdivision faces to
    /// CAD copies, traces each copied face and edge back to its original, resolves that original to
    /// its hybrid entity, and pairs the entity's topology face or edge with the copy's new surface
    /// or curve. The pairs then replace that body's face geometry.
    /// </summary>
    void UpdatePartnerTopologyBasedOnTrackerChanges(HybridTracker hybridTracker)
    {
      // With no recorded out-of-date partner faces there is nothing to push, and no conversion is
      // attempted.
      if(hybridTracker.outOfDateFacesWithPartners.Any())
      {
        // Same search as the SubDivBody property: the first inner body that is a subdivision body.
        ISubDivBody subDBody = null;
        foreach(ISolidBody smb in modelerBodies)
        {
          if (smb is ISubDivBody)
          {
            subDBody = (ISubDivBody)smb;
            break;
          }
        }

        foreach(ISolidBody smb in modelerBodies)
        {
          if(!(smb is ISubDivBody))
          {
            // Built afresh for each body, so geometry gathered for one body is never handed to
            // another.
            List<IFaceGeometry> hybridFaces = new List<IFaceGeometry>();
            List<IEdgeGeometry> hybridEdges = new List<IEdgeGeometry>();
            List<HybridFace> modifiedFaces = new List<HybridFace>();
            foreach (HybridFace modFace in hybridTracker.outOfDateFacesWithPartners)
            {
              // Only faces whose topology face belongs to the body in hand are converted for it.
              if (modFace.TopoFace.Body == smb)
              {
                modifiedFaces.Add(modFace);
              }
            }
            if (modifiedFaces.Any())
            {
              // The conversion and copying run while this temporary partition is set; the using
              // block disposes it once the geometry lists are filled.
              using (SetPartition sPart = new SetPartition(Partition.Temporary))
              {
                List<IFace> facesToConvert = new List<IFace>();
                foreach (HybridFace modFace in modifiedFaces)
                {
                  // GeomFace is the subdivision-side face, which is what ConvertToCAD needs.
                  facesToConvert.Add(modFace.GeomFace);
                }
                
                // Records old-to-new correspondence for both faces and edges, so each CAD copy can
                // be traced back to the subdivision face or edge it came from.
                CopyTracker copyTracker = new CopyTracker(TrackerOptions.Faces | TrackerOptions.Edges);
                {
                  ICollection<ISolidBody> modifiedSubDBodies = subDBody.ConvertToCAD(facesToConvert, copyTracker, null, true);
                  foreach (ISolidBody copySolid in modifiedSubDBodies)
                  {
                    foreach (IFace copyFace in copySolid.Faces)
                    {
                      IFace oldFace;
                      // Copies with no recorded original are skipped.
                      if (copyTracker.TryGetOldFace(copyFace, out oldFace))
                      {
                        // The original resolves to its hybrid face; a null TopoFace means there is
                        // no partner face to update, so the copy is skipped.
                        IFace TopoFace = HybridFace.Resolve(this, oldFace).TopoFace;

                        if(TopoFace != null)
                        {
                          // The copy's surface becomes the new geometry of the partner face,
                          // keeping the copy's orientation.
                          ISurface surface = ((IHasSurface)copyFace).Surface;
                          hybridFaces.Add(new FaceGeometry(TopoFace, surface, copyFace.IsReversed));
                        }
                      }
                    }
                    foreach (IEdge copyEdge in copySolid.Edges)
                    {
                      IEdge oldEdge;
                      if (copyTracker.TryGetOldEdge(copyEdge, out oldEdge))
                      {
                        // Partner edges follow the same path as faces, and edges already deleted
                        // are also skipped.
                        IEdge TopoEdge = HybridEdge.Resolve(this, oldEdge).TopoEdge;

                        if (TopoEdge != null && !TopoEdge.IsDeleted)
                        {
                          // The copy's precision is carried over only when it has one; otherwise
                          // the shorter EdgeGeometry constructor is used.
                          if(copyEdge.HasPrecision)
                          {
                          double precision = copyEdge.Precision;
                            hybridEdges.Add(new EdgeGeometry(TopoEdge, copyEdge.Curve, copyEdge.IsReversed, false, precision));
                          }
                          else
                          {
                            hybridEdges.Add(new EdgeGeometry(TopoEdge, copyEdge.Curve, copyEdge.IsReversed));
                          }
                        }
                      }
                    }
                  }
                }
              }
            }

            // hybridFaces and hybridEdges are created for each body, so a body receives only the
            // geometry gathered for its own faces.
            if (hybridFaces.Any())
            {
              // Runs only when at least one face was mapped; edges gathered without any face are
              // not applied. The hybrid tracker is passed on so these geometry changes are
              // recorded along with the edit.
              RepairOptions repairOptions = new RepairOptions();
              ((IBodyWithFaces)smb).ReplaceFaceGeometry(hybridFaces, hybridEdges, null, null, repairOptions, hybridTracker, new ModelerStatus(true));
            }
          }
        }
      }
    }

    /// <summary>
    /// Every edge must be a HybridEdge, otherwise the cast throws InvalidCastException; the same
    /// holds for the unwrapping casts in the members below.
    /// </summary>
    public bool CollapseEdges(ICollection<IEdge> edgesToCollapse, ITracker tracker)
    {
      ICollection<IEdge> hybridEdges = new List<IEdge>();
      foreach (IEdge ed in edgesToCollapse)
      {
        hybridEdges.Add(((HybridEdge)ed).geomEdge);
      }

      if(tracker != null)
      {
        // A null tracker stays null and is passed on as null rather than wrapped.
        tracker = new HybridTracker(this, tracker);
      }

      return SubDivBody.CollapseEdges(hybridEdges, tracker);
    }
    
    public bool Bridge(List<IFace> faces, ITracker tracker)
    {
      List<IFace> hybridFaces = new List<IFace>();

      foreach(IFace f in faces)
      {
        hybridFaces.Add(((HybridFace)f).geomFace);
      }

      // Wrapping lets the subdivision body report its changes through a tracker tied to this
      // hybrid body.
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;

      return SubDivBody.Bridge(hybridFaces, hybridTracker);
    }
    
    public bool Bridge(IEdge ed1, IEdge ed2, ITracker tracker)
    {
      IEdge hybridEdge1 = ((HybridEdge)ed1).geomEdge;
      IEdge hybridEdge2 = ((HybridEdge)ed2).geomEdge;

      // Returns false without calling the subdivision body when either edge comes from a modeler
      // other than SubDimensional.
      if (hybridEdge1.Key.Modeler != ModelerImplementation.SubDimensional || hybridEdge2.Key.Modeler != ModelerImplementation.SubDimensional)
      {
        return false;
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.Bridge(hybridEdge1, hybridEdge2, hybridTracker);
    }
    
    /// <summary>
    /// A null face list is passed on as null, while a non-null list keeps only faces whose
    /// subdivision face lies on SubDivBody. For example, with three faces of which one lives on
    /// another body, only two are converted.
    /// </summary>
    public ICollection<ISolidBody> ConvertToCAD(List<IFace> faces, ITracker tracker, IProgressTrackerTask progressTracker, bool stitch)
    {
      List<IFace> hybridFaces = null; 
      if (faces != null)
      {
        hybridFaces = new List<IFace>();
        foreach(IFace face in faces)
        {
          IFace subDFace = ((HybridFace)face).geomFace;
          if (subDFace.Body == SubDivBody)
          {
            hybridFaces.Add(subDFace);
          }
        }
      }


      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return this.SubDivBody.ConvertToCAD(hybridFaces, hybridTracker, progressTracker, true);
    }
    
    public bool CreaseEdges(ICollection<IEdge> edges, int creaseFactor, ITracker tracker)
    {
      List<IEdge> hybridEdges = new List<IEdge>();

      foreach (IEdge iEdge in edges)
      {
        hybridEdges.Add(((HybridEdge)iEdge).geomEdge);
      }
      
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.CreaseEdges(hybridEdges, creaseFactor, hybridTracker);
    }
    
    /// <summary>
    /// In-place variants take no tracker, so nothing is recorded for them.
    /// </summary>
    public bool CreaseEdgesInPlace(ICollection<IEdge> edges, int creaseFactor)
    {
      List<IEdge> hybridEdges = new List<IEdge>();

      foreach (IEdge iEdge in edges)
      {
        hybridEdges.Add(((HybridEdge)iEdge).geomEdge);
      }

      return SubDivBody.CreaseEdgesInPlace(hybridEdges, creaseFactor);
    }
    
    public bool CreaseVerticesInPlace(ICollection<IVertex> vertices, int creaseFactor)
    {
      List<IVertex> hybridVertices = new List<IVertex>();

      foreach (IVertex vertex in vertices)
      {
        hybridVertices.Add(((HybridVertex)vertex).geomVertex);
      }

      return SubDivBody.CreaseVerticesInPlace(hybridVertices, creaseFactor);
    }
    
    /// <summary>
    /// The returned faces come straight from the subdivision body and are not resolved to hybrid
    /// faces, unlike GetIFaceFromIndex.
    /// </summary>
    public List<IFace> BridgeInPlace(ICollection<IFace> faces)
    {
      List<IFace> hybridFaces = new List<IFace>();

      foreach (IFace iEdge in faces)
      {
        hybridFaces.Add(((HybridFace)iEdge).geomFace);
      }

      return SubDivBody.BridgeInPlace(hybridFaces);
    }
    
    public List<IFace> BridgeInPlace(ICollection<IEdge> edges)
    {
      List<IEdge> hybridEdges = new List<IEdge>();

      foreach (IEdge iEdge in edges)
      {
        hybridEdges.Add(((HybridEdge)iEdge).geomEdge);
      }

      return SubDivBody.BridgeInPlace(hybridEdges);
    }
    
    /// <summary>
    /// This overload wraps the tracker with no null check, so the subdivision body always receives
    /// a HybridTracker here.
    /// </summary>
    public bool CreaseEdges(ICollection<IEdge> edges, bool more, ITracker tracker)
    {
      List<IEdge> hybridEdges = new List<IEdge>();

      foreach (IEdge iEdge in edges)
      {
        hybridEdges.Add(((HybridEdge)iEdge).geomEdge);
      }
      
      HybridTracker hybridTracker = new HybridTracker(this, tracker);
      
      return SubDivBody.CreaseEdges(hybridEdges, more, hybridTracker);
    }
    
    public bool CreaseVertices(ICollection<IVertex> vertices, bool more, ITracker tracker)
    {
      List<IVertex> hybridVertices = new List<IVertex>();

      foreach (IVertex iEdge in vertices)
      {
        hybridVertices.Add(((HybridVertex)iEdge).geomVertex);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.CreaseVertices(hybridVertices, more, hybridTracker);
    }
    
    public bool CreaseVertices(ICollection<IVertex> vertices, int creaseFactor, ITracker tracker)
    {
      List<IVertex> hybridVertices = new List<IVertex>();

      foreach (IVertex iEdge in vertices)
      {
        hybridVertices.Add(((HybridVertex)iEdge).geomVertex);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.CreaseVertices(hybridVertices, creaseFactor, hybridTracker);
    }
    
    /// <summary>
    /// Triangle indices are plain integers and are forwarded unchanged; only the tracker is
    /// wrapped.
    /// </summary>
    public void CreateSubDivFromMeshAddSingularities(ICollection<int> triangleIndices, ITracker tracker)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      SubDivBody.CreateSubDivFromMeshAddSingularities(triangleIndices, hybridTracker);
    }
    
    public void CreateSubDivFromMeshFinalize(ITracker tracker, bool preferTjunctions, double tol)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      SubDivBody.CreateSubDivFromMeshFinalize(hybridTracker, preferTjunctions, tol);
    }
    
    public bool Extrude(List<IFace> faces, double dist, ITracker tracker)
    {
      List<IFace> hybridFaces = new List<IFace>();

      foreach (IFace iEdge in faces)
      {
        hybridFaces.Add(((HybridFace)iEdge).geomFace);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.Extrude(hybridFaces, dist, hybridTracker);
    }
    
    public bool Extrude(ICollection<IEdge> edges, double dist, ITracker tracker)
    {
      List<IEdge> hybridEdges = new List<IEdge>();

      foreach (IEdge iEdge in edges)
      {
        hybridEdges.Add(((HybridEdge)iEdge).geomEdge);
      }
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.Extrude(hybridEdges, dist, hybridTracker);
    }
    
    /// <summary>
    /// The facet body is forwarded as given, without unwrapping.
    /// </summary>
    public bool FitToMesh(IFacetBody facetBody, double fitTolerance, ITracker tracker, IProgressTrackerTask progressTracker, string message)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.FitToMesh(facetBody, fitTolerance, hybridTracker, progressTracker, message);
    }
    
    public Vector3f[] GetControlCage()
    {
      return SubDivBody.GetControlCage();
    }
    
    /// <summary>
    /// Faces are filtered to the subdivision body as in ConvertToCAD. The subdivision body's
    /// rendering is then rebuilt with each face and its edges re-keyed to hybrid entities, and each
    /// face's own modeler decides whether a later duplicate replaces an earlier one.
    /// </summary>
    public IBodyRendering GetControlCageRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
    {
      List<IFace> hybridFaces = null;
      if (faces != null)
      {
        hybridFaces = new List<IFace>();
        foreach (var face in faces)
        {
          IFace subDFace = ((HybridFace)face).geomFace;
          if (subDFace.Body == SubDivBody)
          {
            hybridFaces.Add(subDFace);
          }
        }
      }

      HybridBodyRendering hybridBodyRendering = new HybridBodyRendering();

      foreach (var kvp in SubDivBody.GetControlCageRendering(hybridFaces, tessellationInfo).FaceRendering)
      {
         HybridFace hybridFace =  HybridFace.Resolve(this, kvp.Key);
        hybridBodyRendering.AddFaceRendering(hybridFace, kvp.Value, kvp.Key.Key.Modeler);
      }

      return hybridBodyRendering;
    }
    
    public SubDivDisplayStyle GetDisplayStyle()
    {
      return SubDivBody.GetDisplayStyle();
    }
    
    /// <summary>
    /// The index is the subdivision body's own index for the unwrapped edge; the other index
    /// lookups below work the same way.
    /// </summary>
    public int GetEdgeIndex(IEdge iEdge)
    {
      IEdge hybridEdge = ((HybridEdge)iEdge).geomEdge;

      return SubDivBody.GetEdgeIndex(hybridEdge);
    }
    
    public int GetFaceIndex(IFace iFace)
    {
      IFace hybridFace = ((HybridFace)iFace).geomFace;
      return SubDivBody.GetFaceIndex(hybridFace);
    }
    
    /// <summary>
    /// The reverse direction resolves the subdivision entity back to its hybrid wrapper, so callers
    /// get hybrid entities again.
    /// </summary>
    public IEdge GetIEdgeFromIndex(int index)
    {
      IEdge subDEdge = SubDivBody.GetIEdgeFromIndex(index);
      return HybridEdge.Resolve(this, subDEdge);
    }
    
    public IEdge GetIEdgeFromTag(int key)
    {
      IEdge subDEdge = SubDivBody.GetIEdgeFromTag(key);
      return HybridEdge.Resolve(this, subDEdge);
    }
    
    public IFace GetIFaceFromIndex(int index)
    {
      IFace subDFace = SubDivBody.GetIFaceFromIndex(index);
      
      return HybridFace.Resolve(this, subDFace); 
    }
    
    public IVertex GetIVertexFromIndex(int index)
    {
      IVertex SubDVertex = SubDivBody.GetIVertexFromIndex(index);

      return HybridVertex.Resolve(this, SubDVertex);
    }
    
    public int GetVertexIndex(IVertex vertex)
    {
      IVertex hybridVertex = ((HybridVertex)vertex).geomVertex;
      return SubDivBody.GetVertexIndex(hybridVertex);
    }
    
    public HashSet<int> GetSingularityTriangleIndices()
    {
      return SubDivBody.GetSingularityTriangleIndices();
    }
    
    /// <summary>
    /// The plane comes back through the ref parameter from the subdivision body.
    /// </summary>
    public bool HasSymmetry(ref IPlane symmetryPlane)
    {
      return SubDivBody.HasSymmetry(ref symmetryPlane);
    }
    
    public bool RemoveSymmetry(ITracker tracker)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.RemoveSymmetry(hybridTracker);
    }
    
    /// <summary>
    /// Cage data is written only from the subdivision body; partner bodies are not involved.
    /// </summary>
    public void SaveCageData(string filename)
    {
      SubDivBody.SaveCageData(filename);
    }
    
    public void SaveCageData(System.IO.Stream stream)
    {
      SubDivBody.SaveCageData(stream);
    }
    
    public void SaveCageDataAsVTK(string filename)
    {
      SubDivBody.SaveCageDataAsVTK(filename);
    }
    
    public void SetDisplayStyle(SubDivDisplayStyle subDivDisplayStyle)
    {
      SubDivBody.SetDisplayStyle(subDivDisplayStyle);
    }
    
    public bool SetSymmetry(IPlane symmetryPlane)
    {
      return SubDivBody.SetSymmetry(symmetryPlane);
    }
    
    public void ShowControlCage(VisualBreakpoint vb)
    {
      SubDivBody.ShowControlCage(vb);
    }
    
    public bool Split(IEdge edge, ITracker tracker)
    {
      IEdge subDEdge = ((HybridEdge)edge).geomEdge;

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.Split(subDEdge, hybridTracker);
    }
    
    public bool SplitFace(IEdge ed0, double t0, IEdge ed1, double t1, ITracker tracker)
    {
      IEdge hybridEdge0 = ((HybridEdge)ed0).geomEdge;
      IEdge hybridEdge1 = ((HybridEdge)ed1).geomEdge;

      // Returns false without splitting unless both edges lie on SubDivBody; t0 and t1 are passed
      // on unchanged.
      if(hybridEdge0.Body != SubDivBody || hybridEdge1.Body != SubDivBody)
      {
        return false;
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.SplitFace(hybridEdge0, t0, hybridEdge1, t1, hybridTracker);
    }
    
    public bool SubDivide(ITracker tracker)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.SubDivide(hybridTracker);
    }
    
    public bool SubDLaplace(IFacetBody facetBody, ITracker tracker)
    {
      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      return SubDivBody.SubDLaplace(facetBody, hybridTracker);
    }
    
    public bool TransformVertices(ICollection<IVertex> vertices, Matrix trans, ITracker tracker)
    {
      List<IVertex> hybridVertices = new List<IVertex>();

      foreach (IVertex vertex in vertices)
      {
        hybridVertices.Add(((HybridVertex)vertex).geomVertex);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      // The partner update runs whenever a tracker was given, whether or not the transform
      // succeeded; with no tracker, partner bodies are left as they were.
      bool success = SubDivBody.TransformVertices(hybridVertices, trans, hybridTracker);
      if (hybridTracker != null)
      {
        UpdatePartnerTopologyBasedOnTrackerChanges(hybridTracker);
      }

      return success;
    }
    
    public bool TransformVertices(ICollection<IVertex> vertices, double offsetDistance, ITracker tracker)
    {
      List<IVertex> hybridVertices = new List<IVertex>();

      foreach (IVertex vertex in vertices)
      {
        hybridVertices.Add(((HybridVertex)vertex).geomVertex);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      // The partner update follows the same rule as the matrix overload.
      bool success = SubDivBody.TransformVertices(hybridVertices, offsetDistance, hybridTracker);
      if(hybridTracker != null)
      {
        UpdatePartnerTopologyBasedOnTrackerChanges(hybridTracker);
      }

      return success;
    }
    
    public bool TransformVertices(IDictionary<IVertex, Point3D> vertexToPosDic, ITracker tracker)
    {
      Dictionary<IVertex, Point3D> hybridDictionary = new Dictionary<IVertex, Point3D>();

      foreach (var kvp in vertexToPosDic)
      {
        // Keys are swapped for their inner vertices; Dictionary.Add throws if two hybrid vertices
        // map to the same inner vertex.
        hybridDictionary.Add(((HybridVertex)kvp.Key).geomVertex, kvp.Value);
      }

      HybridTracker hybridTracker = (tracker != null) ? new HybridTracker(this, tracker) : null;
      bool success = SubDivBody.TransformVertices(hybridDictionary, hybridTracker);
      if(hybridTracker != null)
      {
        UpdatePartnerTopologyBasedOnTrackerChanges(hybridTracker);
      }

      return success;
    }

    /// <summary>
    /// Works on the hybrid entities without forwarding. From each changing vertex it visits each
    /// adjacent HybridSubDFace, then every face around each of that face's vertices, and keeps
    /// those that are HybridSubDFace and have both a topology and a geom face, or whose geom face
    /// is an ISubDivFace. The result is the faces up to two steps away, and the HashSet drops
    /// repeats reached through shared vertices.
    /// </summary>
    public HashSet<IFace> ChangingSubFaces(ICollection<IVertex> changingVertices)
    {
      HashSet<IFace> changingFaces = new HashSet<IFace>();
      foreach (IVertex vertex in changingVertices)
      {
        foreach (IFace face in vertex.Faces)
        {
          // Faces of any other type are ignored, both here and at the second ring.
          HybridSubDFace hybridFace = face as HybridSubDFace;
          if(hybridFace != null)
          {
            foreach (IVertex fVertex in hybridFace.Vertices)
            {
              foreach (IFace vFace in fVertex.Faces)
              {
                HybridSubDFace topVertFace = vFace as HybridSubDFace;
                if (topVertFace != null)
                {
                  if ((topVertFace.TopoFace != null && topVertFace.GeomFace != null) ||
                   topVertFace.GeomFace is ISubDivFace)
                  {
                    changingFaces.Add(vFace);
                  }
                }
              }
            }
          }
        }
      }
      return changingFaces;
    }

    public Dictionary<IVertex, double> CalculateProportion(ICollection<IVertex> selectedVertices, double distance)
    {
      // The vertices are passed through as given, without unwrapping to inner vertices.
      return SubDivBody.CalculateProportion(selectedVertices, distance);
    }

    /// <summary>
    /// Each other hybrid sub-d body hands over its subdivision body, as the other members hand over
    /// their inner entities.
    /// </summary>
    public bool CombineDisjointInPlace(ICollection<ISolidBody> otherBodies)
    {
      List<ISolidBody> otherSubDivBodies = new List<ISolidBody>();
      foreach (ISolidBody otherBody in otherBodies)
      {
        // Every other body must be a HybridSubDBody, otherwise the cast throws
        // InvalidCastException.
        otherSubDivBodies.Add(((HybridSubDBody)otherBody).SubDivBody);
      }

      // The others' subdivision bodies are merged into this body's subdivision body; their partner
      // bodies are not passed on.
      return SubDivBody.CombineDisjointInPlace(otherSubDivBodies);
    }
  }
}
