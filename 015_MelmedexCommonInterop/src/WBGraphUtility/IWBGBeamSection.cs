/*
 * Declares a dual COM interface that managed code uses to drive a native beam cross-section
 * drawing component. Every member is implemented by the runtime's COM interop rather than by a
 * managed body, with strings passed as BSTR and object arguments as IDispatch. The interface
 * offers a reset, one Draw method per standard section profile, methods that add nodes, cells,
 * dimensions and annotations, entity visibility switches and read-only extents. Declaration order
 * fixes each member's vtable slot, so members must not be reordered, inserted or removed unless
 * the native type library changes to match.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility;

#pragma warning disable 1591

/// <summary>
/// With ComImport and this Guid, casting a COM object to the interface issues QueryInterface for
/// this IID. InterfaceIsDual makes members reachable both through vtable slots that follow the
/// IDispatch methods and through IDispatch.Invoke by DispId.
/// </summary>
[ComImport]
[Guid("784ca113-49ff-47bc-a5e1-5e9365fe71fc")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBGBeamSection
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Reset();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Title([In][MarshalAs(UnmanagedType.BStr)] string title);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void Color();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void DrawInterior([In] bool val);

    /// <summary>
    /// Offset is a single dispatch member with DispId 5, and its get and set accessors take two
    /// consecutive vtable slots in the order declared.
    /// </summary>
    [DispId(5)]
    double Offset
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void AddNode([In] int idNode, [In] double x, [In] double y);

    /// <summary>
    /// The two node-list arguments are marshaled as IDispatch pointers, so each must be an object
    /// the runtime can expose through IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void AddCell([In] int shapeType, [In][MarshalAs(UnmanagedType.IDispatch)] object pNodeList, [In][MarshalAs(UnmanagedType.IDispatch)] object pInnerNodeList);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void AddDimension([In] WBBSDimType dimType, [In] int node1Id, [In] int node2Id, [In] double distance, [In] WBBSPositionLabelHint posLabelHint, [MarshalAs(UnmanagedType.BStr)] string label);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void AddAnnotation([In] WBBSSymbolType type, [In] bool bFilled, [In] double x, [In] double y, [In] double size, [In][MarshalAs(UnmanagedType.BStr)] string txtAnnotation);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void DrawRect([In] double B, [In] double H);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void DrawRectTube([In] double W1, [In] double W2, [In] double t1, [In] double t2, [In] double t3, [In] double t4);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void DrawCBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void DrawIBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void DrawZBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    void DrawLBeam([In] double W1, [In] double W2, [In] double t1, [In] double t2);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16)]
    void DrawTBeam([In] double W1, [In] double W2, [In] double t1, [In] double t2);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17)]
    void DrawHatBeam([In] double W1, [In] double W2, [In] double W3, [In] double W4, [In] double t1, [In] double t2, [In] double t3, [In] double t4, [In] double t5);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(18)]
    void DrawCirc([In] double Radius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(19)]
    void DrawCircTube([In] double RadiusOuter, [In] double RadiusInner);

    /// <summary>
    /// get_ShowEntity and set_ShowEntity share DispId 20 because they are the get and put of one
    /// COM property keyed by WBBSEntityType. C# cannot declare such a parameterized property, so
    /// its accessors appear as two methods, and this order keeps the get slot before the put slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    bool get_ShowEntity([In] WBBSEntityType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    void set_ShowEntity([In] WBBSEntityType type, [In] bool val);

    /// <summary>
    /// CellsExtentX and CellsExtentY declare only getters, so each takes one vtable slot and cannot
    /// be assigned from managed code.
    /// </summary>
    [DispId(21)]
    double CellsExtentX
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        get;
    }

    [DispId(22)]
    double CellsExtentY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        get;
    }
}

#pragma warning restore 1591
