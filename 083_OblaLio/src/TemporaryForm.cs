/*
 * Holds a working copy of a nominal form's solid body while modeler operations run on it. It keeps
 * maps from the copy's faces and edges to the nominal faces and edges they came from, plus a map
 * from registered blend faces to their source nominal edge. As a modeler tracker it copies these
 * mappings onto split fragments at once, and it queues deleted faces and edges until Stop removes
 * them. ConvertToGeneratedForm then numbers each nominal item's modeler pieces into fragment
 * tables, hands the body to a new GeneratedForm and disposes this object.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  class TemporaryForm : Disposable, IDeleteFaceTracker, ISplitFaceTracker, IDeleteEdgeTracker, ISplitEdgeTracker
  {
    ISolidBody body;

    readonly TwoWayDictionary<IFace, INominalFace> modelerFaceToNominalFace = new TwoWayDictionary<IFace, INominalFace>();
    readonly TwoWayDictionary<IEdge, INominalEdge> modelerEdgeToNominalEdge = new TwoWayDictionary<IEdge, INominalEdge>();
    /// <summary>
    /// Filled only through AddBlendFace and by face splits that inherit an entry; each value is the
    /// nominal edge passed as the face's source.
    /// </summary>
    readonly TwoWayDictionary<IFace, INominalEdge> modelerFaceToNominalEdge = new TwoWayDictionary<IFace, INominalEdge>();
    readonly List<IFace> deletedFaces = new List<IFace>();
    readonly List<IEdge> deletedEdges = new List<IEdge>();

    public TemporaryForm(INominalForm nominalForm)
    {
      Argument.IsNotNull("nominalForm", nominalForm);
      // Tracking faces and edges during the copy lets the loops below find the copy's counterpart
      // of each original face and edge.
      CopyTracker tracker = new CopyTracker(TrackerOptions.Faces | TrackerOptions.Edges);
      body = nominalForm.Body.Copy(tracker);
      // Only faces and edges that have a nominal counterpart are mapped; the rest stay unmapped
      // and later get no fragment entry.
      foreach (IFace modelerFace in nominalForm.Body.Faces)
      {
        INominalFace nomFace = nominalForm.GetDesignFace(modelerFace);
        if (nomFace != null)
          modelerFaceToNominalFace.Add(tracker.GetNewFace(modelerFace), nomFace);
      }
      foreach (IEdge modelerEdge in nominalForm.Body.Edges)
      {
        INominalEdge nomEdge = nominalForm.GetDesignEdge(modelerEdge);
        if (nomEdge != null)
          modelerEdgeToNominalEdge.Add(tracker.GetNewEdge(modelerEdge), nomEdge);
      }
    }

    public GeneratedForm ConvertToGeneratedForm(GeneratedBody genBody)
    {
      // The three tables are built from the maps as they stand now, so any later split or delete
      // events are not reflected in the result.
      GeneratedForm genForm = new GeneratedForm(genBody, body, CreateSimpleFaceTable(), CreateSimpleEdgeTable(), CreateBlendFaceTable());
      // Clearing body before Dispose keeps disposal from destroying the body that the
      // GeneratedForm now owns.
      body = null;
      Dispose();
      return genForm;
    }

    [System.Diagnostics.Conditional("DEBUG")]
    public void AssertValid()
    {
      foreach (IFace modelerFace in modelerFaceToNominalFace.Keys)
      {
      }
      foreach (IEdge modelerEdge in modelerEdgeToNominalEdge.Keys)
      {
      }
      foreach (IFace modelerFace in modelerFaceToNominalEdge.Keys)
      {
      }
    }

    [System.Diagnostics.Conditional("DEBUG")]
    public void AssertTopyIsOurs(ITopology topy)
    {
    }

    /// <summary>
    /// Numbers each nominal face's modeler faces from zero in SortFaces order, with the counter
    /// restarting for every nominal face; a nominal face split into three pieces yields fragments
    /// 0, 1 and 2.
    /// </summary>
    Association<IFace, FaceFragment> CreateSimpleFaceTable()
    {
      Association<IFace, FaceFragment> simpleFaceTable = new Association<IFace, FaceFragment>();
      foreach (INominalFace nomFace in modelerFaceToNominalFace.UniqueValues)
      {
        int fragmentIndex = 0;
        foreach (IFace modelerFace in SortFaces(modelerFaceToNominalFace.GetKeys(nomFace)))
          simpleFaceTable.Add(modelerFace, new FaceFragment(nomFace, fragmentIndex++));
      }
      return simpleFaceTable;
    }

    /// <summary>
    /// Returns its input unchanged, so fragment indices follow the order in which GetKeys lists the
    /// faces.
    /// </summary>
    static ICollection<IFace> SortFaces(ICollection<IFace> modelerFaces)
    {
      return modelerFaces;
    }

    Association<IEdge, EdgeFragment> CreateSimpleEdgeTable()
    {
      Association<IEdge, EdgeFragment> simpleEdgeTable = new Association<IEdge, EdgeFragment>();
      foreach (INominalEdge nomEdge in modelerEdgeToNominalEdge.UniqueValues)
      {
        int fragmentIndex = 0;
        foreach (IEdge modelerEdge in SortEdges(modelerEdgeToNominalEdge.GetKeys(nomEdge)))
          simpleEdgeTable.Add(modelerEdge, new EdgeFragment(nomEdge, fragmentIndex++));
      }
      return simpleEdgeTable;
    }

    static ICollection<IEdge> SortEdges(ICollection<IEdge> modelerEdges)
    {
      return modelerEdges;
    }

    /// <summary>
    /// Keys are modeler blend faces, but fragments are numbered per source nominal edge, so two
    /// blend faces from one edge become fragments 0 and 1 of that edge.
    /// </summary>
    Association<IFace, EdgeFragment> CreateBlendFaceTable()
    {
      Association<IFace, EdgeFragment> blendFaceTable = new Association<IFace, EdgeFragment>();
      foreach (INominalEdge nomEdge in modelerFaceToNominalEdge.UniqueValues)
      {
        int fragmentIndex = 0;
        foreach (IFace modelerFace in SortBlendFaces(modelerFaceToNominalEdge.GetKeys(nomEdge), nomEdge))
          blendFaceTable.Add(modelerFace, new EdgeFragment(nomEdge, fragmentIndex++));
      }
      return blendFaceTable;
    }

    static ICollection<IFace> SortBlendFaces(ICollection<IFace> modelerFaces, INominalEdge sourceEdge)
    {
      return modelerFaces;
    }

    /// <summary>
    /// Returns null once ConvertToGeneratedForm has handed the body over.
    /// </summary>
    public ISolidBody Body
    {
      get { return body; }
    }

    public void AddBlendFace(IFace modelerFace, INominalEdge sourceEdge)
    {
      modelerFaceToNominalEdge.Add(modelerFace, sourceEdge);
    }

    public ICollection<IEdge> GetModelerEdges(INominalEdge nomEdge)
    {
      return modelerEdgeToNominalEdge.GetKeys(nomEdge);
    }

    /// <summary>
    /// Returns null when the modeler edge has no nominal edge, for example an edge absent from the
    /// original form.
    /// </summary>
    public INominalEdge GetNominalEdge(IEdge modelerEdge)
    {
      INominalEdge nomEdge = null;
      if (modelerEdgeToNominalEdge.TryGetValue(modelerEdge, out nomEdge))
        return nomEdge;
      else
        return null;
    }

    public bool TrackDeleteFace { get { return true; } }

    public void OnDeleteFace(IFace modelerFace)
    {
      // The face is only queued here; its map entries stay until Stop.
      deletedFaces.AddAssertUnique(modelerFace);
    }

    public bool TrackSplitFace { get { return true; } }

    /// <summary>
    /// Each fragment inherits the original's nominal face and, if the original was a blend face,
    /// its source edge; the original's own entry is kept unless it is later reported deleted.
    /// </summary>
    public void OnSplitFace(IFace original, ICollection<IFace> fragments)
    {
      INominalFace nomFace;
      if (modelerFaceToNominalFace.TryGetValue(original, out nomFace))
      {
        foreach (IFace fragment in fragments)
          modelerFaceToNominalFace.Add(fragment, nomFace);
      }
      INominalEdge nomEdge;
      if (modelerFaceToNominalEdge.TryGetValue(original, out nomEdge))
      {
        foreach (IFace fragment in fragments)
          modelerFaceToNominalEdge.Add(fragment, nomEdge);
      }
    }

    public bool TrackDeleteEdge { get { return true; } }

    public void OnDeleteEdge(IEdge modelerEdge)
    {
      deletedEdges.AddAssertUnique(modelerEdge);
    }

    public bool TrackSplitEdge { get { return true; } }

    /// <summary>
    /// Edges carry only the nominal-edge mapping, so a split edge passes just that to its
    /// fragments.
    /// </summary>
    public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
    {
      INominalEdge nomEdge;
      if (modelerEdgeToNominalEdge.TryGetValue(original, out nomEdge))
      {
        foreach (IEdge fragment in fragments)
          modelerEdgeToNominalEdge.Add(fragment, nomEdge);
      }
    }

    public bool WantRawEvents { get { return false; } }

    public void Start(IModeler modeler)
    {
    }

    /// <summary>
    /// Queued deletions are applied only here, after the operation ends, so lookups on deleted
    /// faces and edges still succeed while events are arriving.
    /// </summary>
    public void Stop(IModeler modeler)
    {
      foreach (IFace fragment in deletedFaces)
      {
        modelerFaceToNominalFace.RemoveKey(fragment);
        modelerFaceToNominalEdge.RemoveKey(fragment);
      }
      foreach (IEdge fragment in deletedEdges)
        modelerEdgeToNominalEdge.RemoveKey(fragment);
    }

    public void Cancel()
    {
    }

    /// <summary>
    /// After ConvertToGeneratedForm body is null, so only a form that was never converted disposes
    /// its copied body.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          if (body != null)
          {
            body.Dispose();
            body = null;
          }
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }
  }
}
