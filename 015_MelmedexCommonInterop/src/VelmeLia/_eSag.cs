/*
 * Fixed key numbers 0 to 3 for the four sag settings.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSag {
        
        kSagTolerance = 0,
        
        kSagMinSize = 1,
        
        kSagNumDivision = 2,
        
        kSagType = 3,
    }
}
