/*
 * Fixed key numbers 0 through 14 with no gaps, 15 in all; default(_eSpotWeldControl) is
 * kSpotWeldName.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSpotWeldControl {
        
        kSpotWeldName = 0,
        
        kSpotWeldDataRefId = 1,
        
        kSpotWeldType = 2,
        
        /// <summary>
        /// The source and target body id lists take adjacent keys 3 and 4; point ids and point
        /// locations take 7 and 8.
        /// </summary>
        kSpotWeldSourceBodyIds = 3,
        
        kSpotWeldTargetBodyIds = 4,
        
        kSpotWeldRadius = 5,
        
        kSpotWeldPenetrationTol = 6,
        
        kSpotWeldPointIds = 7,
        
        kSpotWeldPointLocations = 8,
        
        kSpotWeldNumLayers = 9,
        
        kSpotWeldAngleTol = 10,
        
        kSpotWeldSnapToEdgeTol = 11,
        
        kSpotWeldCreateRigidBodies = 12,
        
        kSpotWeldCreatedPartId = 13,
        
        kSpotWeldSearchDistance = 14,
    }
}
