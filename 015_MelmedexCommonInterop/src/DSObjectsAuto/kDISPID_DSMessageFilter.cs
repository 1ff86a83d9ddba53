/*
 * Named integer constants from 10 to 21 without gaps, one per filter member name. Every value is
 * explicit, so declaration order doesn't affect them.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum kDISPID_DSMessageFilter
    /// </summary>
    public enum kDISPID_DSMessageFilter {
        
        DISPID_DSMessageFilterFilterSource = 10,
        
        DISPID_DSMessageFilterFilterFormatType = 11,
        
        DISPID_DSMessageFilterFilterFormatEntry = 12,
        
        DISPID_DSMessageFilterSource = 13,
        
        DISPID_DSMessageFilterFormatType = 14,
        
        DISPID_DSMessageFilterFormatEntry = 15,
        
        DISPID_DSMessageFilterFormatFilteringEnabled = 16,
        
        DISPID_DSMessageFilterFormatLength = 17,
        
        DISPID_DSMessageFilterFilterDoubleEntry = 18,
        
        DISPID_DSMessageFilterDoubleEntry = 19,
        
        DISPID_DSMessageFilterDoubleFilteringEnabled = 20,
        
        /// <summary>
        /// Last value; an appended member with no initializer would become 22.
        /// </summary>
        DISPID_DSMessageFilterDoubleLength = 21,
    }
}
