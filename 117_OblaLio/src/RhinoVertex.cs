using System;
using OblaLio.Geometry;

/// <summary>
/// The native side of a Rhino vertex: made only by GetVertex, one per native vertex; its position
/// and tolerance are the native vertex's. As the other adapters' setters, Position cannot be set.
/// </summary>
internal partial class RhinoVertex
{
    private unsafe RhinoVertex(ON_Brep* brep, ON_BrepVertex* vtx)
    {
        m_brep = brep;
        m_vtx = vtx;
    }

    public virtual unsafe Point3D Position
    {
        get => new Point3D(m_vtx->point.x, m_vtx->point.y, m_vtx->point.z);
        set => throw new NotImplementedException("Not implemented");
    }

    public virtual unsafe double Tolerance => m_vtx->m_tolerance;
}
