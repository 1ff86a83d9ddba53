/*
 * Declares a COM interface for setting a result's display units as an int and a single-result
 * flag.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjects {
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("be70af5a-51b2-4e90-9572-fe14edc62e99")]
  [ComImport]
  public interface IDSDAResult {
    void putDisplayUnits(int Units);

    void putSingleResult(bool isSingleResult);
  }
}
