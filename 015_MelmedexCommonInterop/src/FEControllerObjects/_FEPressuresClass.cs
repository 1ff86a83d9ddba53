/*
 * Wraps the native collection of pressure loads, which carries a Set number of its own alongside
 * the per-pressure Set. Pressures are read by position or identifier, added, and cleared. They are
 * removed either by position through Remove or by identifier through RemoveById.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("92e91572-426d-41ad-ad68-e5f356be4559"), ClassInterface(ClassInterfaceType.None)]
    public class _FEPressuresClass : IFEPressures
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEPressure get_Item([In] int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEPressure get_ItemById([In] int lId);
        [DispId(4)]
        public virtual extern int Set { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEPressure pIFEPressure);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Unlike the getters above, GetPressureObj hands back the pressure through an out
        /// parameter instead of a return value. The caller reads ppIFEPressure after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void GetPressureObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEPressure ppIFEPressure);
        /// <summary>
        /// Remove takes a position like get_Item, while RemoveById takes an identifier like
        /// get_ItemById.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Remove([In] int lIndex);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveById([In] int lId);
    }
}
