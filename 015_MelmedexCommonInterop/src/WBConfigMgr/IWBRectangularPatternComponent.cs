/*
 * Describes a rectangular pattern as two parallel groups of settings, numbered 1 and 2. Each group
 * pairs a direction vector, an instance count and a distance, and every value is read and written
 * through COM interop properties.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using Melmedex.Common.Interop.AnsCoreObjects;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("279b19f9-0e1e-4ce2-89f4-3f8b42827572")]
  public interface IWBRectangularPatternComponent
  {
    /// <summary>
    /// Instance counts are signed int and distances are double. Whatever value is set goes straight
    /// to the COM object, because this interface does no range checks.
    /// </summary>
    [DispId(1)]
    int Instances1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }

    [DispId(2)]
    int Instances2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }

    /// <summary>
    /// Direction vectors are marshaled as interface references, so getting one returns a COM object
    /// and not a set of copied coordinates.
    /// </summary>
    [DispId(3)]
    IAnsXYZ Direction1 { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(4)]
    IAnsXYZ Direction2 { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(5)]
    double Distance1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }

    [DispId(6)]
    double Distance2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] set; }
  }
}
