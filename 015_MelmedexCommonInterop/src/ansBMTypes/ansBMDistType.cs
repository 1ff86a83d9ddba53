/*
 * Four ansBMDistType values numbered 0 to 3; the default 0 is BM_LinearDist.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMDistType
  {
    BM_LinearDist,
    BM_LeCosineDist,
    BM_TeCosineDist,
    BM_DblCosineDist,
  }
}
