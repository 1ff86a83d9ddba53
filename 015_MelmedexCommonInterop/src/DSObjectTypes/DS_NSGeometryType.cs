/*
 * Names the kinds of geometry and mesh entity, numbered 0 to 9, with 0 for an unknown kind.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DS_NSGeometryType
    {
        NS_UnknownGeomertyType = 0,
        NS_Body = 1,
        NS_Face = 2,
        NS_Edge = 3,
        NS_Vertex = 4,
        NS_MeshNode = 5,
        NS_MeshElement = 6,
        NS_MeshFace = 7,
        NS_MeshEdge = 8,
        NS_MeshElementFace = 9,
    }
}
