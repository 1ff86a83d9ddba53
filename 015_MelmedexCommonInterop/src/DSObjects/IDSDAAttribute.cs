/*
 * Declares a COM interface for setting and reading an object's suppressed state, passed as a
 * one-byte signed flag.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjects {
  [Guid("0e3ebfee-8819-40e2-a838-c5b98b18b785")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IDSDAAttribute {
    void setSuppressedState(sbyte bIsSuppressed);

    void isSuppressed(ref sbyte pbIsSuppressed);
  }
}
