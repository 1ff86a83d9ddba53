/*
 * Gives access to the scale component collection through one property. Setting the property
 * replaces the collection reference held by the COM object, while getting it returns that COM
 * collection.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using System.Runtime.InteropServices.ComTypes;
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("e10f7331-0f6d-4a61-8cda-6d41b10d447d")]
  public interface IWBScaleControl
  {
    [DispId(1)]
    IWBScaleComponentColl Components { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
  }
}
