/*
 * Integer keys 1 to 11, one for each item of sequence information, each given explicitly so that
 * the declaration order doesn't matter.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum _eSequenceInfo
    /// </summary>
    public enum _eSequenceInfo {
        
        /// <summary>
        /// Numbering starts at 1, so the enum's default value 0 matches no member.
        /// </summary>
        kSequenceInfoExternalSourceReference = 1,
        
        kSequenceInfoExternalSourceReferenceName = 2,
        
        kSequenceInfoIndex = 3,
        
        kSequenceInfoSourceTime = 4,
        
        kSequenceInfoAnalysisTime = 5,
        
        kSequenceInfoScale = 6,
        
        kSequenceInfoScale2 = 7,
        
        kSequenceInfoOffset = 8,
        
        kSequenceInfoOffset2 = 9,
        
        kSequenceInfoSourceTimeStep = 10,
        
        kSequenceInfoActive = 11,
    }
}
