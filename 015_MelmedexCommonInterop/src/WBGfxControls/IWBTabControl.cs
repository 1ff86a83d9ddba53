/*
 * Declares the dual COM interface for one control hosted on a tab, with its key, index, read-only
 * name, hosted object, tag and a focus call. IWBTabControls returns instances of it, and
 * IWBTab.ActiveControl returns one and can be set to one.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("2EC4ED82-4A87-44B3-B077-73DCBE9B2FBA"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTabControl
    {
        [DispId(1)]
        string Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The hosted control is returned as a bare IUnknown, so callers must cast it to the
        /// interface they expect, and the cast fails if the object doesn't implement that
        /// interface.
        /// </summary>
        [DispId(4)]
        object HostedControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(5)]
        object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// SetFocus takes no arguments and returns nothing; any failure HRESULT reaches managed
        /// code as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SetFocus();
    }
}
