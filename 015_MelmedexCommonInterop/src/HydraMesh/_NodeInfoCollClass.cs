/*
 * Declares a creatable COM class for a collection of node info records keyed by ulong id,
 * implementing both INodeInfoColl and IBaseInfoColl. All members are extern calls forwarded to the
 * COM object. Records are read either through IntPtr out-buffers, which are hidden from the
 * editor, or as NodeInfo values returned directly. A cursor driven by IterReset, IterNext and
 * IsIterValid walks the items.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    ///Managed interface definition for interop class NodeInfoColl.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("A9667B7B-68E2-41E6-A3D8-97F2973E56C1"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _NodeInfoCollClass : Melmedex.Common.Interop.HydraMesh.INodeInfoColl, Melmedex.Common.Interop.HydraMesh.IBaseInfoColl
    {

        /// <summary>
        /// Count returns a ulong. Ids and indexes are also both ulong, so an id and a position can
        /// be swapped without any compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern ulong Count();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Remove([In] ulong id);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// The class has no fields, so the cursor used by IterReset, IterNext, IsIterValid and
        /// CurrentItem lives in the COM object. That cursor is shared by all code using the same
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void IterReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void IterNext();
        /// <summary>
        /// IsIterValid reports its result through an out int flag rather than a bool return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void IsIterValid(out int isValid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IAnsMINTColl idList);
        /// <summary>
        /// The IntPtr is passed by value, so [Out] lets the COM side write only through the address
        /// supplied. The caller must provide and own memory large enough for the result, and the
        /// same holds for ItemById, CurrentItem and ItemAtIndex.
        /// </summary>
        [DispId(10), EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitInstance([In] ulong id, [Out] IntPtr ppNodeInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Insert([In] ref Melmedex.Common.Interop.HydraMesh.NodeInfo pNodeInfo);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void ItemById([In] ulong id, [Out] IntPtr ppNodeInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void CurrentItem([Out] IntPtr ppNodeInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void ItemAtIndex([In] ulong index, [Out] IntPtr ppNodeInfo);
        /// <summary>
        /// InfoAtIndex and InfoById return the NodeInfo struct by value. This gives the caller a
        /// managed copy without the pointer handling that ItemAtIndex and ItemById need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.NodeInfo InfoAtIndex([In] ulong index);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.NodeInfo InfoById([In] ulong id);
    }
}
