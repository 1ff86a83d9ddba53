/*
 * Triangle mesh body with indexed access. SetFromIndexedMesh takes points and triangle index
 * arrays, and IndexedMeshData returns them. Per-vertex getters and setters read or write one
 * coordinate at a given index, and the setters return a bool status. Edge and face queries take
 * integer indices. The corresponding-point methods relate locations on this mesh to a second,
 * deformed facet body, and CreateFacetBody builds a new body from points and triangles.
 */
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IFacetBody
    {
        Point3D CalculateCorrespondingPoint(IFacetBody facetBodyDeformed, Point3D pt, bool insideFace);
        Point3D[] FindCorrespondingEdgePoints(IFacetBody deformedMeshFacetBody, Point3D startPt, Point3D midPt, Point3D endPt);
        int VertexCount();
        int FaceCount();
        int EdgeCount();

        void SetFromIndexedMesh(Point3D[] points, int[] triangles);
        void IndexedMeshData(out double[] pts, out int[] triangles);
        Point3D ClosestPoint(Point3D pt, bool usePNTriangles);
        bool IndexedMeshTriangle(int which, out int i0, out int i1, out int i2);
        double IndexedMeshX(int which);
        double IndexedMeshY(int which);
        double IndexedMeshZ(int which);
        bool IndexMeshSetX(int vertexIndex, double value);
        bool IndexMeshSetY(int vertexIndex, double value);
        bool IndexMeshSetZ(int vertexIndex, double value);
        void DebugDumpObj(string path);
        bool Closed();

        IFacetBody CreateFacetBody(Point3D[] points, int[] triangles);

        Box FacetBodyBoundingBox();
        double FacetBodyEdgeAngle( int edgeIndex );
        int FacetBodyEdgeStartVertexIndex( int edgeIndex );
        int FacetBodyEdgeEndVertexIndex( int edgeIndex );
        int FacetBodyFaceEdge( int faceIndex, int edgeIndexInFace );
    }
}
