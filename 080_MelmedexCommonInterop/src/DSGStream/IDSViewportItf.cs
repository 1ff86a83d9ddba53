/*
 * Controls a native viewport through a dual COM interface. It covers the viewport's location and
 * size as integers, a zoom factor, and a set of Mag windows that can be switched, counted, deleted
 * and reset. Members that share a DispId form the get and put of one property, and the order of
 * declaration fixes the vtable slots for early-bound calls.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

[ComImport]
[Guid("5ACEB4DD-8CA5-4311-9BF3-7A80E02E1A2A")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSViewportItf
{
    [DispId(1)] int ViewLocX { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param:In] set; }
    [DispId(2)] int ViewLocY { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param:In] set; }
    [DispId(3)] int ViewWidth { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param:In] set; }
    [DispId(4)] int ViewHeight { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][param:In] set; }

    /// <summary>
    /// set_WinOnOff and get_WinOnOff share DispId 5 and act as the put and get of one property
    /// indexed by wndo. The setter is declared first, and that order must match the native vtable.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void set_WinOnOff([In] int wndo, [In] int ncon);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    int get_WinOnOff([In] int wndo);

    [DispId(6)] double ZoomFactor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)][param:In] set; }
    [DispId(7)] int currMagWin { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)][param:In] set; }
    [DispId(8)] int Mag_GlobalOnOff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][param:In] set; }
    /// <summary>
    /// Num_Mag_Windows has only a getter, so it is read-only here.
    /// </summary>
    [DispId(9)] int Num_Mag_Windows { [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void DeleteMagWin([In] int idWin);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void ResetMagWin();

    /// <summary>
    /// MagScaling and MagScene have only setters, so their values cannot be read back through this
    /// interface.
    /// </summary>
    [DispId(12)] int MagScaling { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)][param:In] set; }
    /// <summary>
    /// The object is marshalled as an IDispatch pointer, so whatever is passed must be exposable
    /// through IDispatch.
    /// </summary>
    [DispId(13)] object MagScene { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)][param:In][param:MarshalAs(UnmanagedType.IDispatch)] set; }
    /// <summary>
    /// Read-only, like Num_Mag_Windows.
    /// </summary>
    [DispId(14)] int Mag_DynaSizeOnOff { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] get; }
};
