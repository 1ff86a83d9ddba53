/*
 * Wraps a creatable COM collection of ICAEEdge items with a read-only Count, an indexer and Add.
 * The members are extern and forward to the object, and their DispIds give IDispatch callers the
 * same entry points.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEEdgesClass represents COM component CAEEdges.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("84314828-f812-42fa-899a-bd5492e55b6f")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEEdgesClass : ICAEEdges {
        [DispId(1)]
        public virtual extern uint Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 marks the indexer as the default member, so late-bound callers can index the
        /// collection directly; lNum is a uint, so a negative position cannot be passed.
        /// </summary>
        [DispId(0)]
        public virtual extern ICAEEdge this[[In] uint lNum] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ICAEEdge piParam);
    }
}
