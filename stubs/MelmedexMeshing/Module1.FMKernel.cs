// Stand-in for the native meshing kernel's (FM kernel) entry points that 115's glue calls. The kernel is not here:
// it does not start, so FMModeler.Start makes no modeler; its file and mesh operations fail and give nothing.
using System.Collections.Generic;
using OblaLio;
using OblaLio.Modeler;

internal unsafe partial class Module1
{
    internal static bool StartKernel(bool a0) { return false; }
    internal static bool StopKernel(bool a0) { return true; }

    internal static bool FMLoadFmd(string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> objectNames)
    {
        faceRanges = null;
        vertexPositions = null;
        return false;
    }

    internal static bool FMLoadMsh(string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> zoneNames)
    {
        faceRanges = null;
        vertexPositions = null;
        return false;
    }

    internal static bool FMSaveMsh(string filename, IFacetBody cm, string objectName, IList<string> faceZoneNames, IList<HashSet<int>> facetIndicesList, IList<string> edgeZoneNames, IList<HashSet<int>> edgeIndicesList)
    {
        return false;
    }

    internal static bool FMShrinkwrap(IFacetBody cm, ICollection<int> selectedFacets, ICollection<int> selectedFeatureEdges, double min, double max, double secondarySelectionGapSize, bool useFeatureAngle, double featureAngle, double maxFeatureAngle, double curvatureAngle, List<int[]> zoneFacets, IProgressTrackerTask progressTracker, out float[] vertexPositions)
    {
        vertexPositions = null;
        return false;
    }

    internal static bool FMCreateTetMesh(IFacetBody cm, double size, bool internalOnly, out float[] vertexPositions, out int boundaryRange)
    {
        vertexPositions = null;
        boundaryRange = 0;
        return false;
    }

    internal static bool FMCreateLatticeTetLattice(IFacetBody cm, double size, bool internalOnly, out int boundaryRange, out float[] uniqueVertices, out int[] edgeIndices)
    {
        boundaryRange = 0;
        uniqueVertices = null;
        edgeIndices = null;
        return false;
    }
}
