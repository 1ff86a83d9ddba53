/*
 * Numbers the four entity kinds from vertex (0) to volume (3).
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSolidModelEntityType {
        
        kVertexEntity = 0,
        
        kEdgeEntity = 1,
        
        kFaceEntity = 2,
        
        kVolumeEntity = 3,
    }
}
