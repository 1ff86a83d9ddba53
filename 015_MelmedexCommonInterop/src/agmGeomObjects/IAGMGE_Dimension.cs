/*
 * Binds a COM dimension that reports its type and numeric value and reads or moves its 2D label
 * location. It also fills a facets object for rubber-band display at a given location and gets or
 * sets an integer reference and a display flag.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("4ecf38ae-6415-46ac-8225-219ae538ef8a")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Dimension
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void identify(out agmTypes.ans_constraint_type objType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getValue(out double _value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDimLoc([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] loc);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setDimLoc([In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] loc);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void accessDimRubberBandingFacets([In] [MarshalAs(UnmanagedType.Interface)] IAGMGE_Facets facets, [In] ref double loc);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getReference(out int _ref);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setReference([In] int _ref);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setNoDisplay([In] int disp);
  }
}
