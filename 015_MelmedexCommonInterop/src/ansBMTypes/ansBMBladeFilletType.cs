/*
 * Three fillet kinds numbered 0 to 2; eBladeFilletNotDefined is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBladeFilletType
  {
    eBladeFilletNotDefined,
    eBladeFilletConstRadius,
    eBladeFilletVariableBlend,
  }
}
