/*
 * Adapts native jagged arrays of vertex coordinates and face corner indices to
 * IPolyFaceMeshDescriptor. The constructor keeps the raw row pointers and counts, and each getter
 * reads one row when called. Nothing is copied, so the native arrays must outlive this object.
 * Rows are read without bounds checks, so any idx must stay below the matching count.
 */
#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



internal class PolyFaceMeshDescriptor : OblaLio.TranslatorUtilities.IPolyFaceMeshDescriptor
{
    /// <summary>
    /// One pointer per vertex. Each row must hold at least three doubles, read as x, y and z.
    /// </summary>
    private unsafe double** vertices;

    /// <summary>
    /// One pointer per face. Each row must hold at least four ints.
    /// </summary>
    private unsafe int** faces;

    private int numFaces;

    private int numVertices;

    /// <summary>
    /// The counts are stored as given and never compared with the arrays they describe.
    /// </summary>
    public unsafe PolyFaceMeshDescriptor(double** inputVertices, int** inputFaces, int numFaces, int numVertices) : base()
    {
        this.vertices = inputVertices;
        this.faces = inputFaces;
        this.numFaces = numFaces;
        this.numVertices = numVertices;
        return;
    }

    public virtual int GetNumFaces()
    {
        return this.numFaces;
    }

    public virtual int GetNumVertices()
    {
        return this.numVertices;
    }

    /// <summary>
    /// The four corner indices of face idx, as the native face row holds them (1-based, a negative
    /// index marks an invisible edge, 0 an unused corner).
    /// </summary>
    public virtual unsafe void GetFaceDef(int idx, out int id0, out int id1, out int id2, out int id3)
    {
        int* face = this.faces[idx];
        id0 = face[0];
        id1 = face[1];
        id2 = face[2];
        id3 = face[3];
    }

    public virtual unsafe void GetVertexDef(int idx, out double v0, out double v1, out double v2)
    {
        // For example, idx 2 returns vertices[2][0], vertices[2][1] and vertices[2][2].
        double* vertex = this.vertices[idx];
        v0 = vertex[0];
        v1 = vertex[1];
        v2 = vertex[2];
    }
}
