/*
 * Declares a dual COM interface for a vertex: its ID, its position as an IAnsXYZ, edge, face and
 * surface-body collections, and its cell class. Tolerance is the only writable property. IsEqual
 * takes its own tolerance argument, separate from that stored property.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.MelmedexBRepTypes;
  using Melmedex.Common.Interop.GarveVan;
  
  
  [ComImport()]
  [Guid("7d6c73d9-9028-41b5-9bd4-e37a413b6ccd")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrVertex
  {
    
    [DispId(1)]
    uint Id
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(2)]
    IABrEdgeColl Edges
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(3)]
    IABrFaceColl Faces
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(4)]
    IAnsXYZ Point
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(5)]
    IABrSurfaceBodyColl Bodies
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(6)]
    double Tolerance
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      // The setter's value is marshalled as an input-only double. DispId 6 serves both accessors,
      // as the dispatch property get and put.
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// The bool return uses the default COM-interop marshalling as a VARIANT_BOOL, unlike the int
    /// flags used by the vtable-only interfaces.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsEqual([In()] [MarshalAs(UnmanagedType.Interface)] IABrVertex piOther, [In()] double dTolerance);
    
    [DispId(8)]
    eABrCellClass CellClass
    {
      [DispId(8)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// piExp is passed as a raw IUnknown, so any COM object can be supplied here.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ExportAsBody([In()] [MarshalAs(UnmanagedType.IUnknown)] object piExp);
  }
}
