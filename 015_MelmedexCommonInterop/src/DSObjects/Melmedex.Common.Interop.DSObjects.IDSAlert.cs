/*
 * Gives access to a native alert's criterion and alert value, each with a get and put pair, and to
 * three read-only outputs: the current value, a pass/fail result and a display result id. The
 * criterion and result enums are marshaled as four-byte integers, and every getter writes into a
 * ref variable that the caller provides.
 */
namespace Melmedex.Common.Interop.DSObjects;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("c07dc27f-08b6-4904-a369-eceb6385fd4e")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IDSAlert
{

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getCriteria([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSMinMax pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void putCriteria([MarshalAs(UnmanagedType.I4)] DSMinMax newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getAlertValue([MarshalAs(UnmanagedType.R8)] [In,  Out] ref double pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void putAlertValue([MarshalAs(UnmanagedType.R8)] double newVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getCurrentValue([MarshalAs(UnmanagedType.R8)] [In,  Out] ref double pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getResult([MarshalAs(UnmanagedType.I4)] [In,  Out] ref DSPassFailResult pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void getDispalyResultId([MarshalAs(UnmanagedType.I4)] [In,  Out] ref int pDsid);
}
