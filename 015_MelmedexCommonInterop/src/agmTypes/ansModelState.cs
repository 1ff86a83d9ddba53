/*
 * Model states 0 to 11: 0 unknown, 1 none, then faces, lines and mixed, each as active, frozen,
 * both at 2 to 4, 5 to 7, 8 to 10, and 11 finalized.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Model states
    /// </summary>
    public enum ansModelState
    {
        MODEL_UNKNOWN = 0,
        MODEL_NONE = 1,
        MODEL_FACES_ACTIVE = 2,
        MODEL_FACES_FROZEN = 3,
        MODEL_FACES_BOTH = 4,
        MODEL_LINES_ACTIVE = 5,
        MODEL_LINES_FROZEN = 6,
        MODEL_LINES_BOTH = 7,
        MODEL_MIXED_ACTIVE = 8,
        MODEL_MIXED_FROZEN = 9,
        MODEL_MIXED_BOTH = 10,
        MODEL_FINALIZED = 11
    }
}
