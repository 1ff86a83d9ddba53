/*
 * Four blade kinds numbered 0 to 3; eBMUndefinedBlade is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBladeType
  {
    eBMUndefinedBlade,
    eBMMainBlade,
    eBMCloneSplitter,
    eBMIndependentSplitter,
  }
}
