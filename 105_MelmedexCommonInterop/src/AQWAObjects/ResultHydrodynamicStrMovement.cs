/*
 * Carries three doubles inline as a fixed-length array when marshalled to native memory.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct ResultHydrodynamicStrMovement
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]

    public double[] Movement;
}
