/*
 * Wraps one body intersection graph, together with its lazily built display data and ray-picking
 * helpers, and shares it between previews through a manual reference count. A section with faces
 * is drawn through a BodyDisplayTmp that is created once. A wire section instead caches one
 * interactive-accuracy polyline per edge. SelectFace returns a result only for face sections and
 * SelectEdge only for wire sections. TryDispose releases the graph and the display when the last
 * reference is dropped.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  // Encapsulate intersection results from multi body intersection
  // Provides accessibility to the underlying graph and provides rendering capability
  public class IntersectionGraphWrapper
  {
    public IBodyIntersectionGraph Graph;
    public BodyDisplayTmp SliceDisplay; // Possible body display for rendering the section
    public int RefCount;
    public Matrix Transform;

    // Reference member for performance improvement
    private readonly bool bWireSection;

    // polyline representation for performance improvement
    private readonly Dictionary<IEdge, Point3D[]> edgesPolylines;

    /// <summary>
    /// A section with no faces (the cut of open sheet bodies) is a wire section. RefCount starts
    /// at zero; each preview that shares the wrapper counts itself in.
    /// </summary>
    public IntersectionGraphWrapper(IBodyIntersectionGraph graph, Matrix transform)
    {
      Graph = graph;
      Transform = transform;
      bWireSection = graph.Section.Faces.IsEmpty();
      edgesPolylines = new Dictionary<IEdge, Point3D[]>();
    }

    /// <summary>
    /// The call is idempotent: the display is built only once, and the polyline cache is filled
    /// only while it is empty. A wire section with no edges simply loops over nothing on each call.
    /// </summary>
    public void EnsureRendering()
    {
      if (!bWireSection)
      {
        if (SliceDisplay == null)
        {
          SliceDisplay = new BodyDisplayTmp(Graph.Section, true);
          SliceDisplay.EnsureGraphics();
        }
      }
      else if (edgesPolylines.IsEmpty())
      {
        foreach (var edge in Graph.Section.Edges)
        {
          Point3D[] polyline = edge.GetPolyline(PolylineAccuracy.InteractiveDisplay);
          edgesPolylines.Add(edge, polyline);
        }
      }
    }

    public bool TryGetEdgePolyline(IEdge edge, out Point3D[] rendering)
    {
      rendering = null;
      // A null edge returns false before the lookup, since Dictionary throws on a null key.
      return edge != null && edgesPolylines.TryGetValue(edge, out rendering);
    }

    public IFace SelectFace(IFace sliceFace, ICursorRay cursorRay, out Point3D point)
    {
      // The point is the origin whenever no matching face is found, including for wire sections.
      point = Point3D.Origin;
      if (bWireSection)
        return null;
      IFace found = SelectFaceInternal(out Point3D facePoint);
      point = facePoint;
      return found;

      IFace SelectFaceInternal(out Point3D hitPoint)
      {
        hitPoint = Point3D.Origin;
        IFace selectedFace = null;
        double closestDistSq = double.MaxValue;
        foreach (ISelectedGeometry selectedGeom in Graph.Section.SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius, false))
        {
          // The nearest hit along the ray wins. For example, hits at distances 3 and 5 give
          // squared values 9 and 25, so the hit at distance 3 is kept in either order.
          double distSq = new Vector(cursorRay.Ray.Origin, selectedGeom.Point).MagnitudeSquared;
          if (closestDistSq > distSq)
          {
            closestDistSq = distSq;
            // The result is reset on every closer hit. If the nearest hit is not on sliceFace, the
            // method returns null even when a farther hit was on it.
            hitPoint = Point3D.Origin;
            selectedFace = null;
            IEdge selectedEdge = selectedGeom.Target as IEdge;
            if (selectedEdge != null)
            {
              // An edge hit counts only if that edge bounds the requested slice face.
              foreach (IFace face in selectedEdge.Faces)
              {
                if (face == sliceFace)
                {
                  hitPoint = selectedGeom.Point;
                  selectedFace = face;
                  break;
                }
              }
            }
            else
            {
              IFace face = selectedGeom.Target as IFace;
              if (face == sliceFace)
              {
                hitPoint = selectedGeom.Point;
                selectedFace = face;
              }
            }
          }
        }
        return selectedFace;
      }
    }

    public IEdge SelectEdge(ICollection<IEdge> sliceEdges, ICursorRay cursorRay, out Point3D point)
    {
      point = Point3D.Origin;
      if (!bWireSection)
        return null;
      IEdge found = SelectHelper(out Point3D edgePoint);
      point = edgePoint;
      return found;

      IEdge SelectHelper(out Point3D hitPoint)
      {
        hitPoint = Point3D.Origin;
        IEdge selectedEdge = null;
        double closestDistSq = double.MaxValue;
        foreach (ISelectedGeometry selectedGeom in Graph.Section.SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius, false))
        {
          double distSq = new Vector(cursorRay.Ray.Origin, selectedGeom.Point).MagnitudeSquared;
          if (closestDistSq > distSq)
          {
            closestDistSq = distSq;
            hitPoint = Point3D.Origin;
            selectedEdge = null;
            IEdge currentEdge = selectedGeom.Target as IEdge;
            // A hit whose target is not an edge casts to null and is tested against the collection
            // as null.
            if (sliceEdges.Contains(currentEdge))
            {
              hitPoint = selectedGeom.Point;
              selectedEdge = currentEdge;
            }
          }
        }
        return selectedEdge;
      }
    }

    public bool TryDispose()
    {
      // The decrement is a prefix decrement. RefCount starts at zero, so each call must match an
      // earlier increment for the count to reach zero exactly once.
      bool result = --RefCount == 0;
      if (result)
      {
        Graph.Dispose();
        if (SliceDisplay != null)
          SliceDisplay.Dispose();
      }
      return result;
    }
  }
}
