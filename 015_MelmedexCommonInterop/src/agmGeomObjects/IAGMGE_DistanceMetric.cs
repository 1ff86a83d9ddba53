/*
 * Binds a COM metric that returns a distance between two integer sets, each given as a size and a
 * reference to its first element.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("625ce51c-e545-49d8-aa5a-88b775a1c5af")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_DistanceMetric
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetDistance([In] int sizeA, [In] ref int setA, [In] int sizeB, [In] ref int setB, out double distance);
  }
}
