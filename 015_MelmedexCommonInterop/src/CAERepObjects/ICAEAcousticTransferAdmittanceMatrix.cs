/*
 * Declares a COM interface with two read-write integer port numbers. Calls go through the object's
 * IUnknown vtable rather than IDispatch, and a failing HRESULT from any accessor is raised as a
 * .NET exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
  /// <summary>
  /// COM interface ICAEAcousticTransferAdmittanceMatrix
  /// </summary>
  [Guid("41958125-c6b0-4321-8d90-0730c146792c")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICAEAcousticTransferAdmittanceMatrix
  {
    /// <summary>
    /// ICAEAcousticTransferAdmittanceMatrix.Port1Number property accessors
    /// </summary>
    [DispId(1)]
    int Port1Number
    {
      // The getter is vtable slot 3, after IUnknown's three, and the setter is slot 4, so this
      // member order must match the native layout.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAcousticTransferAdmittanceMatrix.Port2Number property accessors
    /// </summary>
    [DispId(2)]
    int Port2Number
    {
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In]
      set;
    }
  } ;
}
