using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// An <see cref="IBeam"/> is the core evaluation concept for a beam or truss in MELMEDEX Simulation.
  /// The shape is defined by its path, swept along a given beam section.
  /// </summary>
  public interface IBeamOcc : IBeam, IOccurrence<IBeam>, ISegmentOcc
  {
    #region Beam properties

    /// <summary>
    /// The master evaluation for this beam
    /// </summary>
    IBeam Original
    {
      // Unlike the folder occurrences, this does not hide the inherited member with new.
      get;
    }

    /// <summary>
    /// The master evaluation for this beam
    /// </summary>
    IBeam Master { get; }
    #endregion
  }
}
