/*
 * Wraps a COM coclass as a collection of IFEBeamProperties objects. Instances are created through
 * COM from the class GUID. Every member is an extern stub whose body the runtime supplies by
 * forwarding the call to the COM object. Items are reached by position, by id, or by asking
 * get_IndexOf for an object's position number. get_AllEqualTo and Grouped hand back another set of
 * the same interface.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes `new` create the COM object registered under that class id.
    /// ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated and callers
    /// work through IFEBeamPropertiesSet.
    /// </summary>
    [ComImport, Guid("735dccce-464e-4f95-ac3e-cf34bba2893f"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _FEBeamPropertiesSetClass : IFEBeamPropertiesSet
    {
        /// <summary>
        /// Returns another IFEBeamPropertiesSet rather than a list, so its result can be counted,
        /// indexed or filtered again through the same members.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamPropertiesSet get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);
        [DispId(2)]
        public virtual extern int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3)]
        public virtual extern IFEBeamPropertiesSet Grouped { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamProperties get_Item([In] int lIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamProperties get_ItemById([In] int lId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEBeamProperties GetBeamPropertiesObj([In] int lId);
        /// <summary>
        /// Each DispId here must match the COM class's type library, because late-bound callers
        /// dispatch by these numbers and not by name. Remove takes a position like get_Item, while
        /// RemoveById takes an id like get_ItemById.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int lIndex);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveById([In] int lId);
    }
}
