/*
 * Declares a one-method COM interface whose isGrounded call writes a bool flag into a ref variable
 * supplied by the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("fef61bd3-fc52-494d-9da3-f49da68c6309")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSConnection
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void isGrounded(ref bool pbFlag);
  }
}
