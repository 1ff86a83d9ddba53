/*
 * Declares the dual COM interface for a single tab, with its text, key, index, tag, bounds, hosted
 * controls, active control and disabled flag. The runtime routes each member call to the native
 * object, so the interface has no managed bodies. Declaration order sets the vtable slots, so
 * reordering or inserting members would send calls to the wrong native entries.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("AE96E122-5DC5-409A-9781-EB82E491BF49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTab
    {
        [DispId(1)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// UnmanagedType.Struct marshals the tag as a VARIANT, so any value that converts to a
        /// VARIANT can be stored and is returned as an object.
        /// </summary>
        [DispId(4)]
        object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Rect comes back as a plain IDispatch object, so callers must reach its members by late
        /// binding or cast it themselves.
        /// </summary>
        [DispId(5)]
        object Rect { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        IWBTabControls Controls { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        IWBTabControl ActiveControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// This has no DispId and takes a VARIANT by reference rather than an IWBTabControl. It
        /// sits between ActiveControl and Disabled, so it takes its own vtable slot there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Let_ActiveControl([In, MarshalAs(UnmanagedType.Struct)] ref object pIndex);

        /// <summary>
        /// bool here uses the default interop marshalling for interface members.
        /// </summary>
        [DispId(8)]
        bool Disabled { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
    }
}
