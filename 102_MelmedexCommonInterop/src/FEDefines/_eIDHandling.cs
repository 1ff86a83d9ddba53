/*
 * Declares an enum with two values: no ID handling, or automatic.
 */
namespace Melmedex.Common.Interop.FEDefines
{
  using Melmedex.Common.Interop;

  #region - Enumeration FEDefines._eIDHandling -
  public enum _eIDHandling
  {
    kIDHandlingNone = 0,
    kIDHandlingAutomatic = 1,
  }
  #endregion

}
