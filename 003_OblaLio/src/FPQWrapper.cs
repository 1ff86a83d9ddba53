using System.Collections.Generic;
using OblaLio.Modeler;

/// <summary>
/// The ACIS modeler's fast proximity queries (FPQ) that AcisModeler calls.
/// </summary>
internal static class FPQWrapper
{
    /// <summary>
    /// Stitches the bodies' edges within the tolerance so that touching edges become conformal; the kernel's
    /// proximity query finds them, and with the kernel a stand-in none are found: nothing stitched, false.
    /// </summary>
    public static bool MakeBodyEdgesConformal(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double stitchTol)
    {
        return false;
    }
}
