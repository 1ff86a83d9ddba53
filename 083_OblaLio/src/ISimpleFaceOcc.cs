using OblaLio.Geometry;

namespace OblaLio
{
  public interface ISimpleFaceOcc : ISimpleFace, IOccurrence<ISimpleFace>, IGeneratedFaceOcc
  {
    /// <summary>
    /// For a master simple face, this is the 'original' and returns itself; for an
    /// adopted simple face, this is the original simple face from which it was adopted.
    /// </summary>
    ISimpleFace Original { get; }

    /// <summary>
    /// For a master simple face, this may return itself or the master part's Master;
    /// for an adopted simple face, this returns the master part's copy of the original face.
    /// </summary>
    ISimpleFace Master { get; }
  }
}
