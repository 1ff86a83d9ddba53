/*
 * Integer codes selecting a diagram quantity, from kMD_None at 0 through kMD_USUM at 9.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum _eMomentDiagramType
    /// </summary>
    public enum _eMomentDiagramType {
        
        /// <summary>
        /// Zero, so a default-initialized value of this enum reads as kMD_None.
        /// </summary>
        kMD_None = 0,
        
        kMD_MY = 1,
        
        kMD_MZ = 2,
        
        kMD_VY = 3,
        
        kMD_VZ = 4,
        
        kMD_UY = 5,
        
        kMD_UZ = 6,
        
        kMD_MSUM = 7,
        
        kMD_VSUM = 8,
        
        kMD_USUM = 9,
    }
}
