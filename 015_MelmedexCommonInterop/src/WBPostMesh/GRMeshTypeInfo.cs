/*
 * Three mesh kinds numbered 0, 1 and 2. GRMeshTypeInfo_ repeats the same values.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public enum GRMeshTypeInfo {
        enumGRMeshType_BodyMesh = 0,
        enumGRMeshType_NotInMesh,
        enumGRMeshType_IndependentMesh
    }
}
