/*
 * Binds a COM object that lists matching edges as an in-out count plus a native pointer, which has
 * to be read with Marshal.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("03d7846b-0c23-4aff-8a77-c67be601c3b6")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_EdgeMatch
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMatchingEdges([In] [Out] ref int n_matches, out IntPtr matches);
  }
}
