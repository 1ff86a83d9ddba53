/*
 * Feature states start at 1 and skip 10 to 12, so 0 and those three values match no named state.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFeatureState
    {
        FEATURE_NONE = 1,
        FEATURE_OK = 2,
        FEATURE_NEED_REGEN = 3,
        FEATURE_SUPPRESSED = 4,
        FEATURE_SUPPRESSED_NEED_REGEN = 5,
        FEATURE_ERROR = 6,
        FEATURE_SKETCH_VISIBLE = 7,
        FEATURE_WARNING = 8,
        FEATURE_EDITING = 9,
        FEATURE_BODY_HIDDEN = 13,
    }
}
