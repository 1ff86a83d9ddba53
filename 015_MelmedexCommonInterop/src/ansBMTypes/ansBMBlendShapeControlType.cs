/*
 * Two blend shape control values; eBlendShapeControlShapeRatio is the default 0, and the other is
 * 1.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBlendShapeControlType
  {
    eBlendShapeControlShapeRatio,
    eBlendShapeControlRollingBallApproximate,
  }
}
