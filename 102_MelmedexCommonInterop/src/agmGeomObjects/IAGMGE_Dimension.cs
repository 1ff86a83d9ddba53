/*
 * Gives access to a native dimension's constraint type, its numeric value, and a 2D placement
 * point that can be read and written. It also exposes a reference value, a display switch, and
 * rubber-band facets drawn into a caller-supplied IAGMGE_Facets object.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4ecf38ae-6415-46ac-8225-219ae538ef8a")]
    public interface IAGMGE_Dimension
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void identify(out melviren_constraint_type objType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(out double _value);
        /// <summary>
        /// Both location calls marshal exactly two doubles, so pass an array of length two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDimLoc([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] loc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDimLoc([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] loc);
        /// <summary>
        /// loc is passed by reference, so the native side receives the address of a single double
        /// rather than a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void accessDimRubberBandingFacets([In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Facets facets, [In] ref double loc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReference(out int _ref);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReference([In] int _ref);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNoDisplay([In] int disp);
    }
}
