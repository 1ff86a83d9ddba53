/*
 * Gives a topology objective's members integer codes from 10 to 40 in order, each written out so
 * none depends on its position in the list.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_TopoObjective

    public enum kDispId_TopoObjective
    {
        DISPID_TopoObjectiveComments = 10,
        DISPID_TopoObjectiveAddComment = 11,
        DISPID_TopoObjectiveImages = 12,
        DISPID_TopoObjectiveAddImage = 13,
        DISPID_TopoObjectiveAddFigure = 14,
        DISPID_TopoObjectiveResponseType = 15,
        DISPID_TopoObjectiveGoal = 16,
        DISPID_TopoObjectiveSuppressed = 17,
        DISPID_TopoObjectiveType = 18,
        /// <summary>
        /// The load case members sit at 19 to 21 while the delete counterpart is at 30, so adding
        /// and deleting load cases do not have neighbouring codes.
        /// </summary>
        DISPID_TopoObjectiveLoadCaseInUse = 19,
        DISPID_TopoObjectiveAddLoadCase = 20,
        DISPID_TopoObjectiveNumLoadCases = 21,
        DISPID_TopoObjectiveEnvironmentId = 22,
        DISPID_TopoObjectiveWeight = 23,
        DISPID_TopoObjectiveStartStep = 24,
        DISPID_TopoObjectiveEndStep = 25,
        DISPID_TopoObjectiveStep = 26,
        DISPID_TopoObjectiveMode = 27,
        DISPID_TopoObjectiveEnvType = 28,
        DISPID_TopoObjectiveSingleSet = 29,
        DISPID_TopoObjectiveDeleteLoadCase = 30,
        DISPID_TopoObjectiveStartMode = 31,
        DISPID_TopoObjectiveEndMode = 32,
        DISPID_TopoObjectiveIsSingleStep = 33,
        DISPID_TopoObjectiveFormulation = 34,
        DISPID_TopoObjectiveMultipleResponseType = 35,
        DISPID_TopoObjectiveMultipleFormulation = 36,
        DISPID_TopoObjectiveMultipleGoal = 37,
        DISPID_TopoObjectiveSelectedEnvHasCombinedLoads = 38,
        DISPID_TopoObjectiveCriterionId = 39,
        /// <summary>
        /// The list ends in a trailing comma, and a new member would take 41 to keep the run free
        /// of gaps; 0 still names nothing, so a default value of this type matches no member.
        /// </summary>
        DISPID_TopoObjectiveNormalizedSum = 40,
    }

    #endregion Enumeration kDispId_TopoObjective
}
