/*
 * Wraps a COM collection of IFEBody objects that also reports totals across its bodies and looks
 * bodies up by keys other than their own id. Every member is an extern stub the runtime forwards
 * to the COM object. Bodies are reached by position, by id, by a part id and body id pair, or by
 * an element id. Model can only be written, while NumNodes and NumElements are read-only counts
 * returned by the COM object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 2), ClassInterface((short) 0), Guid("24a25bfc-5cea-4a2e-8eb3-723e3a6f7bbe"), ComImport]
    public class _FEBodiesClass : IFEBodies
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBody get_Item([In] int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBody get_ItemById([In] int lId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBody pIFEBody);
        /// <summary>
        /// get_ItemByPartAndBodyId needs both numbers, in this order: part id first, then body id.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBody get_ItemByPartAndBodyId([In] int lPartId, [In] int lBodyId);
        /// <summary>
        /// Model has only a setter, so managed code can hand a model to the collection but can't
        /// read it back through this class.
        /// </summary>
        [DispId(6)]
        public virtual extern IFEModel Model { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(7)]
        public virtual extern int NumNodes { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(8)]
        public virtual extern int NumElements { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBody pIFEBody);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int lIndex);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBodies get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBody pIFEBody);
        [DispId(13)]
        public virtual extern IFEBodies Grouped { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// GenerateUniqueId takes no arguments, so the int it returns comes from the COM object's
        /// own state.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GenerateUniqueId();
        /// <summary>
        /// DispIds 0x10 and 0x11 are hexadecimal for 16 and 17. Both element lookups take the same
        /// lelId value; this one returns an IFEElementAttributes and the next returns an IFEBody.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEElementAttributes get_ElementAttributesByElementId([In] int lelId);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBody get_ItemByElementId([In] int lelId);
    }
}
