/*
 * Declares the COM dual interface of a collection of IFETimeHistory objects. It offers a count,
 * lookup by index or id, add, clear and removal by id only, and GenerateUniqueId returns an int
 * that the COM object produces. The runtime callable wrapper forwards each call to the unmanaged
 * implementation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport]
    [Guid("a8aa660d-727b-4f3d-8fa8-399c8c5f474d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFETimeHistories
    {
        /// <summary>
        /// The DispId numbering and member order here differ from IFEThicknesses, so although the
        /// two collections look alike, ids and order cannot be copied from one to the other.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFETimeHistory get_Item([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFETimeHistory get_ItemById([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IFETimeHistories get_AllEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IFETimeHistory pIFETimeHistory);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFETimeHistory GetTimeHistoryObj([In] int lId);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GenerateUniqueId();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void RemoveById([In] int lId);
    }
}
