/*
 * Works on a face's or body's laminar edges. GetLaminarFinChains splits each loop of a face into
 * runs of consecutive laminar fins whose edges are in the given set, then joins runs whose ends
 * share a vertex. SimplifyEdges turns those chains, together with the face's own geometry, into
 * edge and vertex geometry for ReplaceFaceGeometry. ExtendLaminarBody extends the body's laminar
 * edge chains inside a transaction. SimplifyEdges reports failure if the face count changes, and
 * ExtendLaminarBody reports failure if it drops.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
  public sealed class LaminarHelper
  {
    public static IList<IList<IFin>> GetLaminarFinChains(IFace face, ICollection<IEdge> edges)
    {
      var fins = new List<IList<IFin>>();
      foreach (var loop in face.Loops)
      {
        // A null current run means the previous fin broke the chain, so the next qualifying fin
        // starts a new run.
        IList<IFin> currentFins = null;
        var chains = new List<IList<IFin>>();
        foreach (var fin in loop.Fins)
        {
          var edge = fin.Edge;
          if (edge.Type != EdgeType.Laminar || !edges.Contains(edge))
          {
            currentFins = null;
          }
          else
          {
            if (currentFins == null)
            {
              currentFins = new List<IFin>();
              chains.Add(currentFins);
            }
            currentFins.Add(fin);
          }
        }

        // Runs are cut at the loop's first fin even when the loop wraps around, so this pass
        // rejoins runs end to end. For example, fins L1 L2 N L3 give runs [L1,L2] and [L3]; if L3
        // ends where L1 starts, [L1,L2] is appended to [L3] to give [L3,L1,L2], which is output on
        // the next pass when nothing is left to join.
        var chainCount = chains.Count;
        if (chainCount > 0)
        {
          for (var i = 0; i < chainCount; i++)
          {
            // Each pass removes the front run. A run that joins another is carried inside that
            // run, and a run that joins nothing goes to the result.
            var fromList = chains[0];
            chains.RemoveAt(0);

            var didAdd = false;
            var fromHead = fromList.GetHead();
            var fromTail = fromList.GetTail();
            for (var j = 0; j < chains.Count; j++)
            {
              var toList = chains[j];
              var toHead = toList.GetHead();
              var toTail = toList.GetTail();
              // fromList is appended after toList's tail when its head starts where toList ends;
              // the second test inserts fromList, in order, before toList's head.
              if (fromHead.StartVertex() == toTail.EndVertex())
              {
                foreach (var fin in fromList)
                {
                  toList.Add(fin);
                }
                didAdd = true;
                break;
              }

              if (fromTail.EndVertex() == toHead.StartVertex())
              {
                var insertAt = 0;
                foreach (var fin in fromList)
                {
                  toList.Insert(insertAt++, fin);
                }
                didAdd = true;
                break;
              }
            }

            if (!didAdd)
            {
              fins.Add(fromList);
            }

            // All runs have been consumed; chainCount also limits the passes to the original
            // number of runs.
            if (chains.Count == 0)
            {
              break;
            }
          }
        }
      }

      return fins;
    }

    public static bool SimplifyEdges(ISolidBody body, IFace face, ICollection<IEdge> edges, ITracker tracker)
    {
      while (true)
      {
        var surface = face.Surface;
        var faceGeom = face.Geometry;

        var faceGeometry = new List<IFaceGeometry>();
        var edgeGeometry = new List<IEdgeGeometry>();
        var vertexGeometry = new List<IVertexGeometry>();

        // The face's present geometry is passed back unchanged alongside the geometry of its
        // chained edges.
        faceGeometry.Add(faceGeom);

        // We are going to calculate the new surface geometry by stepping through each chain of edges.
        var chains = GetLaminarFinChains(face, edges);
        foreach (var chain in chains)
        {
          foreach (var fin in chain)
          {
            var edge = fin.Edge;
            var sense = false;
            var curve = fin.GetFinCurve(edge, out sense);
            edgeGeometry.Add(new EdgeGeometry(edge, curve, sense));

            var startVx = fin.StartVertex();
            var endVx = fin.EndVertex();

            var startPosition = startVx.Position;
            var endPosition = endVx.Position;

            // Vertices are deduplicated by Key with a linear scan, because neighbouring fins in a
            // chain share an end and start vertex.
            var found = false;
            foreach (var vxGeom in vertexGeometry)
            {
              if (vxGeom.Vertex.Key == startVx.Key)
              {
                found = true;
                break;
              }
            }
            if (!found)
            {
              vertexGeometry.Add(new VertexGeometry(startVx, startPosition));
            }

            found = false;
            foreach (var vxGeom in vertexGeometry)
            {
              if (vxGeom.Vertex.Key == endVx.Key)
              {
                found = true;
                break;
              }
            }
            if (!found)
            {
              vertexGeometry.Add(new VertexGeometry(endVx, endPosition));
            }
          }
        }

        // We will keep our fingers crossed and expect that marking up the geometry as such will allow the kernel to succeed.
        var currentFaceCount = body.Faces.Count;
        // Success also requires an unchanged face count, so a replacement that adds or removes
        // faces is reported as failure even if the call itself succeeded.
        var success = body.ReplaceFaceGeometry(faceGeometry, edgeGeometry, vertexGeometry, null, null, tracker, null);
        if (success && body.Faces.Count == currentFaceCount)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public static bool ExtendLaminarBody(ISolidBody extendBody, double extendDistance, SheetExtendOptions extndOptions, ITracker tracker)
    {
      while (true)
      {
        var success = true;
        //Extend Laminar Sheets -Block begin
        var chains = extendBody.GetLaminarEdgeChains();
        var oldFaceCount = extendBody.Faces.Count;
        // Events go to a buffered block around the caller's tracker, which is committed only on
        // success and only after the transaction has been committed.
        using (var extendTracker = new BufferedTrackerBlock(tracker))
        {
          using (var trans = new ModelerTransaction())
          {
            success = extendBody.ExtendLaminarLoops(chains, extendDistance, extndOptions, extendTracker.Tracker);

            // Ensure no faces were lost.
            if (success && extendBody.Faces.Count < oldFaceCount)
            {
              success = false;
            }

            if (success)
            {
              trans.Commit();
            }
          }

          if (success)
          {
            extendTracker.Commit();
          }
        }
        //Extend Laminar Sheets -Block end
        return success;
      }
    }
  }
}
