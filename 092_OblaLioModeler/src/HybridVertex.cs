/*
 * Wraps an underlying geometric vertex so it can be used as a hybrid vertex, and forwards
 * position, precision, geometry and query calls to it. Two static dictionaries form a registry.
 * One maps a 64-bit key, built from an underlying vertex's modeler and value, to a hybrid key. The
 * other maps that hybrid key to the wrapper. Resolve finds a wrapper or creates one, and the
 * constructor and the TopoVertex setter add entries, all under the same lock.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public class HybridVertex : IHybridVertex
  {
    /// <summary>
    /// Keys are the combined modeler and value of an underlying vertex; once TopoVertex is set, two
    /// underlying vertices can map to the same hybrid key.
    /// </summary>
    static Dictionary<long, int> geomKeyDictionary = new Dictionary<long, int>();
    static Dictionary<int, HybridVertex> hybridKeyDictionary = new Dictionary<int, HybridVertex>();
    public static HybridVertex Resolve(HybridBody parent, IVertex geomVertex)
    {
      // Modeler fills the upper 32 bits and Value the lower 32, so modeler 1 with value 7 gives
      // 4294967303.
      long geomKey = ((long)geomVertex.Key.Modeler << 32) | geomVertex.Key.Value;
      int key;
      HybridVertex hybridVertex;
      lock (geomKeyDictionary)
      {
        // Both lookups must succeed for an existing wrapper to be returned; otherwise a new
        // wrapper is created and registered.
        if (geomKeyDictionary.TryGetValue(geomKey, out key) &&
          hybridKeyDictionary.TryGetValue(key, out hybridVertex))
          return hybridVertex;
        // The constructor takes this lock again on the same thread, which C# allows, so there is
        // no deadlock and no other thread can register the same vertex in between.
        return new HybridVertex(parent, geomVertex);
      }
    }
    /// <summary>
    /// Returns null when no wrapper is registered under the given hybrid key.
    /// </summary>
    public static HybridVertex Resolve(int key)
    {
      HybridVertex value;
      lock (geomKeyDictionary)
      {
        if (hybridKeyDictionary.TryGetValue(key, out value))
          return value;
      }
      return null;
    }

    HybridBody parent;
    internal IVertex geomVertex;
    internal IVertex topoVertex;
    int key;

    private HybridVertex(HybridBody parent, IVertex geomVertex)
    {
      this.parent = parent;
      this.geomVertex = geomVertex;
      // The key from the hybrid modeler serves both as this vertex's Key value and as the registry
      // key.
      key = HybridModeler.Instance.AddTopology(this);

      long geomKey = ((long)geomVertex.Key.Modeler << 32) | geomVertex.Key.Value;
      // Writes and the lookups in Resolve all take this lock.
      lock (geomKeyDictionary)
      {
        geomKeyDictionary[geomKey] = key;
        hybridKeyDictionary[key] = this;
      }
    }

    public Key<IVertex> Key
    {
      // Pairs the hybrid key with the Hybrid modeler tag, not with the underlying vertex's own
      // key.
      get { return new Key<IVertex>(key, ModelerImplementation.Hybrid); }
    }
    public IBodyWithVertices Body
    {
      get { return parent; }
    }
    public Point3D Position
    {
      get { return geomVertex.Position; }
    }
    public double Precision
    {
      get { return geomVertex.Precision; }
      set { geomVertex.Precision = value; }
    }
    public IVertexGeometry Geometry
    {
      get { return geomVertex.Geometry; }
    }
    public ICollection<IEdge> Edges
    {
      get
      {
        // A new list is built on every read, with each underlying edge passed through
        // HybridEdge.Resolve under the same parent body.
        List<IEdge> edges = new List<IEdge>();
        foreach (IEdge edge in geomVertex.Edges)
          edges.Add(HybridEdge.Resolve(parent, edge));
        return edges;
      }
    }
    public ICollection<IFace> Faces
    {
      get
      {
        List<IFace> faces = new List<IFace>();
        foreach (IFace face in geomVertex.Faces)
          faces.Add(HybridFace.Resolve(parent, face));
        return faces;
      }
    }
    /// <summary>
    /// The explicit interface version exposes precision as read-only.
    /// </summary>
    double ITopologyWithPrecision.Precision
    {
      get { return geomVertex.Precision; }
    }
    IBody ITopology.Body
    {
      get { return parent; }
    }
    public bool HasPrecision
    {
      get { return geomVertex.HasPrecision; }
    }
    public bool IsDeleted
    {
      get { return geomVertex.IsDeleted; }
    }
    [System.Obsolete]
    public IModel Model
    {
      get { return geomVertex.Model; }
    }
    Key<ITopology> ITopology.Key
    {
      get { return new Key<ITopology>(key, ModelerImplementation.Hybrid); }
    }

    public double ComputePrecision()
    {
      return geomVertex.ComputePrecision();
    }

    public bool ContainsPoint(Point3D point)
    {
      return geomVertex.ContainsPoint(point);
    }

    public string DebugToString()
    {
      return "HybridVertex: " + geomVertex.DebugToString();
    }

    public void DebugWrite()
    {
    }

    public Vector GetAverageNormal()
    {
      return geomVertex.GetAverageNormal();
    }

    public Box GetBoundingBox(Matrix transf)
    {
      return geomVertex.GetBoundingBox(transf);
    }

    public ITopologyExtreme GetExtreme(IFrame frame)
    {
      return geomVertex.GetExtreme(frame);
    }

    public Point3D ProjectPoint(Point3D point)
    {
      return geomVertex.ProjectPoint(point);
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, 
      Direction dir3, out Point3D extremePoint)
    {
      return geomVertex.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2,
      Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      return geomVertex.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }

    public IVertex GeomVertex
    {
      get { return geomVertex; }
    }

    public IVertex TopoVertex
    {
      get { return topoVertex; }
      set
      {
        // The value must not be null, because its Key is read first. Its key is mapped to this
        // wrapper's hybrid key, so Resolve given that vertex returns this wrapper instead of
        // creating a new one.
        long geomKey = ((long)value.Key.Modeler << 32) | value.Key.Value;
        lock (geomKeyDictionary)
        {
          geomKeyDictionary[geomKey] = key;
          hybridKeyDictionary[key] = this;
        }
        topoVertex = value;
      }
    }
  }
}
