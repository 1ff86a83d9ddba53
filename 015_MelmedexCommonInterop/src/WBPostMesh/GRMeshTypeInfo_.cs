/*
 * The same three values as GRMeshTypeInfo. This is the enum that GRMaterialBodyInfo_ embeds.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public enum GRMeshTypeInfo_ {
        enumGRMeshType_BodyMesh = 0,
        enumGRMeshType_NotInMesh,
        enumGRMeshType_IndependentMesh
    }
}
