/*
 * Exposes a native constraint's kind through identify and the edges it involves. getNumEdges gives
 * the edge count, and getEdge returns one edge per unsigned index.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("c3efbc9b-7f0d-4784-8976-a1df5944e64c")]
    public interface IAGMGE_Constraint
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void identify(out melviren_constraint_type objType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEdges(out uint nEdges);
        /// <summary>
        /// ppEdge is returned as a COM interface pointer, so the runtime wraps it for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdge([In] uint index, [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Edge ppEdge);
    }
}
