/*
 * Carries fifteen doubles inline as a fixed-length array for native marshalling.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicStrPressure
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]

    public double[] Pressure;
}
