/*
 * Declares a one-method COM dual interface that passes an error message, marshalled as a BSTR, to
 * the native object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("b5f57058-156a-456c-904a-937558523f1f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEErrorHelper
{
  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void SetError([In, MarshalAs(UnmanagedType.BStr)] string bsErrorMsg);
}
