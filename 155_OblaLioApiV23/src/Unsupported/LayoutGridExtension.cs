using System;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// Basic informations about the layout grid of locations definied for the plane contained
  /// by the current sketch.
  /// </summary>
  [Serializable]
  public class LayoutGridExtension
  {
    /// <summary>
    /// Values are stored exactly as passed in; nothing here normalizes the directions or checks
    /// that they are orthogonal.
    /// </summary>
    readonly Point origin;
    readonly Direction dirX;
    readonly Direction dirY;
    readonly Direction dirZ;

    readonly string axisNameX;
    readonly string axisNameY;
    readonly string axisNameZ;

    /// <summary>
    /// Assignment order has no effect; each field is set once and is read-only afterwards.
    /// </summary>
    internal LayoutGridExtension( Point origin, Direction dirX, Direction dirY, Direction dirZ, string axisNameX, string axisNameY, string axisNameZ)
    {
      this.origin = origin;
      this.dirZ = dirZ;
      this.dirY = dirY;
      this.dirX = dirX;

      this.axisNameX = axisNameX;
      this.axisNameY = axisNameY;
      this.axisNameZ = axisNameZ;
    }

    /// <summary>
    /// Create an LayoutGridExtension from a LayoutGrid
    /// </summary>
    public static LayoutGridExtension GetExtension( OblaLio.Api.V23.LayoutGrid grid)
    {
      // Delegates to a shared static instance that builds the extension from the grid.
      return LayoutGridStatic.Instance.GetExtension(grid);
    }


    /// <summary>
    /// Point the represent the origin used by the API
    /// </summary>
    public Point Origin { get { return origin; } }

    /// <summary>
    /// Direction of the grid for the X axis.
    /// </summary>
    public Direction DirX{get{return dirX;}}
    /// <summary>
    /// Direction of the grid for the Y axis.
    /// </summary>
    public Direction DirY { get { return dirY; } }
    /// <summary>
    /// Direction of the grid for the Z axis.
    /// </summary>
    public Direction DirZ { get { return dirZ; } }

    /// <summary>
    /// User Name for the X axis.
    /// </summary>
    public string AxisNameX { get{ return axisNameX;}}
    /// <summary>
    /// User Name for the Y axis.
    /// </summary>
    public string AxisNameY { get { return axisNameY; } }
    /// <summary>
    /// User Name for the Z axis.
    /// </summary>
    public string AxisNameZ { get { return axisNameZ; } }
  }
}
