/*
 * Describes one extension group of a surface extension, in the form that
 * IAnsFSurfExt.GetExtensionGroup returns. Name, direction, edge and face counts, and extent
 * surface are read-only. Extension type, extent, distance, merge topology and the expanded flag
 * can be set. Two methods return display strings. Because the interface is dual, members must keep
 * their declaration order and their DispIds must match the native ones.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;
namespace Melmedex.Common.Interop.AGObjects;

/// <summary>
/// This IID is distinct from that of IAnsFSurfExt, so the group is a separate native interface and
/// not a view of its parent.
/// </summary>
[ComImport]
[Guid("f86a7a77-71aa-4bf6-98ab-99a1a30aba53")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsFSurfExtGroup
{
    [DispId(1)]
    string Name
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The enum crosses as its underlying integer, so its values must match the native constants.
    /// </summary>
    [DispId(2)]
    ansSurfaceExtType ExType
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(3)]
    string Direction
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(4)]
    int NumEdges
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(5)]
    ansSurfaceExtExtent Extent
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(7)]
    int NumFaces
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The double is passed through unchanged, with no range or unit check on the managed side.
    /// </summary>
    [DispId(8)]
    double Distance
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(10)]
    string ExtentSurface
    {
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(11)]
    ansMergeType MergeTopology
    {
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// The flag is a plain int rather than bool, so any integer can be written through this setter.
    /// </summary>
    [DispId(12)]
    int Expanded
    {
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// Both methods return BSTRs built by the native side, and a failing HRESULT surfaces as an
    /// exception.
    /// </summary>
    [DispId(201)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetCustomFDString();

    [DispId(202)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetGroupHeaderText();
}
