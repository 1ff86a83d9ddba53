/*
 * Declares a COM edge use that ties one edge to one loop. From it a caller reaches the edge, the
 * owning loop, a partner use, the next and previous uses and the owning bodies. Two int flags
 * describe its orientation.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("2d105493-46cc-40f9-913e-5da22f9245e7")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeUse
  {
    [DispId(1)]
    IABrEdge Edge { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(2)]
    IABrLoop Loop { [return: MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(3)]
    IABrEdgeUse Partner { [return: MarshalAs(UnmanagedType.Interface)] [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Next and Previous return neighbouring edge uses, letting a caller step through uses one link
    /// at a time instead of through a collection.
    /// </summary>
    [DispId(4)]
    IABrEdgeUse Next { [return: MarshalAs(UnmanagedType.Interface)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(5)]
    IABrEdgeUse Previous { [return: MarshalAs(UnmanagedType.Interface)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Both flags here are ints rather than bools, so compare them with zero.
    /// </summary>
    [DispId(6)]
    int IsOpposedToEdge { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(7)]
    int IsParamReversed { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(8)]
    IABrSurfaceBodyColl OwnerBodies { [return: MarshalAs(UnmanagedType.Interface)] [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }
}
