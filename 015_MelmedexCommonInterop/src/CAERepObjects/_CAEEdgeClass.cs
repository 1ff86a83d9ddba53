/*
 * Wraps a creatable COM edge object whose single member, the read-only Nodes collection, is
 * returned as an ICAENodes interface. The DispId of 1 on both the property and its getter lets
 * late-bound IDispatch callers reach the same member.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEEdgeClass represents COM component CAEEdge.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4b313e24-1e2f-4e17-93c5-f6fa1e2d7d50")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEEdgeClass : ICAEEdge {
        [DispId(1)]
        public virtual extern ICAENodes Nodes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
