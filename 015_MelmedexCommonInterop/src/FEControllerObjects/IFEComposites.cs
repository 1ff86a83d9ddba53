/*
 * Declares the COM collection interface that holds composite objects and lets managed code look
 * them up by position or by id, add, clear and remove them, and request derived collections. Each
 * lookup hands back another COM interface pointer wrapped by the runtime, and all storage stays in
 * the COM object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A9A25A94-FAE0-4112-808E-550FDFA469B1"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEComposites
    {
        /// <summary>
        /// get_AllEqualTo and Grouped both return a new IFEComposites rather than an array, so
        /// their results support the same lookups and removals. Which composites end up in them is
        /// decided by the COM object.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComposites get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

        /// <summary>
        /// [ID(2)]
        /// public int Count { get; }
        /// </summary>
        [DispId(2)]
        int Count { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// [ID(3)]
        /// public IFEComposites Grouped { get; }
        /// </summary>
        [DispId(3)]
        IFEComposites Grouped { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComposite get_Item([In] int lIndex);

        /// <summary>
        /// Position and id are separate integers here: get_Item and Remove take a position, while
        /// get_ItemById, GetCompositeObj and RemoveById take an id. Passing one where the other is
        /// expected returns or removes a different entry, with no compile-time warning.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComposite get_ItemById([In] int lId);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEComposite GetCompositeObj([In] int lId);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int lIndex);

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveById([In] int lId);
    }
}
