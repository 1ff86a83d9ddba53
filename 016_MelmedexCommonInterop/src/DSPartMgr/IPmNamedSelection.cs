/*
 * Describes a dual COM object that holds a read-write name, takes entries as pairs of unsigned
 * ids, exposes them as an IPmSelectionColl and reports a signed Dimension. Both accessors of Name
 * marshal the string as a BSTR, so the runtime allocates and frees it on each crossing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("ce3d7a5c-7231-4f72-b2eb-2b2cf97da932")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes a part id and a topology id as two separate unsigned arguments. Nothing is
        /// returned, so a failure shows only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void AddSelection([In] uint uiPartId, [In] uint uiTopoId);

        [DispId(3)]
        IPmSelectionColl Selections
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Dimension is a signed int, unlike the unsigned ids and counts in the other members, so
        /// negative values can come back.
        /// </summary>
        [DispId(4)]
        int Dimension
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            get;
        }
    }
}
