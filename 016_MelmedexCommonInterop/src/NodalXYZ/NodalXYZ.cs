/*
 * Carries three coordinates as a fixed inline block of three doubles.
 */
namespace Melmedex.Common.Interop.NodalXYZ
{
  using System.Runtime.InteropServices;

  public struct NodalXYZ
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public double[] xyz;
  }
}
