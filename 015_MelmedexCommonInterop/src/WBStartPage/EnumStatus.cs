#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage {
    
    
    /// <summary>
    /// The EnumStatus enumeration.
    /// </summary>
    /// <remarks>
    /// StartPage Link Availability.
    /// </remarks>
    public enum EnumStatus : int {
        
        /// <summary>
        /// The member UNKNOWNSTATUS of the EnumStatus enumeration.
        /// </summary>
        UNKNOWNSTATUS = -1,
        
        /// <summary>
        /// The member OK of the EnumStatus enumeration.
        /// </summary>
        OK = 1,
        
        /// <summary>
        /// The member NOTSYNCHRONIZED of the EnumStatus enumeration.
        /// </summary>
        NOTSYNCHRONIZED = 2,
        
        /// <summary>
        /// The member NODATA of the EnumStatus enumeration.
        /// </summary>
        NODATA = 3,
    }
}

#pragma warning restore 1591
