using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedBodyOcc : IGeneratedBody, IOccurrence<IGeneratedBody>, IDesignBodyOcc
  {
    /// <summary>
    /// For a master generated body, this is the 'original' and returns itself; for an
    /// adopted generated body, this is the original generated body from which it was adopted.
    /// </summary>
    IGeneratedBody Original { get; }

    /// <summary>
    /// For a master generated body, this may return itself or the master part's Master;
    /// for an adopted generated body, this returns the master part's copy of the original body.
    /// </summary>
    IGeneratedBody Master { get; }
  }
}
