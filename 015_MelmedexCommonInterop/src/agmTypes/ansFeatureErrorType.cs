/*
 * Feature failure codes numbered 0 to 50 with no gaps, where 0 means no error. Codes are grouped
 * by the operation prefix in their names: profile and distance problems take 1 to 4, extrude 5,
 * extent 6 to 12, revolve 13 to 15, sweep 16 to 19, midsurface 20 to 25, pattern 26 to 30, vertex
 * blend 31 to 38, edge split 39 to 48, scale body 49 and shaft 50.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Error types. These numbers should not change order or start at other than 0.
    /// </summary>
    public enum ansFeatureErrorType
    {
        /// <summary>
        /// Zero is also the default of an unset field, so an uninitialized value reads as no error.
        /// </summary>
        ANS_FEATURE_ERROR_NONE = 0,
        ANS_FEATURE_ERROR_LARGE_DIST = 1,
        ANS_FEATURE_ERROR_WALLED = 2,
        ANS_FEATURE_ERROR_EMPTY_PROFILE = 3,
        ANS_FEATURE_ERROR_BAD_PROFILE = 4,
        ANS_EXTRUDE_ERROR_GENERAL = 5,
        ANS_EXTENT_ERROR_GENERAL = 6,
        ANS_EXTENT_ERROR_MISSED = 7,
        ANS_EXTENT_ERROR_TONEXT = 8,
        ANS_EXTENT_ERROR_FACE = 9,
        ANS_EXTENT_ERROR_SURFACE = 10,
        ANS_EXTENT_ERROR_SURFACE_INT = 11,
        ANS_EXTENT_ERROR_SELF_INT = 12,
        ANS_REVOLVE_ERROR_GENERAL = 13,
        ANS_REVOLVE_ERROR_BAD_ANGLE = 14,
        ANS_REVOLVE_AXIS_INT = 15,
        ANS_SWEEP_ERROR_PATH_SMOOTH = 16,
        ANS_SWEEP_ERROR_SELF_INT = 17,
        ANS_SWEEP_ERROR_GENERAL = 18,
        ANS_SWEEP_DIRECTION_VECTOR = 19,
        ANS_MIDSURF_NO_FACE_PAIR = 20,
        ANS_MIDSURF_INVALID_PAIR_W = 21,
        ANS_MIDSURF_INVALID_PAIR_E = 22,
        ANS_MIDSURF_INVALID_TRIM_W = 23,
        ANS_MIDSURF_INVALID_TRIM_E = 24,
        ANS_MIDSURF_INVALID_THICK_W = 25,
        ANS_PATTERN_WRONG_TRANSF = 26,
        ANS_PATTERN_FAILED = 27,
        ANS_PATTERN_FACE_CLASH = 28,
        ANS_PATTERN_OUTSIDE = 29,
        ANS_PATTERN_OUTSIDE_LIMIT = 30,
        ANS_VERTEXBLEND_ERROR_TOMBSTONED = 31,
        ANS_VERTEXBLEND_ERROR_NUMEDGES = 32,
        ANS_VERTEXBLEND_ERROR_WINDING = 33,
        ANS_VERTEXBLEND_ERROR_BODYTYPE = 34,
        ANS_VERTEXBLEND_ERROR_OVERLAP = 35,
        ANS_VERTEXBLEND_ERROR_FAILURE = 36,
        ANS_VERTEXBLEND_ERROR_BADSURF = 37,
        ANS_VERTEXBLEND_ERROR_TANGENT = 38,
        ANS_EDGESPLIT_ERROR_TOMBSTONED = 39,
        ANS_EDGESPLIT_ERROR_SIGMA = 40,
        ANS_EDGESPLIT_ERROR_OMEGA = 41,
        ANS_EDGESPLIT_ERROR_DELTA = 42,
        ANS_EDGESPLIT_ERROR_SIGMA_OMEGA = 43,
        ANS_EDGESPLIT_ERROR_SIGMA_DELTA = 44,
        ANS_EDGESPLIT_ERROR_SURFFROMLINES = 45,
        ANS_EDGESPLIT_ERROR_FAILURE = 46,
        ANS_EDGESPLIT_ERROR_SMALL_DELTA = 47,
        ANS_EDGESPLIT_ERROR_SMALL_SIGMA_OMEGA = 48,
        ANS_SCALEBODY_ERROR_SCALE_FACTOR = 49,
        /// <summary>
        /// Because values run contiguously from 0, the member count is this value plus one, 50 + 1
        /// = 51; a code added after it keeps that true only if it takes 51.
        /// </summary>
        ANS_SHAFT_ERROR_FAIL = 50    // Add error types above.
    }
}
