/*
 * Declares two structs with identical sequential layout: two ints, an inline block of 20 doubles,
 * then one double.
 */
namespace Melmedex.Common.Interop.OffsetPathGeoInfo
{
  using System.Runtime.InteropServices;

  public struct OffsetPathGeoInfo
  {
    public int pointsOnSubpath;
    public int countSubpaths;

    /// <summary>
    /// This is an inline fixed buffer, so it holds at most 20 subpath lengths.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public double[] subpathsLengths;

    public double offsetDistance;
  }

  public struct OffsetPathGeoInfo_
  {
    public int pointsOnSubpath;
    public int countSubpaths;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public double[] subpathsLengths;

    public double offsetDistance;
  }
}
