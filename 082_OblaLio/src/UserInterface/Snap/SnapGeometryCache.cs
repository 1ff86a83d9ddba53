/*
 * Maps nominal faces and edges to the modeler faces and edges they resolve to, so snapping can
 * reuse a lookup instead of reading the modeler property each time. GetFace and GetEdge return the
 * cached entry unless replace is set, in which case they drop it and read a fresh value. GetFaces
 * always refreshes every face it is given, and Clear empties the whole map.
 */
using System.Collections.Generic;

using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface.Snap
{
  public class SnapGeometryCache
  {
    private Association<IEvaluation, IBounded> nominalToModeler;
    public SnapGeometryCache()
    {
      nominalToModeler = new Association<IEvaluation, IBounded>();
    }

    public void Clear()
    {
      this.nominalToModeler.Clear();
    }

    /// <summary>
    /// Returns true only when a non-null entry was stored for the face and has now been removed; a
    /// missing key leaves bounded null, so the method returns false.
    /// </summary>
    internal bool RemoveFace(INominalFace nomFace)
    {
      IBounded bounded = null;
      this.nominalToModeler.TryGetValue(nomFace, out bounded);
      if (bounded != null)
      {
        this.nominalToModeler.RemoveKey(nomFace);
        return true;
      }
      return false;
    }

    internal bool RemoveEdge(INominalEdge nomEdge)
    {
      IBounded bounded = null;
      this.nominalToModeler.TryGetValue(nomEdge, out bounded);
      if (bounded != null)
      {
        this.nominalToModeler.RemoveKey(nomEdge);
        return true;
      }
      return false;
    }

    public IFace GetFace(INominalFace nomFace, bool replace)
    {
      if (nomFace == null)
        return null;
      IBounded bounded = null;
      // On a cache hit the stored object is cast to IFace, so an entry that is not a face yields
      // null rather than a fresh lookup.
      if (!replace && this.nominalToModeler.TryGetValue(nomFace, out bounded))
        return bounded as IFace;
      RemoveFace(nomFace);
      IFace modelerFace = nomFace.ModelerFace; // Self refreshing property
      // A null modeler face is not cached, so the next call looks it up again.
      if (modelerFace != null)
        this.nominalToModeler.Add(nomFace, modelerFace);
      return modelerFace;
    }

    public IEdge GetEdge(INominalEdge nomEdge, bool replace)
    {
      if (nomEdge == null)
        return null;
      IBounded bounded = null;
      if (!replace && this.nominalToModeler.TryGetValue(nomEdge, out bounded))
        return bounded as IEdge;
      RemoveEdge(nomEdge);
      IEdge modelerEdge = nomEdge.ModelerEdge; // Self refreshing property
      if (modelerEdge != null)
        this.nominalToModeler.Add(nomEdge, modelerEdge);
      return modelerEdge;
    }

    public IDictionary<INominalFace, IFace> GetFaces(ICollection<INominalFace> connectedNomFaces)
    {
      IDictionary<INominalFace, IFace> results = new Dictionary<INominalFace, IFace>();
      foreach (INominalFace nomFace in connectedNomFaces)
      {
        if (nomFace != null)
        {
          // Each listed face is evicted first, so a deleted or unresolvable face ends up absent
          // from both the cache and the result. results.Add throws on a duplicate key, so each
          // face must appear only once in the collection.
          RemoveFace(nomFace);
          if (!nomFace.IsDeleted)
          {
            IFace modelerFace = nomFace.ModelerFace; // Self refreshing property
            if (modelerFace != null)
            {
              this.nominalToModeler.Add(nomFace, modelerFace);
              results.Add(nomFace, modelerFace);
            }
          }
        }
      }

      return results;
    }
  }
}
