/*
 * Declares the COM dual interface for a server-held collection of IFEBeamProperties objects, which
 * managed code can count, search, add to, clear and remove from. Some members reach entries by
 * position through an lIndex argument (get_Item, Remove). Others reach them by id through an lId
 * argument (get_ItemById, GetBeamPropertiesObj, RemoveById). get_AllEqualTo and Grouped each
 * return another IFEBeamPropertiesSet, so results can be queried through the same members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [Guid("792d3a25-2d9c-45b9-9056-797a516882a0")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEBeamPropertiesSet
    {
        /// <summary>
        /// The server decides which entries match the given object; the result comes back as a set
        /// interface, not as a managed list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamPropertiesSet get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);

        [DispIdAttribute(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)] get; }

        [DispIdAttribute(3)]
        IFEBeamPropertiesSet Grouped { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(3)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Members taking lIndex and members taking lId are separate calls, and nothing on this
        /// side converts one kind of number into the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamProperties get_Item([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamProperties get_ItemById([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEBeamProperties GetBeamPropertiesObj([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void Remove([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void RemoveById([In] int lId);
    }
}
