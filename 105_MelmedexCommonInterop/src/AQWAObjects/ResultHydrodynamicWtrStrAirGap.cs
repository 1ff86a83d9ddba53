/*
 * Carries fourteen distance doubles inline as one fixed-length marshalled array.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicWtrStrAirGap
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]

    public double[] Distance;
}
