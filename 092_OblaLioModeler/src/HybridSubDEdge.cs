/*
 * Exposes a subdivision edge of a hybrid body, answering control-cage endpoint and in-face
 * reversal queries by casting the base geomEdge to ISubDivEdge and delegating to it.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class HybridSubDEdge : HybridEdge, ISubDivEdge
  {
    internal HybridSubDEdge(HybridBody body, ISubDivEdge innerEdge)
      : base(body, innerEdge)
    {
    }

    public Point3D EndPtControlCage()
    {
      return ((ISubDivEdge)geomEdge).EndPtControlCage();
    }

    public Point3D StartPtControlCage()
    {
      return ((ISubDivEdge)geomEdge).StartPtControlCage();
    }

    /// <summary>
    /// The answer is relative to the given face, so the same edge may report different orientations
    /// for different faces.
    /// </summary>
    public bool IsReversedWithinFace(IFace face)
    {
      return ((ISubDivEdge)geomEdge).IsReversedWithinFace(face);
    }
  }
}
