/*
 * Declares the COM contract for a collection of IAnsCoordinateSystem objects. It can be counted,
 * read by index or by name, and changed by adding, removing by object, index or numeric id, or
 * clearing. The interface is dual, so clients can call it through its vtable in declaration order
 * or late-bound through IDispatch with the DispId numbers shown.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("D37D4687-D787-46EF-BF52-E0E7393602BE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCoordinateSystemColl
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// The element is fetched through a plain method rather than an indexer. The index crosses
        /// as a 32-bit unsigned value and the element returns as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem get_Item([MarshalAs(UnmanagedType.U4)] [In] uint lIdx);

        [DispId(3)]
        uint Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        [DispId(4)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Add([MarshalAs(UnmanagedType.Interface)] [In] IAnsCoordinateSystem piCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Remove([MarshalAs(UnmanagedType.Interface)] [In] IAnsCoordinateSystem piCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void RemoveAt([MarshalAs(UnmanagedType.U4)] [In] uint ulItemIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem GetCoordinateSystemByName([MarshalAs(UnmanagedType.BStr)] [In] string bsFrameName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void RemoveByID([MarshalAs(UnmanagedType.U4)] [In] uint ulFrameID);
    }
}
