using OblaLio.Geometry;

namespace OblaLio
{
  public interface ISimpleEdgeOcc : ISimpleEdge, IOccurrence<ISimpleEdge>, IGeneratedEdgeOcc
  {
    /// <summary>
    /// For a master simple edge, this is the 'original' and returns itself; for an
    /// adopted simple edge, this is the original simple edge from which it was adopted.
    /// </summary>
    ISimpleEdge Original { get; }

    /// <summary>
    /// For a master simple edge, this may return itself or the master part's Master;
    /// for an adopted simple edge, this returns the master part's copy of the original edge.
    /// </summary>
    ISimpleEdge Master { get; }
  }
}
