/*
 * Gives every property and action of a pretension bolt load an explicit integer, running from 10
 * to 42 with no gaps or repeats. The members at 35, 36, 37 and 39 begin with PretensionBolt rather
 * than PretensionBoltLoad, so a search on the longer prefix misses them. Since each member is
 * numbered by hand, the next free number is 43.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PretensionBoltLoad
    {
        /// <summary>
        /// Numbering starts at 10, so integers 0 to 9, including the enum default 0, name no
        /// member.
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
        DISPID_PretensionBoltLoadSolveBehaviourType = 42
    }
}
