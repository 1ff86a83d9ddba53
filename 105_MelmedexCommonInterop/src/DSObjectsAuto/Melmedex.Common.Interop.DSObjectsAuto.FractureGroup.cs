/*
 * Declares kDispId_FractureGroup, a set of named integer constants numbered from 10 through 23
 * with no gaps or repeats. Each member's value is written out explicitly, so reordering the
 * members leaves every number unchanged.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // FractureGroup enums
    public enum kDispId_FractureGroup
    {
        DISPID_FractureGroupAddCrack = 10,
        DISPID_FractureGroupGenerateCrackMesh = 11,
        DISPID_FractureGroupImages = 12,
        DISPID_FractureGroupAddImage = 13,
        DISPID_FractureGroupAddComment = 14,
        DISPID_FractureGroupAddFigure = 15,
        DISPID_FractureGroupComments = 16,
        DISPID_FractureGroupFigures = 17,
        DISPID_FractureGroupCracks = 18,
        DISPID_FractureGroupRefreshComponentGroup = 19,
        DISPID_FractureGroupAddDelamination = 20,
        DISPID_FractureGroupAddDebonding = 21,
        DISPID_FractureGroupHasNativeCracks = 22,
        DISPID_FractureGroupAddCrackGrowth = 23,
    }
}
