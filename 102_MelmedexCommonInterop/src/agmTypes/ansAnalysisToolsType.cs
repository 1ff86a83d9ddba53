/*
 * Eight tool codes numbered 0 to 7 in one unbroken run; native code depends on these exact
 * integers.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ansAnalysisToolsType
{
    ANS_TOOL_DISTANCE_FINDER = 0,
    ANS_TOOL_ENTITY_INFO = 1,
    ANS_TOOL_BOUNDING_BOX = 2,
    ANS_TOOL_MASS_PROPERTY = 3,
    ANS_TOOL_FAULT_DETECTION = 4,
    ANS_TOOL_SMALL_ENTITY_SEARCH = 5,
    ANS_TOOL_BODY_CLASH_SEARCH = 6,
    ANS_TOOL_OVERLAPPING_REGION_SEARCH = 7,
}
