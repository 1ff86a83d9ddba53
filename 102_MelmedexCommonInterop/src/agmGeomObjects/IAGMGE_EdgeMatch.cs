/*
 * Returns, from a native edge-match object, a count of matching edges and a raw pointer to them.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("03d7846b-0c23-4aff-8a77-c67be601c3b6")]
    public interface IAGMGE_EdgeMatch
    {
        /// <summary>
        /// Only the address crosses the boundary, so read the items with Marshal using the native
        /// layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMatchingEdges([In, Out] ref int n_matches, out IntPtr matches);
    }
}
