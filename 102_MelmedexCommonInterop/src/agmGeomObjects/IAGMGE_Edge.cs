/*
 * Describes a native 2D edge through COM: topology type, centre, length, end points, bounding box
 * and parameter range. It also evaluates the edge at a parameter, projects a point onto the curve,
 * and returns the sketch and plane that own the edge. Most results land in caller-allocated
 * two-element arrays or idlDSGePoint2d structs, while alignEdgeToPosAxis and getEnds3d use
 * three-element arrays.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using Melmedex.Common.Interop.idldsgelib;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("529a44ff-9221-4ac8-8137-cd72b0bd3294"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Edge
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopoType([In, Out] ref ansTopoType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCenter([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] xy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLength([In, Out] ref double length);
        /// <summary>
        /// basePt and endPt each need a caller-allocated array of two doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void basePt([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] xy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void endPt([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] xy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void alignEdgeToPosAxis([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] origin, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] vec);
        /// <summary>
        /// The caller supplies a buffer of 0x80 (128) sbytes for the identifier, and SizeConst
        /// fixes that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFullId([In, MarshalAs(UnmanagedType.LPArray, SizeConst=0x80)] sbyte[] str);
        /// <summary>
        /// This method is hidden from IntelliSense and takes no arguments, but its slot must stay
        /// here. Removing it would shift every later method onto the wrong vtable entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getEdgeFacets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEnds3d([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] start, [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] end);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get2dBoundBox(out idlDSGePoint2d pMin, out idlDSGePoint2d pMax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getParameters(out double sbegin, out double send);
        /// <summary>
        /// The parameter is passed by reference. pointOut and FirstDir must each be two-element
        /// arrays allocated by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void evaluateFirstDir([In] ref double parameter, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] pointOut, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] FirstDir);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void evaluatePosition([In] ref double parameter, out idlDSGePoint2d pointOut);
        /// <summary>
        /// Both input points go by reference as structs. The call returns the curve parameter and
        /// the matching point on the curve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void projectPoint([In] ref idlDSGePoint2d pointIn, [In] ref idlDSGePoint2d helpPoint, out double parameter, out idlDSGePoint2d pointOnCurve);
        /// <summary>
        /// The sketch reference is in/out, as is the plane reference in getOwnerPlane. The caller
        /// passes a variable that the call may replace with a wrapped COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOwnerSketch([In, Out, MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FSketch sketch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOwnerPlane([In, Out, MarshalAs(UnmanagedType.Interface)] ref IAGMGE_FPlane plane);
    }
}
