using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Stand-in for the Stride kernel's members that the Stride translator calls: partner lookup,
/// refaceting, lightweight/heavyweight conversion, the solution structure reader, the bundle and
/// project writers, and the master body of a solution node. The kernel is not here: no body is
/// refaceted or converted (null results, which the translator reports as failures), only a missing
/// or empty file is read, a file is written only when it holds no bodies, and no solution is open,
/// so no node has a master body.
/// </summary>
public partial class StrideUtils
{
    /// <summary>
    /// True when the two nodes of the solution share one master; without the kernel no solution is
    /// open, so nodes of different keys are never partners.
    /// </summary>
    public static bool ArePartners(uint solutionKey, uint key, uint otherKey)
    {
        return key == otherKey;
    }

    /// <summary>
    /// True when the body is held wholly in the Stride kernel (no Parasolid data of its own); a body
    /// made here never is.
    /// </summary>
    public static bool IsFullStride(IStrideBody strideBody)
    {
        return false;
    }

    /// <summary>
    /// The bodies faceted again with their tessellation settings; null when the kernel could not
    /// do it.
    /// </summary>
    public static IList<IStrideBody> Refacet(IList<Pair<IStrideBody, TessellationInfo>> bodies, ProgressTrackerTask progressTask)
    {
        return null;
    }

    /// <summary>
    /// The heavyweight bodies of the lightweight ones, with the body, face and edge maps from old to
    /// new; null when the kernel could not convert them.
    /// </summary>
    public static ICollection<ISolidBody> ConvertStrideToHeavy(IList<ISolidBody> lightBodies, ProgressTrackerTask progressTask,
        ref Dictionary<ISolidBody, ISolidBody> bodyMap, ref Dictionary<IFace, IFace> faceMap, ref Dictionary<IEdge, IEdge> edgeMap, bool keepStride)
    {
        return null;
    }

    /// <summary>
    /// The lightweight bodies of the heavyweight ones, with the body, face and edge maps from old to
    /// new; null when the kernel could not convert them.
    /// </summary>
    public static ICollection<ISolidBody> ConvertHeavyToStride(IList<ISolidBody> heavyBodies, ProgressTrackerTask progressTask,
        ref Dictionary<ISolidBody, ISolidBody> bodyMap, ref Dictionary<IFace, IFace> faceMap, ref Dictionary<IEdge, IEdge> edgeMap)
    {
        return null;
    }

    /// <summary>
    /// The structure (assembly tree) of the solution file at path; null when there is no solution
    /// in it.
    /// </summary>
    public static IStructureNode LoadSolutionStructure(string path, string reportFile)
    {
        if (File.Exists(path) && new FileInfo(path).Length > 0)
        {
            throw new NotSupportedException("The Stride kernel is not available to read " + path + ".");
        }
        return null;
    }

    /// <summary>
    /// Writes the bodies of each named part to a new Stride bundle file at path.
    /// </summary>
    public static void SaveStrideBundle(IList<Pair<string, IList<IStrideBody>>> partBodies, string path)
    {
        ThrowIfAnyBody(partBodies);
        File.WriteAllBytes(path, new byte[0]);
    }

    /// <summary>
    /// Writes the bodies of each named part, with the recipe of the project's structure, to a new
    /// Stride project file at path.
    /// </summary>
    public static void SaveStrideProject(IList<Pair<string, IList<IStrideBody>>> partBodies, Stream recipe, string path)
    {
        ThrowIfAnyBody(partBodies);
        File.WriteAllBytes(path, new byte[0]);
    }

    /// <summary>
    /// The master body of the node of the open solution; null when no solution is open.
    /// </summary>
    public static IStrideBody GetMasterBody(uint solutionKey, uint key, bool withFlag)
    {
        return null;
    }

    private static void ThrowIfAnyBody(IList<Pair<string, IList<IStrideBody>>> partBodies)
    {
        foreach (Pair<string, IList<IStrideBody>> part in partBodies)
        {
            if (part.Second.Count > 0)
            {
                throw new NotSupportedException("The Stride kernel is not available to write lightweight bodies.");
            }
        }
    }
}
