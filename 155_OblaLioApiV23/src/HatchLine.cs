using System;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Immutable value pair of 3D points; the default instance has both ends at their default value.
  /// </summary>
  [Serializable]
  public struct HatchLine
  {
    public Point Start { get; private set; }

    public Point End { get; private set; }

    public HatchLine (Point start, Point end) : this()
    {
      Start = start;
      End = end;
    }
  }
}
