using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Mesh node enumerator interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("166e2222-22ea-422d-b0ce-8ef91a0a3b82")]
  public interface IMeshNodeEnumeratorCOM
  {
    /// <summary>
    /// Number of Nodes
    /// </summary>
    int Count
    {
      // Count can be read without moving the enumerator.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }
    /// <summary>
    /// Returns true if it is possible to move to next Node. false otherwise.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool Next();

    /// <summary>
    /// Reset enumerator
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    /// <summary>
    /// Current value
    /// </summary>
    MeshNode Current
    {
      // Current is returned by value as a MeshNode struct, so editing the copy does not change the
      // mesh.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }
  }

}
