/*
 * Six curve kinds numbered 0 to 5; BM_UndefinedCrv is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMCurveType
  {
    BM_UndefinedCrv,
    BM_LinearCrv,
    BM_SplineCrv,
    BM_BezierCrv,
    BM_BestFitCrv,
    BM_ArcCrv,
  }
}
