/*
 * Declares the COM contracts for list-view event data, following the same pattern as the control
 * event arguments. IWBListViewEventArgsIUO has only setters and IWBListViewEventArgs only getters,
 * for the same ten properties. The getters' Helper returns an IWBListViewHelper with a writable
 * Cancel flag and Value string. All are ComImport, so each call goes to the native object, and
 * member order fixes the vtable slots. Strings cross as BSTRs, booleans as VARIANT_BOOLs and
 * objects as interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// IUnknown-based with no DispIds, so these setters can be reached only by early binding
    /// through the vtable.
    /// </summary>
    [ComImport]
    [Guid("61C8607D-E770-4C61-8E7A-746C014EE225")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBListViewEventArgsIUO
    {
        /// <summary>
        /// The BStr setter copies the managed string into a new BSTR for the call, and a null
        /// string goes across as a null BSTR.
        /// </summary>
        string ButtonName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        IWBPropertyItem PropertyItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        IWBPropertyGroup PropertyGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        bool HasFocus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        string SelectedGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        bool IsChecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        bool IsActivated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        bool VScroll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        IWBListViewHelper Helper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Succeeded holds the last vtable slot, and adding a member anywhere before it would shift
        /// its slot away from the native one.
        /// </summary>
        bool Succeeded
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Dual read-only counterpart, whose getters can be called through the vtable or by name
    /// through IDispatch.
    /// </summary>
    [ComImport]
    [Guid("187EF9B5-5090-45E1-9315-49569229728D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewEventArgs
    {
        string ButtonName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        IWBPropertyItem PropertyItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        IWBPropertyGroup PropertyGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        bool HasFocus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        string SelectedGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        bool IsChecked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        bool IsActivated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        bool VScroll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        IWBListViewHelper Helper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        bool Succeeded
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Unlike the event arguments, this helper is read-write, so a handler can set Cancel and Value
    /// on the object the native side supplies; DispIds 1 and 2 identify them to IDispatch callers.
    /// </summary>
    [ComImport]
    [Guid("B39059AF-3B6F-4B36-864D-6E5C6F3BD54D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewHelper
    {
        [DispId(1)]
        bool Cancel
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        string Value
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
