/*
 * An extension method that gathers the faces touched by a modeler status: its own faces plus every
 * face of each of its edges, skipping null or deleted items and collecting them in a Set. A null
 * status returns the empty default collection.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
  public static class ModelerStatusHelper
  {
    public static ICollection<IFace> FacesAndEdgeFaces(this IModelerStatus status)
    {
      if (status == null)
      {
        return EmptyCollection<IFace>.Default;
      }
      var coll = new Set<IFace>();
      foreach (var face in status.Faces)
      {
        if (face != null && !face.IsDeleted)
        {
          coll.Add(face);
        }
      }

      foreach (var edge in status.Edges)
      {
        if (edge != null && !edge.IsDeleted)
        {
          foreach (var face in edge.Faces)
          {
            if (face != null && !face.IsDeleted)
            {
              coll.Add(face);
            }
          }
        }
      }
      return coll;
    }
  }
}
