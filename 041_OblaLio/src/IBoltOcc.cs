using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A <see cref="IBoltOcc"/> is an IBolt occurrence concept which represents mettalic
  /// body in simulation.
  /// </summary>
  public interface IBoltOcc : IBolt, IOccurrence<IBolt>
  {
    /// <summary>
    /// The master evaluation for this Bolt.
    /// </summary>
    IBolt Original { get; }

    /// <summary>
    /// The master evaluation for this Bolt.
    /// </summary>
    IBolt Master { get; }
  }
}
