using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedPartOcc : IGeneratedPart, IOccurrence<IGeneratedPart>, IEvaluationOcc
  {
    /// <summary>
    /// For a master generated part, this is the 'original' and returns itself; for an
    /// adopted generated part, this is the original generated part from which it was adopted.
    /// </summary>
    IGeneratedPart Original { get; }

    /// <summary>
    /// For a master generated part, this may return itself or the master part's Master;
    /// for an adopted generated part, this returns the master part's copy of the original generated part.
    /// </summary>
    IGeneratedPart Master { get; }
  }
}
