/*
 * Parameter identifiers numbered implicitly from zero, running from Tolerance at 0 to SmallEdge at
 * 9.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrVT_AGParam
    {
        kABrVT_Tolerance,
        kABrVT_Shared,
        kABrVT_Variance,
        kABrVT_VariancePartial,
        kABrVT_GaussMap,
        kABrVT_GaussWeight,
        kABrVT_AreaThreshold,
        kABrVT_AreaWeight,
        kABrVT_VarWeight,
        kABrVT_SmallEdge,
        /// <summary>
        /// Its value is 10, the number of members before it, so any member added above it raises
        /// its value.
        /// </summary>
        kABrVT_LastParamDontEditBelowThisValue
    }
}
