namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  
  
  /// <summary>
  /// Dual interface that also supports foreach through the DispId -4 enumerator.
  /// </summary>
  [ComImport()]
  [Guid("04f0e612-84c4-4c38-9630-9632cd2965bb")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrVertexColl : System.Collections.IEnumerable
  {
    
    /// <summary>
    ///The number of vertices in the collection.
    ///</summary>
    [DispId(1)]
    uint Count
    {
      // Count is unsigned; guard before subtracting one from it when it is zero.
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    ///Adds the specified vertex to the end of the collection.  No
    ///checking is performed to determine if this vertex already exists
    ///in the collection.
    ///</summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddVertex([MarshalAs(UnmanagedType.Interface)] IABrVertex piVertex);
    
    /// <summary>
    ///Retrieves the indexed vertex from the collection.
    ///</summary>
    [DispId(0)]
    IABrVertex this[[In()] uint lNum]
    {
      // Index lNum is a uint; DispId 0 makes this the default member for script callers.
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    /// DispId -4 is the standard NewEnum id; the custom marshaler wraps the native IEnumVARIANT as
    /// an IEnumerator.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshal" +
        "er, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
        "1d50a3a")]
    System.Collections.IEnumerator GetEnumerator();
  }
}
