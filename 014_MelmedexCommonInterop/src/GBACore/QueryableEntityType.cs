/*
 * Kinds of entity a query can report, as plain integers carried by IGBAQueryableEntity.EntityType.
 */
namespace Melmedex.Common.Interop.GBACore
{
    /// <summary>
    /// The values are not in declaration order, and 7 to 9 are unused.
    /// </summary>
    public enum QueryableEntityType
    {
        QueryableEntityType_GeometryAssembly = 6,
        QueryableEntityType_GeometryBody = 4,
        QueryableEntityType_GeometryEdge = 2,
        QueryableEntityType_GeometryFace = 3,
        QueryableEntityType_GeometryPart = 5,
        QueryableEntityType_GeometryVertex = 1,
        QueryableEntityType_MeshElement = 11,
        QueryableEntityType_MeshElementFace = 12,
        QueryableEntityType_MeshNode = 10,
        QueryableEntityType_Unknown = 0
    }
}
