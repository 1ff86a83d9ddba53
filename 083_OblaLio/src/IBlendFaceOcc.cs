using OblaLio.Geometry;

namespace OblaLio
{
  public interface IBlendFaceOcc : IBlendFace, IGeneratedFaceOcc, IOccurrence<IBlendFace>
  {
    /// <summary>
    /// For a master blend face, this is the 'original' and returns itself; for an
    /// adopted blend face, this is the original blend from which it was adopted.
    /// </summary>
    IBlendFace Original { get; }

    /// <summary>
    /// For a master blend face, this may return itself or the master part's Master;
    /// for an adopted blend face, this returns the master part's copy of the original blend.
    /// </summary>
    IBlendFace Master { get; }
  }
}
