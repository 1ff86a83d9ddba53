#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage {
    
    
    /// <summary>
    /// The EnumLinkType enumeration.
    /// </summary>
    /// <remarks>
    /// StartPage link type.
    /// </remarks>
    public enum EnumLinkType : int {
        
        /// <summary>
        /// The member UnknownLink of the EnumLinkType enumeration.
        /// </summary>
        UnknownLink = -1,
        
        /// <summary>
        /// The member RelationLink of the EnumLinkType enumeration.
        /// </summary>
        RelationLink = 1,
        
        /// <summary>
        /// The member DataLink of the EnumLinkType enumeration.
        /// </summary>
        DataLink = 2,
    }
}

#pragma warning restore 1591
