/*
 * Curve kinds numbered 0 to 10 in order.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrCurveType
{
    /// <summary>
    /// It takes 0, so an unset value of this type reads as Unknown.
    /// </summary>
    kABrCurveUnknown = 0,
    kABrCurveLine = 1,
    kABrCurveLineSegment = 2,
    kABrCurveCircle = 3,
    kABrCurveCircularArc = 4,
    kABrCurveEllipseFull = 5,
    kABrCurveEllipticalArc = 6,
    kABrCurveBSpline = 7,
    kABrCurveFaceted = 8,
    kABrCurveNoGeometry = 9,
    kABrCurveExternal = 10,
}
