/*
 * Integer keys 0 to 7 for items of via information. kViaName is 0, so it is also the enum's
 * default value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum _eViaInfoItem
    /// </summary>
    public enum _eViaInfoItem {
        
        kViaName = 0,
        
        kViaStart = 1,
        
        kViaEnd = 2,
        
        kViaDiameter = 3,
        
        kViaThickness = 4,
        
        kViaFilled = 5,
        
        kViaTraceMat = 6,
        
        kViaDielectricMat = 7,
    }
}
