/*
 * Two throat layer kinds, 1 and 2; the default value 0 matches no member.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMAnaThroatLayerType
  {
    eAnaThroatLayerSimplex = 1,
    eAnaThroatLayerBrutal = 2,
  }
}
