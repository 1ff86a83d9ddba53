/*
 * Declares a dual COM interface giving read-only access to a node's x, y and z coordinates and its
 * integer index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    [ComImport()]
    [Guid("6d157c33-663c-41bb-840d-1c6a3974bfb2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSNodeAuto {
        [DispId(1)]
        double x { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        double y { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        double z { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// All four members are getters, so nodes cannot be moved or renumbered through this
        /// interface.
        /// </summary>
        [DispId(4)]
        int Index { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
