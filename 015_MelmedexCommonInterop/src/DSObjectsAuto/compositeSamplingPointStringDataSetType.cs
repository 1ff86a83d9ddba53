/*
 * Two explicit integer keys, 1 and 2, for string data sets; no member is zero.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum compositeSamplingPointStringDataSetType
    /// </summary>
    public enum compositeSamplingPointStringDataSetType {
        
        compositeSamplingPointAnalysisPlyString = 1,
        
        compositeSamplingPointFailureModeString = 2,
    }
}
