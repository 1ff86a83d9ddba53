/*
 * Binds a COM constraint that reports its constraint type and the edges it involves, which are
 * read as a count and then by index.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("c3efbc9b-7f0d-4784-8976-a1df5944e64c")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Constraint
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void identify(out agmTypes.ans_constraint_type objType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumEdges(out uint nEdges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEdge([In] uint index, [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Edge ppEdge);
  }
}
