/*
 * Exposes one property that holds the pattern component collection. Getting it returns the COM
 * collection reference, and setting it passes a whole collection to the COM object rather than
 * changing individual items.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using System.Runtime.InteropServices.ComTypes;
  [ComImport]
  [Guid("97ba723d-0222-417a-b1d6-f8154a738a69")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IWBPatternControl
  {
    [DispId(1)]
    IWBPatternComponentColl Components { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
  }
}
