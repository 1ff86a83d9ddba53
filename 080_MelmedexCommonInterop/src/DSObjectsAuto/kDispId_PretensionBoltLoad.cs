/*
 * Gives names to a run of integer dispatch identifiers, one per member, with each value set
 * explicitly instead of left to position. Code that casts these members works with the underlying
 * integers, so the number matters more than the name or where the member sits in the list. The
 * values climb by one from 10 to 45 with no gap or repeat, so no two names share an integer.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {

    /// <summary>
    /// Type-safe enumerator for kDispId_PretensionBoltLoad.
    /// </summary>
    public enum kDispId_PretensionBoltLoad {
        
        /// <summary>
        /// The run starts here at 10, and no member of this enum has a lower value.
        /// </summary>
        DISPID_PretensionBoltLoadLoadVariation = 10,
        
        DISPID_PretensionBoltLoadGeometrySelection = 11,
        
        DISPID_PretensionBoltLoadPreload = 12,
        
        DISPID_PretensionBoltLoadPreadjustment = 13,
        
        DISPID_PretensionBoltLoadAdjustmentReaction = 14,
        
        DISPID_PretensionBoltLoadPreloadReaction = 15,
        
        DISPID_PretensionBoltLoadWorkingLoadReaction = 16,
        
        DISPID_PretensionBoltLoadHasValidGeoSelection = 17,
        
        DISPID_PretensionBoltLoadGeometryDefineBy = 18,
        
        DISPID_PretensionBoltLoadComponentSelection = 19,
        
        DISPID_PretensionBoltLoadCoordinateSystemSelection = 20,
        
        DISPID_PretensionBoltLoadBoltLoadDefineBy = 21,
        
        DISPID_PretensionBoltLoadScopedType = 22,
        
        DISPID_PretensionBoltLoadPrototypes = 23,
        
        DISPID_PretensionBoltLoadComments = 24,
        
        DISPID_PretensionBoltLoadFigures = 25,
        
        DISPID_PretensionBoltLoadSuppressed = 26,
        
        /// <summary>
        /// Casting an integer outside 10 to 45 to this enum still compiles and gives an unnamed
        /// value, so a cast does not check that the number is in range.
        /// </summary>
        DISPID_PretensionBoltLoadDeleteSequenceEntry = 27,
        
        DISPID_PretensionBoltLoadInsertSequenceEntry = 28,
        
        DISPID_PretensionBoltLoadSequenceEntryPasteAfter = 29,
        
        DISPID_PretensionBoltLoadAddComment = 30,
        
        DISPID_PretensionBoltLoadAddFigure = 31,
        
        DISPID_PretensionBoltLoadAddImage = 32,
        
        DISPID_PretensionBoltLoadImages = 33,
        
        DISPID_PretensionBoltLoadAnsBCType = 34,
        
        DISPID_PretensionBoltUnitTypeByDispid = 35,
        
        DISPID_PretensionBoltUnitStringByDispid = 36,
        
        DISPID_PretensionBoltParamNameByDispid = 37,
        
        DISPID_PretensionBoltLoadIncrement = 38,
        
        DISPID_PretensionBoltSetPropertyByStep = 39,
        
        DISPID_PretensionBoltLoadBeamConnectionSelection = 40,
        
        DISPID_PretensionBoltLoadImportedPretensionSelection = 41,
        
        DISPID_PretensionBoltLoadSolveBehaviourType = 42,
        
        DISPID_PretensionBoltLoadTolerance = 43,
        
        DISPID_PretensionBoltLoadLargeRotation = 44,
        
        /// <summary>
        /// This member holds the highest value, 45, so the first free integer after the run is 46.
        /// </summary>
        DISPID_PretensionBoltLoadCoordinateSystemBehavior = 45,
    }
}
