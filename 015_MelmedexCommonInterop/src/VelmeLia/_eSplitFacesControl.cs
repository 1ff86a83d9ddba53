/*
 * Fixed keys 0 to 2 for the X, Y and Z coordinates, and 3 for the axis.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSplitFacesControl {
        
        kXCoordinate = 0,
        
        kYCoordinate = 1,
        
        kZCoordinate = 2,
        
        kAxis = 3,
    }
}
