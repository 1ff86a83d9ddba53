/*
 * Wraps the native collection of result records. Results are read by position or by identifier,
 * added, cleared, and looked up again by identifier through GetResultObj. GenerateUniqueId returns
 * an identifier produced on the native side. Unlike the plot and pressure collections, no removal
 * method is declared, so a result leaves only through Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("c7893ecc-5653-4fc9-9743-7692ca93ade1"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _FEResultsClass : IFEResults
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEResult get_Item([In] int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEResult get_ItemById([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEResult pIFEResult);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// GetResultObj returns its result directly, whereas the pressure collection's equivalent
        /// uses an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEResult GetResultObj([In] int lId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GenerateUniqueId();
    }
}
