/*
 * Wraps a creatable COM class for use from managed code. Every member is an extern stub with no
 * managed body. The runtime forwards each call through IWBMenuListener to the COM object, so any
 * behaviour, shared state or required call order lives in the COM server. Arguments and results
 * cross as int, bool, BSTR, VARIANT or interface pointers, as each MarshalAs says. Because the
 * methods return void or a value rather than an HRESULT, a failing HRESULT from the server
 * surfaces as an exception. The runtime-callable wrapper keeps the COM reference until it is
 * collected or released with Marshal.ReleaseComObject.
 */
namespace Melmedex.Common.Interop.WBGUIDriver;

/// <summary>
/// ComImport with FCanCreate lets `new _WBMenuListenerClass()` create the COM object from the class
/// GUID, and construction throws a COMException if no server is registered for it.
/// ClassInterfaceType.None means no class interface is generated, so the object is reached only
/// through its implemented interface.
/// </summary>
[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("c42185ea-19a4-4317-b037-01ced7b6befa")]
[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _WBMenuListenerClass : IWBMenuListener
{
    /// <summary>
    /// Takes an int id and an object marshaled as an IDispatch pointer, so the passed object must
    /// support IDispatch. AddListenerExternal is the typed variant of this call.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void AddListener([global::System.Runtime.InteropServices.In] int lId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

    /// <summary>
    /// Takes only the int id. The entries added with AddListenerExternal have their own removal
    /// member at DispId 26.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(2)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void RemoveListener([global::System.Runtime.InteropServices.In] int lId);

    /// <summary>
    /// Passes the container as IDispatch and returns a bool. COM interop marshals that bool as
    /// VARIANT_BOOL by default, so a server value of -1 arrives as true and 0 as false.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(3)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual bool FilterMenuSet([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pContainer);

    [global::System.Runtime.InteropServices.DispId(4)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void FilterAllToolbars();

    [global::System.Runtime.InteropServices.DispId(5)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void ShowToolbarDisplay([global::System.Runtime.InteropServices.In] int id);

    /// <summary>
    /// Both positions are marshaled as VARIANT, so the caller's runtime type decides what the
    /// server receives. For example, an int 10 arrives as VT_I4, a double 10.5 as VT_R8, and null
    /// as VT_EMPTY.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(6)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void ShowContextMenu([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntXPos, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntYPos);

    /// <summary>
    /// Returns an IDispatch typed as object. A caller needs late binding, dynamic, or a cast to a
    /// known interface to use the result.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(7)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual object GenerateContextMenu();

    /// <summary>
    /// Takes the same two VARIANT positions as ShowContextMenu, preceded by a BSTR argument
    /// carrying XML text. A null string crosses as a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(8)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void ShowContextMenuFromDOMDoc([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsXML, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntXPos, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntYPos);

    /// <summary>
    /// Both handles are passed as BSTR strings rather than numeric handles, and the result is an
    /// IDispatch returned as object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(9)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual object GenerateButtonMenuPopup([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsToolbarHandle, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsButtonHandle);

    [global::System.Runtime.InteropServices.DispId(10)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void ClearMenusAndToolbars();

    /// <summary>
    /// DispIds jump from 10 to 20 here. These numbers are what late-bound IDispatch callers bind
    /// to, so they must stay as declared, gaps included. The bool crosses as VARIANT_BOOL.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(20)]
    public extern virtual bool OmitTextOnToolControls
    {
        [global::System.Runtime.InteropServices.DispId(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.InteropServices.DispId(20)]
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// A read-write BSTR property whose setter and getter both carry DispId 21, so a late-bound put
    /// and get reach the same dispatch member.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(21)]
    public extern virtual string ActiveFilter
    {
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The property has the same name as its enum type, and the value crosses as that enum's
    /// underlying integer.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(22)]
    public extern virtual ActiveFilterType ActiveFilterType
    {
        [global::System.Runtime.InteropServices.DispId(22)]
        [param: global::System.Runtime.InteropServices.In]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Get-only, so callers cannot assign it. Each read returns whatever IAnsDelegate interface
    /// pointer the server hands back.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(23)]
    public extern virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeCommand
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Get-only like OnBeforeCommand, under its own DispId 24.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(24)]
    public extern virtual global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCommand
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The second argument is marshaled as an IWBMenuListenerExternal interface pointer instead of
    /// IDispatch, so the passed object must implement that interface.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(25)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void AddListenerExternal([global::System.Runtime.InteropServices.In] int lId, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBMenuListenerExternal pDisp);

    /// <summary>
    /// Like RemoveListener, this takes only the int id.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(26)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern virtual void RemoveListenerExternal([global::System.Runtime.InteropServices.In] int lId);
}
