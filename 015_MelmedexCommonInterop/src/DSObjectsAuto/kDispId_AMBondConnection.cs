/*
 * Named integer constants from 10 to 28 without gaps, one per bond-connection member name.
 * Explicit values keep each number fixed regardless of line order.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum kDispId_AMBondConnection
    /// </summary>
    public enum kDispId_AMBondConnection {
        
        /// <summary>
        /// First value is 10, so 0, the enum's default, matches no member.
        /// </summary>
        DISPID_AMBondConnectionGeometryDefineBy = 10,
        
        DISPID_AMBondConnectionSourceGeometry = 11,
        
        DISPID_AMBondConnectionTargetGeometry = 12,
        
        DISPID_AMBondConnectionSourceComponentSelection = 13,
        
        DISPID_AMBondConnectionTargetComponentSelection = 14,
        
        DISPID_AMBondConnectionSourceName = 15,
        
        DISPID_AMBondConnectionTargetName = 16,
        
        DISPID_AMBondConnectionSuppressed = 17,
        
        DISPID_AMBondConnectionComments = 18,
        
        DISPID_AMBondConnectionAddComment = 19,
        
        DISPID_AMBondConnectionFigures = 20,
        
        DISPID_AMBondConnectionAddFigure = 21,
        
        DISPID_AMBondConnectionImages = 22,
        
        DISPID_AMBondConnectionAddImage = 23,
        
        DISPID_AMBondConnectionFlipSourceTargetSurfaces = 24,
        
        DISPID_AMBondConnectionAddCommandEditor = 25,
        
        DISPID_AMBondConnectionPrototypes = 26,
        
        DISPID_AMBondConnectionPrototypesForSubset = 27,
        
        /// <summary>
        /// Last value; an appended member without an initializer would take 29.
        /// </summary>
        DISPID_AMBondConnectionContactType = 28,
    }
}
