/*
 * Fixed key numbers 0 to 6 for the wrap settings, 7 in all; default(_eWrapControl) is kWrapBodies.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eWrapControl {
        
        kWrapBodies = 0,
        
        kWrapMasterBody = 1,
        
        kMeshGroupPriority = 2,
        
        kWrapTurnOn = 3,
        
        kWrapElementSize = 4,
        
        kWrapFeatureAngle = 5,
        
        kWrapFromVirtualBody = 6,
    }
}
