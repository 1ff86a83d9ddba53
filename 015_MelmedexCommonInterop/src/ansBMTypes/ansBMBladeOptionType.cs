/*
 * Four blade option values numbered 0 to 3; eBMBladeOptUndef is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBladeOptionType
  {
    eBMBladeOptUndef,
    eBMBladeOptCmbThk,
    eBMBladeOptAirfoil,
    eBMBladeOptProfilePoint,
  }
}
