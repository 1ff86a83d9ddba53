using OblaLio.Geometry;

namespace OblaLio
{
  public interface IGeneratedFaceOcc : IGeneratedFace, IOccurrence<IGeneratedFace>, IDesignFaceOcc
  {
    /// <summary>
    /// For a master generated face, this is the 'original' and returns itself; for an
    /// adopted generated face, this is the original generated face from which it was adopted.
    /// </summary>
    IGeneratedFace Original { get; }

    /// <summary>
    /// For a master generated face, this may return itself or the master part's Master;
    /// for an adopted generated face, this returns the master part's copy of the original face.
    /// </summary>
    IGeneratedFace Master { get; }
  }
}
