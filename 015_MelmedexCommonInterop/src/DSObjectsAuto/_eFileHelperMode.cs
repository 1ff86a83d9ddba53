/*
 * Two named integer modes, save as 1 and resume as 2; no member is zero.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum _eFileHelperMode
    /// </summary>
    public enum _eFileHelperMode {
        
        kFileHelper_Save = 1,
        
        kFileHelper_Resume = 2,
    }
}
