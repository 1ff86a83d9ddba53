/*
 * Declares the COM contracts for list-view control event data. IWBListViewCtrlEventArgsIUO has
 * only setters and IWBListViewCtrlEventArgs only getters, for the same eight properties. The
 * getters hand out IWBListViewCtrlHelper and IWBListViewCtrlSortHelper objects through which a
 * handler can write values back. All three interfaces are ComImport, so their methods have no
 * managed body and each call goes to the native object's vtable, or through IDispatch for the dual
 * ones. Each accessor's vtable slot follows declaration order, so members must not be reordered,
 * inserted between or removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// Setter-only and IUnknown-based with no DispIds, so it can be reached only by early binding
    /// through its vtable, not by late-bound IDispatch calls.
    /// </summary>
    [ComImport]
    [Guid("003797F5-8725-4543-AAC4-63DA5602272C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBListViewCtrlEventArgsIUO
    {
        /// <summary>
        /// [In] with Interface marshaling passes the COM interface pointer of the managed object,
        /// and a null reference goes across as a null pointer.
        /// </summary>
        IWBListItem ListItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IWBListSubItem ListSubItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IWBColumnHeader ColumnHeader
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IWBListViewCtrlHelper Helper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IWBListViewCtrlSortHelper SortHelper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        int X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        int Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// A bool here marshals by default as a two-byte VARIANT_BOOL, where true is -1 and false
        /// is 0.
        /// </summary>
        bool VScroll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// This is a read-only view of the same eight properties, and being dual it can be called
    /// through its vtable or by late binding through IDispatch.
    /// </summary>
    [ComImport]
    [Guid("3014952D-7748-4BB3-8B83-D4942ADAB686")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewCtrlEventArgs
    {
        IWBListItem ListItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        IWBListSubItem ListSubItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        IWBColumnHeader ColumnHeader
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        IWBListViewCtrlHelper Helper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        IWBListViewCtrlSortHelper SortHelper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        int X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        int Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        bool VScroll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Read-write helper returned by the event arguments' Helper property; DispIds 1 to 4 identify
    /// each property to IDispatch callers.
    /// </summary>
    [ComImport]
    [Guid("E233AB0A-9351-48CB-9F36-782B05B12C4B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewCtrlHelper
    {
        [DispId(1)]
        WindowType InplaceControlType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// CancelLabelEdit is a 16-bit short rather than a bool, so the native side receives the
        /// exact integer written, with no VARIANT_BOOL conversion.
        /// </summary>
        [DispId(2)]
        short CancelLabelEdit
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// On set, BStr marshaling copies the managed string into a newly allocated BSTR; on get,
        /// it copies the returned BSTR into a managed string and frees it.
        /// </summary>
        [DispId(3)]
        string LabelEditString
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Get-only, so callers can use the returned combo box but cannot replace it through this
        /// interface.
        /// </summary>
        [DispId(4)]
        IWBComboBox ComboBox
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
