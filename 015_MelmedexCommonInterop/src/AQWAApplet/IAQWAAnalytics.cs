/*
 * Declares a dual COM interface that takes an IDispatch application object, reports enabled checks
 * as int results and through a read-only IsEnabled property, and accepts key/value data as BSTR
 * keys with string, int or double values, alongside calls with no arguments. A failing hidden
 * HRESULT on any member throws COMException.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAApplet;

[ComImport]
[Guid("cd5b9bce-82e5-482e-8c86-6ac30470ae5e")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAQWAAnalytics
{
    [DispId(201)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Initialise([In][MarshalAs(UnmanagedType.IDispatch)] object AppDisp);
    [DispId(202)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Start();
    [DispId(203)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Stop();
    [DispId(204)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int CheckIfEnabled([In][MarshalAs(UnmanagedType.BStr)] string UserDataFolder);
    [DispId(205)]
    int IsEnabled
    {
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }
    [DispId(208)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void HandleUserOptOut();
    [DispId(209)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsEnabledInInstall();
    [DispId(210)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ChangeAnalyticsSetting([In] int Val);
    /// <summary>
    /// DispId 220 is declared ahead of 216 to 219, and since vtable slots follow declaration order
    /// rather than DispId, this member must stay in this position for early-bound calls to reach
    /// the right native method.
    /// </summary>
    [DispId(220)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddLocaleAndRAM();
    [DispId(216)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddStringData(
        [In][MarshalAs(UnmanagedType.BStr)] string key,
        [In][MarshalAs(UnmanagedType.BStr)] string val);
    [DispId(217)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddIntData(
        [In][MarshalAs(UnmanagedType.BStr)] string key,
        [In] int val);
    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddDoubleData(
        [In][MarshalAs(UnmanagedType.BStr)] string key,
        [In] double val);
    [DispId(219)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SendData();
}
