/*
 * Linkage values run 0 to 2, plus eLinkageUndefined at 9999, so the default 0 is
 * eLinkageConstantSpanValue.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMBlendBladeLinkageType
  {
    eLinkageConstantSpanValue,
    eLinkageVariableSpanValue,
    eLinkageUserDefHoldLine,
    eLinkageUndefined = 9999, // 0x0000270F
  }
}
