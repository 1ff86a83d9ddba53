using System;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Vertex with a position and a normal but no texture coordinate.
  /// </summary>
  [Serializable]
  public struct PositionNormal : IHasPosition
  {      
    public PositionNormal(Point position, Direction normal) : this()
    {
      this.Position = position;
      this.Normal = normal;
    }

    public Point Position { get; private set; }

    public Direction Normal { get; private set; }

    /// <summary>
    /// Both parts are multiplied by the matrix, so the normal is transformed as a direction, not as
    /// a point.
    /// </summary>
    public static PositionNormal operator *(Matrix trans, PositionNormal vertex)
    {
	    return new PositionNormal(trans * vertex.Position, trans * vertex.Normal);
    }
  }
}
