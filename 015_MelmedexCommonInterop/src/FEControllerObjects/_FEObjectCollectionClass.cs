/*
 * Wraps a native COM collection of untyped objects held as IUnknown pointers, unlike the typed
 * sibling collections. Callers add and remove entries by passing the object itself, read entries
 * by position, and test membership with get_Find.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("829bfc3a-5e2a-4508-86ba-f00c873b2c42"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _FEObjectCollectionClass : IFEObjectCollection
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Membership comes back through the ref flag rather than a return value. The caller passes
        /// an assigned bool and reads it after the call.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_Find([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, ref bool pFlag);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object get_Item([In] int lIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
    }
}
