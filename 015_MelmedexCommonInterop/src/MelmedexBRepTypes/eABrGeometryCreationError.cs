/*
 * Codes for the outcome of geometry creation, where zero means no error and the error codes start
 * at 51.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrGeometryCreationError
    {
        kABrGeometry_NoError,
        kABrCapErr_UNKNOWN_ERROR = 51,
        /// <summary>
        /// Implicit numbering continues from 51, so MESHING_ERROR is 52, LOOPS_OVERLAP 53 and
        /// NON_CONVEX_LOOP 54.
        /// </summary>
        kABrCapErr_MESHING_ERROR,
        kABrCapErr_LOOPS_OVERLAP,
        kABrCapErr_NON_CONVEX_LOOP
    }
}
