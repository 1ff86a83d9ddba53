using OblaLio.Geometry;

namespace OblaLio
{
  public interface IBlendSpecificationOcc : IBlendSpecification, IOccurrence<IBlendSpecification>, IEvaluationOcc
  {
    /// <summary>
    /// For a master blend specification, this is the 'original' and returns itself; for an
    /// adopted blend specification, this is the original specification from which it was adopted.
    /// </summary>
    IBlendSpecification Original { get; }

    /// <summary>
    /// For a master blend specification, this may return itself or the master part's Master;
    /// for an adopted blend specification, this returns the master part's copy of the original spec.
    /// </summary>
    IBlendSpecification Master { get; }
  }
}
