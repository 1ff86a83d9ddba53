/*
 * Declares a COM dual interface for a dynamic ribbon menu item that exposes only read-only
 * getters. One returns a string collection of visibility filters; the other four return callback
 * collections for actions, visibility, checked state and ignored items. Each collection comes back
 * as a COM interface, and the item itself cannot be replaced through this interface.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("60fd55a8-5933-4456-bb87-3916a554e36c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRibbonDynamicMenuItem

    {
        /// <summary>
        /// Marshalled as a COM interface, so the caller holds a reference to the native collection
        /// returned by the getter.
        /// </summary>
        [DispId(1)]
        IAnsBSTRColl VisibilityFilters
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        IWBActionCallbacks ActionCallbacks
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The callback collections use DispIds 2 to 5, and late-bound callers depend on these
        /// numbers staying fixed.
        /// </summary>
        [DispId(3)]
        IWBVisibilityCallbacks VisibilityCallbacks
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        IWBCheckStateCallbacks CheckStateCallbacks
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        IWBIgnoreItemCallbacks IgnoreItemCallbacks
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
