/*
 * Seven surface construction values numbered 0 to 6; the default 0 is eSurfConstGeneral.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBladeSurfContructionType
  {
    eSurfConstGeneral,
    eSurfConstRuled,
    eSurfRadialElement,
    eSurfFlankMilled,
    eSurfAxialElement,
    eSurfFromRefBlade,
    eSurfUserDefined,
  }
}
