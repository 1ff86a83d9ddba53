/*
 * Weld states 0 to 3; a default or zeroed value reads as kUnknownWeldState.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eWeldControlState {
        
        kUnknownWeldState = 0,
        
        kWeldGenerated = 1,
        
        kWeldGeneratedWithWarnings = 2,
        
        kWeldErrored = 3,
    }
}
