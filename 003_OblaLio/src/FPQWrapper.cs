using System.Collections.Generic;
using OblaLio.Modeler;

/// <summary>
/// The ACIS modeler's fast proximity queries (FPQ) that AcisModeler calls, and the FPQ mesh session the debug
/// FPQ command drives (global meshes from bodies, clash, T/X-junctions, wire embedding). The kernel is a
/// stand-in: the session finds nothing and changes nothing.
/// </summary>
internal class FPQWrapper
{
    /// <summary>
    /// Starts an FPQ session over the bodies (each with the tracker of its nominal body), meshed with facets whose
    /// sides are at most maxSide.
    /// </summary>
    public FPQWrapper(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double maxSide)
    {
    }

    /// <summary>Meshes the session's bodies into the kernel's global meshes; with the kernel a stand-in none are made.</summary>
    public void GenerateGlobalMeshesFromBodies()
    {
    }

    /// <summary>Clashes the global meshes' facets with each other; no meshes, no clashes.</summary>
    public void ClashMeshes(bool clashPolyLines)
    {
    }

    /// <summary>Finds the T-junctions of the clashed meshes; none without the kernel.</summary>
    public void FindTJunctions()
    {
    }

    /// <summary>Projects the found T-junctions onto the meshes; none found, nothing projected.</summary>
    public void ProjectTJunctions()
    {
    }

    /// <summary>Finds the X-junctions of the clashed meshes; none without the kernel.</summary>
    public void FindXJunctions()
    {
    }

    /// <summary>The number of wires the junctions left to embed: none without the kernel.</summary>
    public int NumberOfWiresToEmbed()
    {
        return 0;
    }

    /// <summary>Embeds the wires into the meshes; there are none.</summary>
    public void EmbedWires()
    {
    }

    /// <summary>
    /// Stitches the bodies' edges within the tolerance so that touching edges become conformal; the kernel's
    /// proximity query finds them, and with the kernel a stand-in none are found: nothing stitched, false.
    /// </summary>
    public static bool MakeBodyEdgesConformal(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double stitchTol)
    {
        return false;
    }
}
