using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// A <see cref = "IBeamPointOcc"/> is a point on a <see cref="IBeamOcc"/> that 
  /// can be modified and used to set pinpoints or supports
  /// </summary>
  public interface IBeamPointOcc : IBeamPoint, IOccurrence<IBeamPoint>, ISegmentPointOcc
  {
    /// <summary>
    /// The master evaluation for this beammpoint
    /// </summary>
    IBeamPoint Original
    {
      // Declared without new, so it sits beside any inherited member of the same name.
      get;
    }
    /// <summary>
    /// The master evaluation for this beampoint
    /// </summary>
    IBeamPoint Master { get; }
  }
}
