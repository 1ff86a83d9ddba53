using System;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// Note that LoopCurve will not release the curve it contains.
  /// </summary>
  class LoopCurve
  {
    /// <summary>
    /// The ownership of the curve is managed by the caller, not this class
    /// </summary>
    public ITrimmedCurve curve;

    public Int32 hole_vertex_index_1;
    public Int32 hole_vertex_index_2;

    public Int32 m_steps;
    /// <summary>
    /// These native arrays are held by pointer only. Like curve, they are not released by this
    /// class.
    /// </summary>
    public unsafe double* @params;
    public unsafe global::MeshPosition* points;
    public unsafe global::MeshVector* corner_normals;
  }
}
