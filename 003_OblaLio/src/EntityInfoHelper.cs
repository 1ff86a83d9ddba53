/*
 * Indexes the topology of a tessellated model for fast lookup. Callers fill dictionaries that
 * relate integer vertex indices to the faces and edges touching them, faces and edges to their
 * vertex index lists, faces to edges, edges to cluster indices, and vertex indices to lists of
 * nearby vertex indices. Bounding boxes for edges and faces are computed on request by following
 * transformed entities back to their master and applying the transform, and can be cached with the
 * Populate methods. Most getters return null or a default value for an absent key rather than
 * throwing. Dispose empties the maps but leaves the TessellationInfo untouched.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

using System;
using System.Collections.Generic;

public class EntityInfoHelper : IDisposable
{
    //---------------------------------------------------------------------------
    /// <summary>
    /// Constructor
    /// </summary>
    //---------------------------------------------------------------------------
    public EntityInfoHelper(TessellationInfo tessellationInfo)
    {
        // The tessellation info is only held here and handed back by GetTessellationInfo; no
        // method in this class reads it.
        m_tessellationInfo = tessellationInfo;
        m_vertIdxToFacesMap = new Dictionary<int, HashSet<IFace>>();
        m_vertIdxToEdgesMap = new Dictionary<int, HashSet<IEdge>>();
        m_faceToVertexIdxsMap = new Dictionary<IFace, List<int>>();
        m_edgeToVertexIdxsMap = new Dictionary<IEdge, List<int>>();
        m_vertToIndexMap = new Dictionary<IVertex, int>();
        m_vertIdxToCloseVertexIdxsMap = new Dictionary<int, List<int>>();
        m_edgeToBBoxMap = new Dictionary<IEdge, Box>();
        m_faceToBBoxMap = new Dictionary<IFace, Box>();
        m_faceToEdgesMap = new Dictionary<IFace, List<IEdge>>();
        m_edgeToClusterIndex = new Dictionary<IEdge, int>();
        m_vertIdxToVertexMap = new Dictionary<int, IVertex>();
        m_faceToFacetsMap = new Dictionary<IFace, List<FacetVertex>>();
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// Destructor
    /// </summary>
    //---------------------------------------------------------------------------
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Clearing drops the references to caller-supplied lists and sets without emptying
            // them, so a caller still holding one keeps its contents.
            m_vertIdxToFacesMap.Clear();
            m_vertIdxToEdgesMap.Clear();
            m_faceToVertexIdxsMap.Clear();
            m_edgeToVertexIdxsMap.Clear();
            m_vertToIndexMap.Clear();
            m_vertIdxToCloseVertexIdxsMap.Clear();
            m_edgeToBBoxMap.Clear();
            m_faceToBBoxMap.Clear();
            m_faceToEdgesMap.Clear();
            m_edgeToClusterIndex.Clear();
            m_vertIdxToVertexMap.Clear();
            m_faceToFacetsMap.Clear();
        }
    }

    public void Dispose()
    {
        // Calling Dispose more than once is harmless, because clearing an already empty dictionary
        // does nothing.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Method to add vertex-face pair
    /// </summary>
    /// <param name="vertexIdx"></param>
    /// <param name="face"></param>
    public void AddVertexFace(int vertexIdx, IFace face)
    {
        HashSet<IFace> existingFaces = null;
        // The set for a vertex is created on first use; being a HashSet, it keeps a single entry
        // when the same face is added twice for one vertex.
        if (!m_vertIdxToFacesMap.TryGetValue(vertexIdx, out existingFaces))
        {
            existingFaces = new HashSet<IFace>();
            m_vertIdxToFacesMap.Add(vertexIdx, existingFaces);
        }
        existingFaces.Add(face);
    }

    /// <summary>
    /// Method to add vertex-edge pair
    /// </summary>
    /// <param name="vertexIdx"></param>
    /// <param name="edge"></param>
    public void AddVertexEdge(int vertexIdx, IEdge edge)
    {
        HashSet<IEdge> existingEdges = null;
        // Same lazy creation as AddVertexFace, so repeated vertex-edge pairs collapse to one
        // entry.
        if (!m_vertIdxToEdgesMap.TryGetValue(vertexIdx, out existingEdges))
        {
            existingEdges = new HashSet<IEdge>();
            m_vertIdxToEdgesMap.Add(vertexIdx, existingEdges);
        }
        existingEdges.Add(edge);
    }

    /// <summary>
    /// Method to add face-vertices pair
    /// </summary>
    /// <param name="face"></param>
    /// <param name="vertexIdxs"></param>
    public void AddFaceVertices(IFace face, List<int> vertexIdxs)
    {
        // Add throws ArgumentException if the face is already registered; the caller's list is
        // stored by reference, so later changes to it show through GetFaceVertexIdxs.
        m_faceToVertexIdxsMap.Add(face, vertexIdxs);
    }

    /// <summary>
    /// Method to add face-edges pair
    /// </summary>
    /// <param name="face"></param>
    /// <param name="edges"></param>
    public void AddFaceEdges(IFace face, List<IEdge> edges)
    {
        // Also throws on a duplicate face, and stores the caller's list by reference.
        m_faceToEdgesMap.Add(face, edges);
    }

    /// <summary>
    /// Method to add edge-vertices pair
    /// </summary>
    /// <param name="edge"></param>
    /// <param name="vertexIdxs"></param>
    public void AddEdgeVertices(IEdge edge, List<int> vertexIdxs)
    {
        // Also throws on a duplicate edge, and stores the caller's list by reference.
        m_edgeToVertexIdxsMap.Add(edge, vertexIdxs);
    }

    /// <summary>
    /// Method to add vertex-close vertices pair
    /// </summary>
    /// <param name="vertexIdx"></param>
    /// <param name="closeVertexIdxs"></param>
    public void AddVertexIdxToCloseVertexIdxs(int vertexIdx, List<int> closeVertexIdxs)
    {
        // Indexer assignment, unlike the Add calls above, replaces any earlier list for the vertex
        // instead of throwing.
        m_vertIdxToCloseVertexIdxsMap[vertexIdx] = closeVertexIdxs;
    }

    public void AddEdgeToClusterIndex(IEdge edge, int clusterIdx)
    {
        // Overwrites any earlier cluster index for the edge.
        m_edgeToClusterIndex[edge] = clusterIdx;
    }

    public List<FacetVertex> GetFaceFacets(IFace face)
    {
        // The indexer throws KeyNotFoundException for a face with no facets stored, unlike the
        // TryGetValue getters below.
        return m_faceToFacetsMap[face];
    }

    public void PopulateEdgeBoundingBox(IEdge edge)
    {
        Box bbox = ComputeEdgeBoundingBox(edge);
        // Add throws if this edge's box was already populated, so each edge can be populated only
        // once.
        m_edgeToBBoxMap.Add(edge, bbox);
    }

    public void PopulateFaceBoundingBox(IFace face)
    {
        Box bbox = ComputeFaceBoundingBox(face);
        m_faceToBBoxMap.Add(face, bbox);
    }

    public Box ComputeEdgeBoundingBox(IEdge edge)
    {
        // A plain Edge is measured directly, with the identity matrix.
        if (edge is Edge)
            return edge.GetBoundingBox(Matrix.Identity);
        else
        {
            TransformedEdge transformedEdge = edge as TransformedEdge;
            if (transformedEdge != null)
            {
                // Recursion unwinds chains: for a transformed edge whose master is itself
                // transformed, the inner transform is applied to the plain edge's box first, then
                // the outer one.
                Box masterBox = ComputeEdgeBoundingBox(transformedEdge.Master);
                return transformedEdge.Transform * masterBox;
            }
        }

        // Any IEdge that is neither an Edge nor a TransformedEdge yields Box.Empty.
        return Box.Empty;
    }

    public Box ComputeFaceBoundingBox(IFace face)
    {
        if (face is Face)
            return face.GetBoundingBox(Matrix.Identity);
        else
        {
            TransformedFace transformedFace = face as TransformedFace;
            if (transformedFace != null)
            {
                // Same recursion as for edges: the master face's box is computed first, then
                // carried through this face's transform.
                Box masterBox = ComputeFaceBoundingBox(transformedFace.Master);
                return transformedFace.Transform * masterBox;
            }
        }

        return Box.Empty;
    }

    public HashSet<IFace> GetVertexFaces(int vertexIdx)
    {
        HashSet<IFace> faces = null;
        // Returns null for a vertex with no recorded faces; otherwise it returns the stored set
        // itself, so changing it changes the helper's map.
        m_vertIdxToFacesMap.TryGetValue(vertexIdx, out faces);
        return faces;
    }

    /// <summary>
    /// Returns the set of edges that share the given vertex
    /// </summary>
    /// <param name="vertexIdx"></param>
    /// <returns></returns>
    public HashSet<IEdge> GetVertexEdges(int vertexIdx)
    {
        HashSet<IEdge> edges = null;
        m_vertIdxToEdgesMap.TryGetValue(vertexIdx, out edges);
        return edges;
    }

    public List<int> GetFaceVertexIdxs(IFace face)
    {
        List<int> vertexIdxs = null;
        m_faceToVertexIdxsMap.TryGetValue(face, out vertexIdxs);
        return vertexIdxs;
    }

    public List<IEdge> GetFaceEdges(IFace face)
    {
        List<IEdge> edges = null;
        m_faceToEdgesMap.TryGetValue(face, out edges);
        return edges;
    }

    public List<int> GetEdgeVertexIdxs(IEdge edge)
    {
        List<int> vertexIdxs = null;
        m_edgeToVertexIdxsMap.TryGetValue(edge, out vertexIdxs);
        return vertexIdxs;
    }

    public int GetEdgeClusterIndex(IEdge edge)
    {
        int clusterIdx;
        // An unmapped edge gives 0, the same value an edge stored with cluster index 0 gives.
        m_edgeToClusterIndex.TryGetValue(edge, out clusterIdx);
        return clusterIdx;
    }

    public int GetVertexIdx(IVertex vertex)
    {
        int index;
        // An unmapped vertex gives 0, the same value a vertex stored at index 0 gives.
        m_vertToIndexMap.TryGetValue(vertex, out index);
        return index;
    }

    public IVertex GetVertexFromIdx(int idx)
    {
        IVertex vertex = null;
        m_vertIdxToVertexMap.TryGetValue(idx, out vertex);
        return vertex;
    }

    public List<int> GetVertexIdxToCloseVertexIdxs(int vertexIdx)
    {
        List<int> vertexIdxs = null;
        m_vertIdxToCloseVertexIdxsMap.TryGetValue(vertexIdx, out vertexIdxs);
        return vertexIdxs;
    }

    public bool CoincidentVertexMappingExists(IVertex vertex)
    {
        int index;
        // True only when the vertex has an index and a close-vertex list was registered for that
        // index, even if that list is empty.
        if (!m_vertToIndexMap.TryGetValue(vertex, out index))
            return false;
        return m_vertIdxToCloseVertexIdxsMap.ContainsKey(index);
    }

    public TessellationInfo GetTessellationInfo()
    {
        return m_tessellationInfo;
    }

    public Box GetEdgeBoundingBox(IEdge edge)
    {
        Box edgeBBox;
        // Cached boxes come from PopulateEdgeBoundingBox; an uncached edge is computed on every
        // call and never stored.
        if (!m_edgeToBBoxMap.TryGetValue(edge, out edgeBBox))
            return ComputeEdgeBoundingBox(edge);
        return edgeBBox;
    }

    public Box GetFaceBoundingBox(IFace face)
    {
        Box faceBBox;
        // Unlike the edge getter, a face that was never populated gets the default Box value, not
        // a computed box.
        m_faceToBBoxMap.TryGetValue(face, out faceBBox);
        return faceBBox;
    }

    #region Data members

    /// <summary>
    /// Vertex indices key this map, the next one and the close-vertex map; the same integers appear
    /// in the per-face and per-edge index lists.
    /// </summary>
    Dictionary<int, HashSet<IFace>> m_vertIdxToFacesMap;
    Dictionary<int, HashSet<IEdge>> m_vertIdxToEdgesMap;
    Dictionary<IFace, List<int>> m_faceToVertexIdxsMap;
    Dictionary<IFace, List<IEdge>> m_faceToEdgesMap;
    Dictionary<IEdge, List<int>> m_edgeToVertexIdxsMap;
    Dictionary<IVertex, int> m_vertToIndexMap;
    Dictionary<int, IVertex> m_vertIdxToVertexMap;
    Dictionary<int, List<int>> m_vertIdxToCloseVertexIdxsMap;
    TessellationInfo m_tessellationInfo;
    Dictionary<IEdge, Box> m_edgeToBBoxMap;
    Dictionary<IFace, Box> m_faceToBBoxMap;
    Dictionary<IEdge, int> m_edgeToClusterIndex;
    Dictionary<IFace, List<FacetVertex>> m_faceToFacetsMap;

    #endregion
}
