using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using static global::Module1;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The wrapper of a kernel LOOP, one per entity key, as Face and Edge wrap theirs.
/// </summary>
internal partial class Loop : ILoop
{
    private static WeakDictionary<int, Loop> m_loopTable = new WeakDictionary<int, Loop>(CompactionPolicy.All, 100);

    private unsafe LOOP* m_acisLoop;
    private int m_key;

    private unsafe Loop(LOOP* acisLoop, int key)
    {
        m_acisLoop = acisLoop;
        m_key = key;
    }

    public unsafe LOOP* GetAcisLoop()
    {
        if (m_acisLoop == null)
            m_acisLoop = (LOOP*)GetAcisPtrFromKey(m_key);
        return m_acisLoop;
    }

    public static unsafe Loop GetLoop(LOOP* acisLoop, int key)
    {
        lock (m_loopTable)
        {
            Loop loop;
            if (!m_loopTable.TryGetValue(key, out loop))
            {
                loop = new Loop(acisLoop, key);
                m_loopTable[key] = loop;
            }
            return loop;
        }
    }

    public static unsafe Loop GetLoop(LOOP* acisLoop)
    {
        if (acisLoop == null)
            return null;
        return GetLoop(acisLoop, GetKeyFromEntity((ENTITY*)acisLoop));
    }

    /// <summary>
    /// The loops of the given ones that are outer loops of their faces, in the given order.
    /// </summary>
    public static ICollection<ILoop> GetOuterLoops(IEnumerable<ILoop> loops)
    {
        var outer = new List<ILoop>();
        foreach (ILoop loop in loops)
            if (loop.IsOuter)
                outer.Add(loop);
        return outer;
    }

    public virtual Key<ILoop> Key
    {
        get { return new Key<ILoop>(m_key, ModelerImplementation.Acis); }
    }

    public virtual unsafe IFace Face
    {
        get { return global::Face.GetFace(loop_face(GetAcisLoop())); }
    }

    /// <summary>
    /// The fins of the loop in order, from its start coedge round to it again.
    /// </summary>
    public virtual unsafe ICollection<IFin> Fins
    {
        get
        {
            var fins = new List<IFin>();
            COEDGE* start = loop_start(GetAcisLoop());
            for (COEDGE* coedge = start; coedge != null; )
            {
                fins.Add(Fin.GetFin(coedge));
                coedge = coedge_next_of_loop(coedge);
                if (coedge == start)
                    break;
            }
            return fins;
        }
    }

    public virtual ICollection<IEdge> Edges
    {
        get
        {
            var edges = new List<IEdge>();
            foreach (IFin fin in Fins)
                if (!edges.Contains(fin.Edge))
                    edges.Add(fin.Edge);
            return edges;
        }
    }

    public virtual ICollection<IVertex> Vertices
    {
        get
        {
            var vertices = new List<IVertex>();
            foreach (IFin fin in Fins)
                if (fin.Start != null && !vertices.Contains(fin.Start))
                    vertices.Add(fin.Start);
            return vertices;
        }
    }

    public virtual IFin GetNextFin(IFin fin)
    {
        return fin == null ? null : fin.Next;
    }

    /// <summary>
    /// The edge of the fin after the one of the given edge; null when the edge is not in the loop.
    /// </summary>
    public virtual IEdge GetNextEdge(IEdge edge)
    {
        foreach (IFin fin in Fins)
            if (fin.Edge == edge)
                return fin.Next == null ? null : fin.Next.Edge;
        return null;
    }

    public virtual bool EdgeIsReversed(IEdge edge)
    {
        foreach (IFin fin in Fins)
            if (fin.Edge == edge)
                return fin.IsReversed;
        return false;
    }

    /// <summary>
    /// The first loop of a face is its outer loop.
    /// </summary>
    public virtual unsafe bool IsOuter
    {
        get
        {
            LOOP* loop = GetAcisLoop();
            return loop != null && face_loops(loop_face(loop)) == loop;
        }
    }

    public virtual unsafe bool IsDeleted
    {
        get { return GetAcisPtrFromKey(m_key) == null; }
    }

    public virtual string DebugToString()
    {
        return AcisModeler.PrintEntity(this);
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    IBody ITopology.Body
    {
        get { return Face == null ? null : Face.Body; }
    }

    Key<ITopology> ITopology.Key
    {
        get { return new Key<ITopology>(m_key, ModelerImplementation.Acis); }
    }

    IModel ITopology.Model
    {
        get { return default; }
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        return default;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        extremePoint = default;
        return false;
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        extremePoint = default;
        return false;
    }

    Box IBounded.GetBoundingBox(Matrix trans)
    {
        return default;
    }

    void IDebugToString.DebugWrite()
    {
        Debug.WriteLine(DebugToString());
    }
    #endregion
}
}
