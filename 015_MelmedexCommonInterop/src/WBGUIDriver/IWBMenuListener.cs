/*
 * Declares the dual COM interface through which managed code drives a native menu and toolbar
 * component. It registers listeners under integer ids, filters menu sets and toolbars, shows
 * context and button menus, and reads or sets filter and display options. No member has a managed
 * body, so the runtime marshals each call to the native object: strings as BSTR, positions as
 * VARIANT, and containers or late-bound listeners as IDispatch pointers. There are two kinds of
 * listener, IDispatch and typed IWBMenuListenerExternal, and each has its own add and remove pair
 * keyed by an int id.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Early-bound calls use vtable slots in declaration order and late-bound calls use the DispId
    /// numbers. So members here must not be reordered, added or removed, and their DispIds must not
    /// change.
    /// </summary>
    [Guid("7a342818-4b3f-4f84-9483-0f794c9ed5c5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBMenuListener
    {
        
        /// <summary>
        /// pDisp crosses as an IDispatch pointer, and lId is the same kind of int key that
        /// RemoveListener takes.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddListener([In()] int lId, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveListener([In()] int lId);
        
        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL and the runtime converts it to a managed bool.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool FilterMenuSet([In()] [MarshalAs(UnmanagedType.IDispatch)] object pContainer);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FilterAllToolbars();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowToolbarDisplay([In()] int id);
        
        /// <summary>
        /// Both positions are marshaled as VARIANTs, so a boxed int or double keeps its own variant
        /// type and null arrives as an empty variant.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowContextMenu([In()] [MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In()] [MarshalAs(UnmanagedType.Struct)] object i_vntYPos);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GenerateContextMenu();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowContextMenuFromDOMDoc([In()] [MarshalAs(UnmanagedType.BStr)] string bsXML, [In()] [MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In()] [MarshalAs(UnmanagedType.Struct)] object i_vntYPos);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GenerateButtonMenuPopup([In()] [MarshalAs(UnmanagedType.BStr)] string bsToolbarHandle, [In()] [MarshalAs(UnmanagedType.BStr)] string bsButtonHandle);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearMenusAndToolbars();
        
        [DispId(20)]
        bool OmitTextOnToolControls
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [DispId(21)]
        string ActiveFilter
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer, so only its numeric values reach the native
        /// side, never its member names.
        /// </summary>
        [DispId(22)]
        ActiveFilterType ActiveFilterType
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This property is read-only, like OnAfterCommand, and both hand back interface pointers
        /// typed as IAnsDelegate rather than IDispatch.
        /// </summary>
        [DispId(23)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeCommand
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(24)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterCommand
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Its vtable slot follows the OnAfterCommand getter. Unlike AddListener, pDisp is typed
        /// here, so a managed class implementing IWBMenuListenerExternal can be passed directly.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddListenerExternal([In()] int lId, [In()] [MarshalAs(UnmanagedType.Interface)] IWBMenuListenerExternal pDisp);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveListenerExternal([In()] int lId);
    }
}
