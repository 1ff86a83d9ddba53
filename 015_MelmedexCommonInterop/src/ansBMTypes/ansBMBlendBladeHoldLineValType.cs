/*
 * Two hold line values: eBladeHoldLineBySpan is 0, the default, and eBladeHoldLineByDist is 1.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBlendBladeHoldLineValType
  {
    eBladeHoldLineBySpan,
    eBladeHoldLineByDist,
  }
}
