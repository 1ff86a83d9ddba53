/*
 * Fixed keys 0 to 3; kMeshControlId takes 0, the default value.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eWasherControl {
        
        kMeshControlId = 0,
        
        kWasherHeight = 1,
        
        kAllowNodeMove = 2,
        
        kMoveTolerance = 3,
    }
}
