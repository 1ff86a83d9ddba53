/*
 * Declares the COM interface for reading tessellated mesh data. Three size properties are paired
 * with three copy methods: vertices and normals are copied into caller-owned float arrays, and
 * indices into a uint array.
 */
#pragma warning disable 1591
namespace WelsaFen.Adapter.BRep.COM
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  [ComImport()]
  [Guid("0E88626E-9BA1-41FA-A3A7-FC447C5F162C")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsTessellationDataCOM
  {
    
    uint VerticesSize
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    uint NormalsSize
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    uint IndicesSize
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// No SizeParamIndex links verticesSize to the array, so the caller sets the array's length
    /// itself. The marshaler pins a float array and the native side writes straight into it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Vertices([In] uint verticesSize, [Out, MarshalAs(UnmanagedType.LPArray)] float[] vertices);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Normals([In] uint normalsSize, [Out, MarshalAs(UnmanagedType.LPArray)] float[] normals);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get_Indices([In] uint indicesSize, [Out, MarshalAs(UnmanagedType.LPArray)] uint[] indices);
  }
}
#pragma warning restore 1591
