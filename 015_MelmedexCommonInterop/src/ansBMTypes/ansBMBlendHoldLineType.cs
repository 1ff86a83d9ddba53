/*
 * Three hold line kinds numbered 0 to 2; eTypeHoldLineUndef is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBlendHoldLineType
  {
    eTypeHoldLineUndef,
    eTypeHoldLineAtRound,
    eTypeHoldLineAtBlade,
  }
}
