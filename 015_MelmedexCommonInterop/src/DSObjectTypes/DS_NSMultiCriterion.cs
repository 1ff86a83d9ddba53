/*
 * Lists selection criteria; apart from 0 for unknown, each value is a distinct power of two, so
 * values can be ORed together without overlapping.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DS_NSMultiCriterion
    {
        NS_UnknownMultiCriterion = 0,
        NS_MSize = 1,
        NS_MType = 2,
        NS_MLocation_X = 4,
        NS_MLocation_Y = 8,
        NS_MLocation_Z = 16,
        NS_MeshNodeFlag = 32,
        NS_MNamedSelection = 64,
        NS_MAnalysisPly = 128,
    }
}
