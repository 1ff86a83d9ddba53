#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



/// <summary>
/// Wraps native vertex and face arrays for the translator without copying them, so the native
/// buffers must outlive this object.
/// </summary>
internal class PolyFaceMeshDescriptor : OblaLio.TranslatorUtilities.IPolyFaceMeshDescriptor
{
    private unsafe double** vertices;

    private unsafe int** faces;

    private int numFaces;

    private int numVertices;

    /// <summary>
    /// The counts are stored as given and never checked against the arrays, so callers must pass
    /// counts that match the buffers.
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
}
