/*
 * Declares kDispId_InitialConditionGroup, six members with explicit values from 20 through 25. The
 * numbering starts at 20 rather than the 10 used by most neighbouring enums.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // InitialConditionGroup enums
    public enum kDispId_InitialConditionGroup
    {
        DISPID_InitialConditionGroupComments = 20,
        DISPID_InitialConditionGroupAddComment = 21,
        DISPID_InitialConditionGroupFigures = 22,
        DISPID_InitialConditionGroupAddFigure = 23,
        DISPID_InitialConditionGroupImages = 24,
        DISPID_InitialConditionGroupAddImage = 25,
    }
}
