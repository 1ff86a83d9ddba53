/*
 * Wraps a COM collection of IFEBeamSection objects; its extern members are forwarded by the
 * runtime to the COM object, which is created from the class GUID. Items are reached by position
 * through get_Item and Remove, and by id through get_ItemById, GetBeamSectionObj and RemoveById.
 * get_IndexOf maps an object back to a position number.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4f87aa69-d536-45ea-82a4-5dcb1486d591"), ClassInterface((short) 0), TypeLibType((short) 2)]
    public class _FEBeamSectionSetClass : IFEBeamSectionSet
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// get_IndexOf passes the section as a COM interface pointer and returns an int. The value
        /// returned for a section that is not in the set is decided by the COM object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamSection get_Item([In] int lIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamSection get_ItemById([In] int lId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBeamSection pIFEBeamSection);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamSection GetBeamSectionObj([In] int lId);
        /// <summary>
        /// Remove and RemoveById take different keys, a position and an id. An id passed to Remove
        /// is read as a position and addresses whatever item sits there.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int lIndex);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveById([In] int lId);
    }
}
