/*
 * Carries seven doubles inline as a fixed-length array for native marshalling.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicWtrMovementAmp
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]

    public double[] MovementAmp;
}
