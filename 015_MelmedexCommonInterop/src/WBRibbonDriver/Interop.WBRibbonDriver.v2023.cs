/*
 * Declares three COM dual interfaces for use from .NET: one describes a combo box drop-down list
 * ribbon item, one accepts name/value pairs, and one exposes a collection of command bar controls
 * identified by name strings. The runtime forwards each call to an unmanaged object through vtable
 * slots in declaration order or through IDispatch with the listed DispIds. The list-item interface
 * matches the drop-down item interface through DispId 21, but it lacks set-text callbacks. The
 * command bar interface supports foreach through an enumerator marshaler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// This IID differs from the drop-down info interface, so a cast succeeds only if the object
    /// answers QueryInterface for this one, however closely the members match.
    /// </summary>
    [ComImport]
    [Guid("d2de7124-2549-4a8b-b2d1-199af44ea20e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBComboBoxDropDownListInfo
    {
        [DispId(1)] int TabId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(2)] int GroupId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(3)] int ParentId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(4)] string ExtensionName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(5)] string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(6)] RibbonButtonStyle Style { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(7)] string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(8)] string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(9)] string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(10)] bool BeginGroup { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] set; }
        [DispId(11)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl VisibilityFilters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(12)] IWBActionCallbacks ActionCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(13)] IWBVisibilityCallbacks VisibilityCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(14)] IWBCheckStateCallbacks CheckStateCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(15)] IWBIgnoreItemCallbacks IgnoreItemCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16)] int Width { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(17)] int DropDownWidth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: MarshalAs(UnmanagedType.I4), In] set; }
        [DispId(18)] IWBKillFocusCallbacks KillFocusCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(19)] IWBGetMethodCallbacks GetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(20)] IWBGetTextMethodCallbacks GetTextMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(21)] IWBSetMethodCallbacks SetMethodCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId 22 and this slot hold custom-fill callbacks here, whereas the drop-down info
        /// interface puts set-text callbacks at 22 and custom-fill at 23. Late-bound code that
        /// calls DispId 22 therefore reaches a different collection on each interface.
        /// </summary>
        [DispId(22)] IWBCustomFillCallbacks CustomFillCallbacks { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("f6bfcbbd-f6c0-4200-9a08-33eb7bcdcd22")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBComboCustomData
    {
        /// <summary>
        /// Sends a BSTR name and a 32-bit integer and returns nothing, so a failing HRESULT
        /// surfaces only as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] void addCustomData([MarshalAs(UnmanagedType.BStr), In] string bstrName, [MarshalAs(UnmanagedType.I4), In] int nValue);
    }

    /// <summary>
    /// Inheriting IEnumerable lets foreach run over the command bar through the GetEnumerator
    /// redeclared below.
    /// </summary>
    [ComImport]
    [Guid("3c3d1c57-7022-4f72-b20f-5d8425d33710")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCommandBar : System.Collections.IEnumerable
    {
        /// <summary>
        /// Returned as a bare IDispatch object, so the underlying command bar can only be used
        /// late-bound from .NET.
        /// </summary>
        [DispId(1)] object CommandBar { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The control is passed as IDispatch together with a name string. The per-control members
        /// below take a name string of the same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] void Add([MarshalAs(UnmanagedType.BStr), In] string bstrName, [MarshalAs(UnmanagedType.IDispatch), In] object pIDispCommandBarControl);
        [DispId(3)] int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.I4)] get; }
        /// <summary>
        /// This is a plain method with DispId 4, not an indexer, so C# callers write get_Item(name)
        /// and receive a late-bound object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] object get_Item([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] void Remove([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the enumerator that COM returns
        /// in a managed IEnumerator, and new hides IEnumerable.GetEnumerator so foreach binds to
        /// this member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// ShowControl and HideControl act on one named control, while ShowCommandBar and
        /// HideCommandBar take no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] void ShowControl([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] void HideControl([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] void ShowCommandBar();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] void HideCommandBar();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] object GetControl([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        /// <summary>
        /// A get-only name, with no setter declared for it.
        /// </summary>
        [DispId(11)] string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
