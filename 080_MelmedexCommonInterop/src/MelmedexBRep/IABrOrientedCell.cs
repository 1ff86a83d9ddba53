/*
 * Pairs a topological cell with a sense value, and both can be read and written through a COM dual
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    [Guid("d308f49a-691c-467d-8a5f-460f4a15c255")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCell
    {
        /// <summary>
        /// Typed only as object and marshaled as IDispatch in both directions. A value assigned
        /// here must therefore be a COM object that exposes IDispatch, and readers cast the result
        /// to the cell interface they expect.
        /// </summary>
        [DispId(1)]
        object Cell
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Kept as a plain uint next to the cell and passed unchanged across the boundary.
        /// </summary>
        [DispId(2)]
        uint Sense
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
}
