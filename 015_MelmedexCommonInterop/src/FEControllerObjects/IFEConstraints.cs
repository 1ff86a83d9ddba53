/*
 * Declares the COM collection of constraints, whose items are reached by position or id, filtered
 * by set into another collection, and changed through adding, clearing and removal by position or
 * id. The collection also has a Set property of its own. The runtime forwards each call to the COM
 * object that owns the items.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E5F32F4D-1DEC-41DF-AB42-C37631A7FCE2"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEConstraints
    {
        /// <summary>
        /// [ID(1)]
        /// public int Count { get; }
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraint get_Item([In] int lIndex);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraint get_ItemById([In] int lId);

        /// <summary>
        /// This returns another IFEConstraints instead of an array, so the result supports the same
        /// lookups and removals. Which constraints belong to the given set is decided by the COM
        /// object.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEConstraints get_ConstraintsInSet([In] int lId);

        /// <summary>
        /// [ID(5)]
        /// public int Set { get; set; }
        /// </summary>
        [DispId(5)]
        int Set { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEConstraint pIFEConstraint);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();

        /// <summary>
        /// This method returns its result through an out parameter, as GetConstraintEquationObj
        /// does, while get_ItemById returns its result directly.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetConstraintObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEConstraint ppIFEConstraint);

        /// <summary>
        /// Remove takes a position and RemoveById takes an id; both are plain ints, so mixing them
        /// up compiles but removes a different entry.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int lIndex);

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveById([In] int lId);
    }
}
