/*
 * Wraps a native COM node collection for managed callers. Each member is an extern call that the
 * runtime forwards to the coclass registered under the Guid, so no logic runs in C#. Nodes are
 * fetched by position or by identifier, added one at a time, and removed only all together through
 * Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("f3089ba8-2853-416a-b7aa-73a1c1459229"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FENodeCollectionClass : IFENodeCollection
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFENode get_Item([In] int lNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFENode get_ItemById([In] int lId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFENode pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Clear();
    }
}
