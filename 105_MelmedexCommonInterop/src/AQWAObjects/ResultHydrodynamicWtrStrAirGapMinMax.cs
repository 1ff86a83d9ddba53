/*
 * Carries twenty-eight distance doubles inline as one fixed-length marshalled array.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicWtrStrAirGapMinMax
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]

    public double[] Distance;
}
