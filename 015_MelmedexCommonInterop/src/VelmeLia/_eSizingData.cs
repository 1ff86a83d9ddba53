/*
 * Assigns fixed numbers 0 through 35 to sizing keys with no gaps, 36 members in all. Because the
 * values are explicit, a stored or exchanged number keeps naming the same key even if declarations
 * move. default(_eSizingData) is 0, which is kSizingElementSize.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSizingData {
        
        kSizingElementSize = 0,
        
        kSizingNumDivs = 1,
        
        kSpecialInfoAboutControl = 2,
        
        /// <summary>
        /// The sphere center has both a combined key (3) and separate X, Y and Z keys (4 to 6).
        /// </summary>
        kSizingSphereCenter = 3,
        
        kSizingSphereCenterX = 4,
        
        kSizingSphereCenterY = 5,
        
        kSizingSphereCenterZ = 6,
        
        kSizingSphereInnerRadius = 7,
        
        kSizingSphereOuterRadius = 8,
        
        kSizingType = 9,
        
        kBiasType = 10,
        
        kBias = 11,
        
        kSizingCurvatureAngle = 12,
        
        kSizingTransition = 13,
        
        /// <summary>
        /// Keys 14 through 19 share the kBodyInfluence prefix; keys 26 and 35 both name the cell
        /// gap.
        /// </summary>
        kBodyInfluencePartId = 14,
        
        kBodyInfluenceBodyId = 15,
        
        kBodyInfluencePoints = 16,
        
        kBodyInfluenceIndices = 17,
        
        kBodyInfluenceFacetShape = 18,
        
        kBodyInfluenceBodyActive = 19,
        
        kBiasOption = 20,
        
        kBiasFirstGrowthRate = 21,
        
        kBiasReversed = 22,
        
        kLocalMinSize = 23,
        
        kAdvancedSizeFunction = 24,
        
        kProximitySizeSources = 25,
        
        kNumCellGap = 26,
        
        kLocalDefeaturingTolerance = 27,
        
        kLocalProximityMinSize = 28,
        
        kElementSizeScale = 29,
        
        kDefeatureSizeScale = 30,
        
        kCurvMinSizeScale = 31,
        
        kProxMinSizeScale = 32,
        
        kInfluenceVolume = 33,
        
        kAffectedDistance = 34,
        
        kCellGapFactor = 35,
    }
}
