/*
 * Carries forty-five doubles inline as a fixed-length array for native marshalling.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicWtrMovement
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 45)]

    public double[] Movement;
}
