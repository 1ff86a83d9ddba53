/*
 * Has no member with value 0, so default(eABrCurveForm) names no form.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrCurveForm
{
    kABrCurveForm_NURB = 1,
    kABrCurveForm_NotNURB = 2,
}
