/*
 * Loads and saves mesh files and runs meshing operations on facet bodies. The two loaders return
 * face ranges and a flat float array of vertex positions, and take a caller-supplied list for
 * object or zone names. SaveMsh takes face and edge zone names alongside lists of facet or edge
 * index sets. Shrinkwrap, tet mesh and lattice creation report success as a bool and return their
 * results through out arrays.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IFMModeler
    {
        bool LoadFmd( string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> objectNames );
        bool LoadMsh( string filename, out int[] faceRanges, out float[] vertexPositions, IList<string> zoneNames );
        bool SaveMsh( string filename, IFacetBody cm, string objectName, IList<string> faceZoneNames, IList<HashSet<int>> facetIndicesList, IList<string> edgeZoneNames, IList<HashSet<int>> edgeIndicesList );
        bool ShrinkwrapInternal( IFacetBody cm, ICollection<int> selectedFacets, ICollection<int> selectedFeatureEdges, double min, double max, double secondarySelectionGapSize, bool useFeatureAngle, double featureAngle, double maxFeatureAngle, double curvatureAngle, List<int[]> zoneFacets, IProgressTrackerTask progressTracker, out float[] vertexPositions );
        bool CreateTetMeshInternal( IFacetBody cm, double size, bool internalOnly, out float[] vertexPositions, out int boundaryRange );
        bool CreateLatticeTetLatticeInternal( IFacetBody cm, double size, bool internalOnly, out int boundaryRange, out float[] uniqueVertices, out int[] edgeIndices );
    }
}
