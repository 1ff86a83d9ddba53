/*
 * Carries fifteen pressure-amplitude doubles inline as one fixed-length marshalled array.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicStrPressureAmp
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]

    public double[] PressureAmp;
}
