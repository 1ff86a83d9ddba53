/*
 * Assigns explicit integers to the members of a parameter set, running without gaps or repeats
 * from 10 for ParamCount to 50 for AddImage. Because each value is written by hand, a new entry
 * should take the next free number, 51. Inserting one in the middle and renumbering would change
 * the integer behind every later name. The enum's default, 0, is not a member.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ParameterSet
    {
        /// <summary>
        /// Numbering starts at 10, so integers 0 to 9 cast to this type match no member.
        /// </summary>
        DISPID_ParameterSetParamCount = 10,
        DISPID_ParameterSetRunCount = 11,
        DISPID_ParameterSetComments = 12,
        DISPID_ParameterSetValueList = 13,
        DISPID_ParameterSetRunList = 14,
        DISPID_ParameterSetAddComment = 15,
        DISPID_ParameterSetParamName = 16,
        DISPID_ParameterSetParamIndex = 17,
        DISPID_ParameterSetParamType = 18,
        DISPID_ParameterSetParamValue = 19,
        DISPID_ParameterSetAddRun = 20,
        DISPID_ParameterSetDeleteRun = 21,
        DISPID_ParameterSetMakeBranch = 22,
        DISPID_ParameterSetFindAnswers = 23,
        DISPID_ParameterSetDeleteBranch = 24,
        DISPID_ParameterSetClearHistory = 25,
        DISPID_ParameterSetDeleteRow = 26,
        DISPID_ParameterSetStateList = 27,
        DISPID_ParameterSetCommentList = 28,
        DISPID_ParameterSetCheckList = 29,
        DISPID_ParameterSetChangeStatus = 30,
        DISPID_ParameterSetAddRow = 31,
        DISPID_ParameterSetSortValueLists = 32,
        DISPID_ParameterSetSolving = 33,
        DISPID_ParameterSetActiveRows = 34,
        DISPID_ParameterSetIsNew = 35,
        DISPID_ParameterSetDefaultColWidth = 36,
        DISPID_ParameterSetAddResultChart = 37,
        DISPID_ParameterSetUpdateCharts = 38,
        DISPID_ParameterSetUpdateGeometry = 39,
        DISPID_ParameterSetUpdateVariableGraph = 40,
        DISPID_ParameterSetCheckCount = 41,
        DISPID_ParameterSetIsInvolvedInSolving = 42,
        DISPID_ParameterSetSuppressed = 43,
        DISPID_ParameterSetUpdateEDAParam = 44,
        DISPID_ParameterSetGetValueList = 45,
        DISPID_ParameterSetDisplayValue = 46,
        DISPID_ParameterSetFindParameter = 47,
        DISPID_ParameterSetSynchronizeStatusWithStateEngine = 48,
        DISPID_ParameterSetImages = 49,
        DISPID_ParameterSetAddImage = 50
    }
}
