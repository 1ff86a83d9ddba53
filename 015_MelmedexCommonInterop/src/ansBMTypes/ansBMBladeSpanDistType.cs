/*
 * Six ansBMBladeSpanDistType values numbered 0 to 5; the default 0 is eSpanDistGeneral, not an
 * undefined marker.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBladeSpanDistType
  {
    eSpanDistGeneral,
    eSpanDistRuled,
    eSpanDistRadialElement,
    eSpanDistAxialElement,
    eSpanDistEquationDriven,
    eSpanDistFromRefBlade,
  }
}
