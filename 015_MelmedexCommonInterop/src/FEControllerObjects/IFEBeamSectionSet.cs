/*
 * Declares the COM dual interface for a server-held collection of IFEBeamSection objects. Count,
 * get_IndexOf, Add and Clear work on the whole set. get_Item and Remove address entries by lIndex,
 * and get_ItemById, GetBeamSectionObj and RemoveById address them by lId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("e48c1bdb-175d-49ec-89b6-d01a09e046c0")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEBeamSectionSet
    {
        [DispIdAttribute(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamSection get_Item([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamSection get_ItemById([In] int lId);

        /// <summary>
        /// The section is passed as a COM interface pointer. The server decides whether the set
        /// keeps that object or its own copy, so later changes to the object may or may not show
        /// through the set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamSection GetBeamSectionObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void Remove([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void RemoveById([In] int lId);
    }
}
