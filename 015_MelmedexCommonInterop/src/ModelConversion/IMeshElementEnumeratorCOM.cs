using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Mesh element enumerator interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("d9fd21d3-177a-43b4-9b60-158beebcc7ad")]
  public interface IMeshElementEnumeratorCOM
  {
    /// <summary>
    /// Number of elements
    /// </summary>
    int Count
    {
      // Count can be read without moving the enumerator.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Returns true if it is possible to move to next element. false otherwise.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool Next();

    /// <summary>
    /// Reset enumerator
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    /// <summary>
    /// Get the current element
    /// </summary>
    MeshElement Current
    {
      // Current is returned by value as a MeshElement struct, so editing the copy does not change
      // the mesh.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }
  }
}
