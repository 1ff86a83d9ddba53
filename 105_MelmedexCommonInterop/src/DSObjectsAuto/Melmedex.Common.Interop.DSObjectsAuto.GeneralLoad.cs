/*
 * Declares two separate enum types. kDispId_GeneralLoad has explicit values from 21 to 81 with no
 * gaps. kDispId_GeneralLoadEntry has four members valued 1 to 4. Because they are distinct types,
 * a value of one can't be assigned to or compared with the other without a cast.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GeneralLoad enums
    public enum kDispId_GeneralLoad
    {
        DISPID_GeneralLoadNumEntries = 21,
        DISPID_GeneralLoadGeometrySelection = 22,
        DISPID_GeneralLoadSuppressed = 23,
        DISPID_GeneralLoadClearEntries = 24,
        DISPID_GeneralLoadAddEntry = 25,
        DISPID_GeneralLoadEntries = 26,
        /// <summary>
        /// Entry0 to Entry9 take 27 to 36, so entry n among the first ten is 27 plus n. For
        /// example, Entry4 is 31.
        /// </summary>
        DISPID_GeneralLoadEntry0 = 27,
        DISPID_GeneralLoadEntry1 = 28,
        DISPID_GeneralLoadEntry2 = 29,
        DISPID_GeneralLoadEntry3 = 30,
        DISPID_GeneralLoadEntry4 = 31,
        DISPID_GeneralLoadEntry5 = 32,
        DISPID_GeneralLoadEntry6 = 33,
        DISPID_GeneralLoadEntry7 = 34,
        DISPID_GeneralLoadEntry8 = 35,
        DISPID_GeneralLoadEntry9 = 36,
        DISPID_GeneralLoadColor = 37,
        DISPID_GeneralLoadGeometryNum = 38,
        DISPID_GeneralLoadGeometryDefineBy = 39,
        DISPID_GeneralLoadComponentSelection = 40,
        DISPID_GeneralLoadCoordinateSystemSelection = 41,
        DISPID_GeneralLoadLinkedFile = 42,
        DISPID_GeneralLoadHasLinkedFile = 43,
        DISPID_GeneralLoadHasCoordinateSystem = 44,
        DISPID_GeneralLoadExternalObject = 45,
        DISPID_GeneralLoadType = 46,
        /// <summary>
        /// Entry10 to Entry19 resume at 47, after the members that end at 46, so here entry n is 37
        /// plus n. For example, Entry12 is 49, and the formula 27 plus n used for the first ten
        /// entries would give the wrong value for these.
        /// </summary>
        DISPID_GeneralLoadEntry10 = 47,
        DISPID_GeneralLoadEntry11 = 48,
        DISPID_GeneralLoadEntry12 = 49,
        DISPID_GeneralLoadEntry13 = 50,
        DISPID_GeneralLoadEntry14 = 51,
        DISPID_GeneralLoadEntry15 = 52,
        DISPID_GeneralLoadEntry16 = 53,
        DISPID_GeneralLoadEntry17 = 54,
        DISPID_GeneralLoadEntry18 = 55,
        DISPID_GeneralLoadEntry19 = 56,
        DISPID_GeneralLoadWithWorksheet = 57,
        DISPID_GeneralLoadWorksheetHTMLPage = 58,
        DISPID_GeneralLoadIsSupport = 59,
        DISPID_GeneralLoadIsLoad = 60,
        DISPID_GeneralLoadResetLoadVariations = 61,
        DISPID_GeneralLoadInitializeAnsBC = 62,
        DISPID_GeneralLoadIs2DModel = 63,
        DISPID_GeneralLoadAnsBCType = 64,
        DISPID_GeneralLoadLoadVariation = 65,
        DISPID_GeneralLoadDataViewType = 66,
        DISPID_GeneralLoadAnsBC = 67,
        DISPID_GeneralLoadOnButtonClick = 68,
        DISPID_GeneralLoadOnActivateProperty = 69,
        DISPID_GeneralLoadImport = 70,
        DISPID_GeneralLoadClean = 71,
        DISPID_GeneralLoadImportFailed = 72,
        DISPID_GeneralLoadCanGenerateData = 73,
        DISPID_GeneralLoadCanOneChildGenerateData = 74,
        DISPID_GeneralLoadImportAsResult = 75,
        DISPID_GeneralLoadAddComment = 76,
        DISPID_GeneralLoadAddFigure = 77,
        DISPID_GeneralLoadAddImage = 78,
        DISPID_GeneralLoadIsExternalObjectBased = 79,
        DISPID_GeneralLoadChangeGeometryDefineByWithoutNotification = 80,
        DISPID_GeneralLoadAffectsSolution = 81,
    }

    // GeneralLoadEntry enums
    public enum kDispId_GeneralLoadEntry
    {
        /// <summary>
        /// Values start at 1 rather than 10 because this type numbers its own four members
        /// independently of kDispId_GeneralLoad.
        /// </summary>
        DISPID_GeneralLoadName = 1,
        DISPID_GeneralLoadUnitType = 2,
        DISPID_GeneralLoadValue = 3,
        DISPID_GeneralLoadUnitSystem = 4,
    }
}
