/*
 * Declares a COM-imported class that stands in for a registered coclass and implements
 * IAQWAAnalytics. Every member is an InternalCall extern, so calls go through the COM runtime, and
 * each member is bound by its DispId rather than by its position in the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAApplet
{
/// <summary>
/// Because of ComImport and this Guid, `new` creates the registered coclass.
/// ClassInterfaceType.None means the class is used only through its interface.
/// </summary>
[ComImport()]
[Guid("da517ba6-d7cd-4b06-b242-21af94eace76")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _AQWAAnalyticsClass : IAQWAAnalytics
{
    // Methods
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(201)]
    public virtual extern void Initialise([In, MarshalAs(UnmanagedType.IDispatch)] object AppDisp);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(202)]
    public virtual extern void Start();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(203)]
    public virtual extern void Stop();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(204)]
    public virtual extern int CheckIfEnabled([In, MarshalAs(UnmanagedType.BStr)] string UserDataFolder);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(208)]
    public virtual extern void HandleUserOptOut();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(209)]
    public virtual extern int IsEnabledInInstall();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(210)]
    public virtual extern void ChangeAnalyticsSetting([In] int Val);
    /// <summary>
    /// DispId 220 appears before 216 to 219. Dispatch goes by ID, so reordering these declarations
    /// changes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(220)]
    public virtual extern void AddLocaleAndRAM();
    /// <summary>
    /// Both the key and the value are marshaled as BSTRs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(216)]
    public virtual extern void AddStringData([In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string val);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(217)]
    public virtual extern void AddIntData([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int val);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(218)]
    public virtual extern void AddDoubleData([In, MarshalAs(UnmanagedType.BStr)] string key, [In] double val);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(219)]
    public virtual extern void SendData();

    // Properties
    [DispId(205)]
    public virtual extern int IsEnabled
    {
        // The getter repeats the property's DispId 205 so that reads bind to the same dispatch
        // member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        get;
    }
}
}
