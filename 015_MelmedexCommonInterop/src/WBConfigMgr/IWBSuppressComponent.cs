/*
 * Wraps a single configuration component reference for suppression. Its one property gets or
 * replaces that reference through COM interop, and IWBSuppressComponentColl holds these wrappers.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using System.Runtime.InteropServices.ComTypes;

  [ComImport]
  [Guid("71f16663-d706-49e0-b796-1089bfcf7584")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBSuppressComponent
  {
    [DispId(1)]
    IWBConfigurationComponent ConfigurationComponent { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
  }
}
