/*
 * Keys 0 to 7: direction has a combined key (1) plus X, Y and Z (2 to 4), while origin has only X,
 * Y and Z (5 to 7).
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eStackerData {
        
        kStackerCoordinateSystem = 0,
        
        kStackerDirection = 1,
        
        kStackerDirectionX = 2,
        
        kStackerDirectionY = 3,
        
        kStackerDirectionZ = 4,
        
        kStackerOriginX = 5,
        
        kStackerOriginY = 6,
        
        kStackerOriginZ = 7,
    }
}
