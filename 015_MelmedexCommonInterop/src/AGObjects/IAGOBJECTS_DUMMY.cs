/*
 * Declares an IUnknown-based COM interface with one vtable method that takes an eProductTypeString
 * argument.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
  [ComImport]
  [Guid("708d78aa-1c2b-4324-9dd2-8e8ba7492a6a")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGOBJECTS_DUMMY
  {
      [MethodImpl(MethodImplOptions.InternalCall)]
      void DUMMY_ENUM_REFERENCES(eProductTypeString _BIDL_NAME_0000);
  }
}
