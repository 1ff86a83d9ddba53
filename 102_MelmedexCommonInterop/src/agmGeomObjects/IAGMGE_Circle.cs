/*
 * Reads a native circle's 2D centre, its radius, and an angle pair with a full-circle flag, each
 * written into caller-owned storage through COM.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("a9f664c7-0f21-4ed9-b5d6-3fe7788acdaa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Circle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCenter([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRadius([In, Out] ref double radius);
        /// <summary>
        /// All three are ref parameters, so C# requires the caller to initialise the variables
        /// before the call even though they carry the results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAngles([In, Out] ref double alpha, [In, Out] ref double beta, [In, Out] ref int isFullCircle);
    }
}
