/*
 * Wraps a COM collection of IFEBendProperties objects, created from the class GUID. Every member
 * is an extern stub that the runtime forwards to the COM object. Items are read by position
 * through get_Item or by id through get_ItemById and GetBendPropertiesObj. The only member
 * declared here that takes items out is Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface((short) 0), TypeLibType((short) 2), Guid("b6b6c90c-4455-4fa3-84db-99f889753313"), ComImport]
    public class _FEBendPropertiesSetClass : IFEBendPropertiesSet
    {
        /// <summary>
        /// get_AllEqualTo and Grouped both return IFEBendPropertiesSet. Their results can therefore
        /// be queried again with Count, get_Item and the other members of this interface.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBendPropertiesSet get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBendProperties pIFEBendProperties);
        [DispId(2)]
        public virtual extern int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBendProperties get_Item([In] int lIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBendProperties get_ItemById([In] int lId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBendProperties pIFEBendProperties);
        /// <summary>
        /// Grouped is read-only, and each read is a COM call that returns a fresh interface pointer
        /// to marshal.
        /// </summary>
        [DispId(6)]
        public virtual extern IFEBendPropertiesSet Grouped { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBendProperties pIFEBendProperties);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        /// <summary>
        /// GetBendPropertiesObj takes an id, as get_ItemById does, and not a position.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBendProperties GetBendPropertiesObj([In] int lId);
    }
}
