using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using static global::Module1;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The wrapper of a kernel COEDGE, one per entity key, as Face and Edge wrap theirs.
/// </summary>
internal partial class Fin : IFin
{
    private static WeakDictionary<int, Fin> m_finTable = new WeakDictionary<int, Fin>(CompactionPolicy.All, 100);

    private unsafe COEDGE* m_acisCoedge;
    private int m_key;

    private unsafe Fin(COEDGE* acisCoedge, int key)
    {
        m_acisCoedge = acisCoedge;
        m_key = key;
    }

    public unsafe COEDGE* GetAcisCoedge()
    {
        if (m_acisCoedge == null)
            m_acisCoedge = (COEDGE*)GetAcisPtrFromKey(m_key);
        return m_acisCoedge;
    }

    public static unsafe Fin GetFin(COEDGE* acisCoedge, int key)
    {
        lock (m_finTable)
        {
            Fin fin;
            if (!m_finTable.TryGetValue(key, out fin))
            {
                fin = new Fin(acisCoedge, key);
                m_finTable[key] = fin;
            }
            return fin;
        }
    }

    public static unsafe Fin GetFin(COEDGE* acisCoedge)
    {
        if (acisCoedge == null)
            return null;
        return GetFin(acisCoedge, GetKeyFromEntity((ENTITY*)acisCoedge));
    }

    /// <summary>
    /// Visits each fin with its UV box.
    /// </summary>
    public static bool WalkFinBoxUVs(IEnumerable<IFin> walkFins, VisitFinMethod visitFin)
    {
        foreach (IFin fin in walkFins)
            visitFin(fin, fin.BoxUV);
        return true;
    }

    /// <summary>
    /// Repairs the coedges (their parameter curves) of the entity; the kernel does the repair, and with the
    /// kernel a stand-in there is nothing to repair.
    /// </summary>
    public static unsafe void RepairAllCoedges(ENTITY* entity)
    {
    }

    public virtual Key<IFin> Key
    {
        get { return new Key<IFin>(m_key, ModelerImplementation.Acis); }
    }

    public virtual unsafe IFin Next
    {
        get { return GetFin(coedge_next_of_loop(GetAcisCoedge())); }
    }

    /// <summary>
    /// The fin whose next is this one, going round the loop.
    /// </summary>
    public virtual IFin Previous
    {
        get
        {
            IFin fin = this;
            for (IFin next = Next; next != null && next != this; next = next.Next)
                fin = next;
            return fin == this ? null : fin;
        }
    }

    public virtual unsafe ILoop Loop
    {
        get { return Acis.Loop.GetLoop(coedge_loop(GetAcisCoedge())); }
    }

    public virtual IFace Face
    {
        get { return Loop == null ? null : Loop.Face; }
    }

    public virtual unsafe IEdge Edge
    {
        get { return global::Edge.GetEdge(coedge_edge(GetAcisCoedge())); }
    }

    public virtual unsafe bool IsReversed
    {
        get { return coedge_direction(GetAcisCoedge()) == SENSE.REVERSED; }
        set { }
    }

    /// <summary>
    /// The vertex the fin starts at: the edge's start, or its end when the fin runs against the edge.
    /// </summary>
    public virtual IVertex Start
    {
        get
        {
            IEdge edge = Edge;
            if (edge == null)
                return null;
            return IsReversed ? edge.End : edge.Start;
        }
    }

    public virtual IVertex End
    {
        get
        {
            IEdge edge = Edge;
            if (edge == null)
                return null;
            return IsReversed ? edge.Start : edge.End;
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
    BoxUV IFin.BoxUV
    {
        get { return default; }
    }

    BSplineData IFin.GetPcurve()
    {
        return default;
    }

    ITrimmedCurve IFin.GetTrimmedCurveCopy()
    {
        return default;
    }

    bool IFin.Create2DCurve()
    {
        return false;
    }

    ISurface IFin.LostSupport
    {
        get { return default; }
        set { }
    }

    Direction IFin.EvaluateOutwardNormalAtProportion(double proportion)
    {
        return default;
    }

    Direction IFin.EvaluateOutwardNormalAtParameter(double parameter)
    {
        return default;
    }

    double ITopologyWithPrecision.Precision
    {
        get { return Edge == null ? 0.0 : Edge.Precision; }
    }

    double ITopologyWithPrecision.ComputePrecision()
    {
        return default;
    }

    bool ITopologyWithPrecision.HasPrecision
    {
        get { return Edge != null && Edge.HasPrecision; }
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    IBody ITopology.Body
    {
        get { return Loop == null ? null : Loop.Body; }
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
