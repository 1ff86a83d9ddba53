/*
 * Exposes the suppress component collection as one read-write property. Setting it hands a whole
 * collection reference to the COM object, and getting it returns the COM collection.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using System.Runtime.InteropServices.ComTypes;

  [ComImport]
  [Guid("f7600f0d-29b0-4cc6-b188-0e4883e72bd1")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBSuppressControl
  {
    [DispId(1)]
    IWBSuppressComponentColl Components { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
  }
}
