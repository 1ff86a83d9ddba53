/*
 * Declares a vtable-only COM interface in which every member returns its result through an out
 * parameter. It yields two cell collections, two integer counts, a suppression flag, a lost-edge
 * count, and the original boundary for a given cell ID.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.GarveVan;
  
  
  [ComImport()]
  [Guid("e0ca2d49-ad96-446a-bcec-5d5714d264a8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrVirtualCell
  {
    
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);
    
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNumCells(out int numCells);
    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetIsSuppressed(out int bIsSuppressed);
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNumVCells(out int numVCells);
    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetVirtualCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);
    
    /// <summary>
    /// Given cId, both boundary parts come back together in one call, as two out IAnsVARIANTColl
    /// references.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetOriginalBoundary([In()] uint cId, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiEdges, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiVertices);
    
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNoLostEdges(out uint nLost);
  }
}
