/*
 * Pairs a configuration component with a scale factor, and both can be read and written through
 * COM interop. The scale control reaches these items through IWBScaleComponentColl.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Melmedex.Common.Interop.DSPartMgrTypes;
  using Melmedex.Common.Interop.AnsCoreObjects;

  using System.Runtime.InteropServices.ComTypes;
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("bb81971b-ebb2-434f-ba3d-b2b550d8786e")]
  public interface IWBScaleComponent
  {
    [DispId(1)]
    IWBConfigurationComponent ConfigurationComponent { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// Factor is a double passed by value in both directions. This interface does not check it for
    /// zero or negative values.
    /// </summary>
    [DispId(2)]
    double Factor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
  }
}
