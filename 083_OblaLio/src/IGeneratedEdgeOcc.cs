using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedEdgeOcc : IGeneratedEdge, IOccurrence<IGeneratedEdge>, IDesignEdgeOcc
  {
    /// <summary>
    /// For a master generated edge, this is the 'original' and returns itself; for an
    /// adopted generated edge, this is the original generated edge from which it was adopted.
    /// </summary>
    IGeneratedEdge Original { get; }

    /// <summary>
    /// For a master generated edge, this may return itself or the master part's Master;
    /// for an adopted generated edge, this returns the master part's copy of the original edge.
    /// </summary>
    IGeneratedEdge Master { get; }
  }
}
