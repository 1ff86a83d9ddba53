/*
 * Describes a native named selection through a dual COM interface, reachable either through
 * IDispatch by the DispIds shown or through the vtable in declaration order. A selection has a
 * settable name, takes entries as pairs of part id and topology id through AddSelection, and hands
 * its entries back as an IPmSelectionColl.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("FA2CD7CE-4805-4960-8BBF-767669E523A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection {
        [DispId(1)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelection([In] uint ulPartId, [In] uint ulTopoId);

        [DispId(3)]
        IPmSelectionColl Selections {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Read-only: no setter is declared for Dimension.
        /// </summary>
        [DispId(4)]
        int Dimension {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
    }
}
