/*
 * Feedback severity: OK 0, info 1, warning 2, error 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFeedBackCodeSeverity
    {
        kFeedbackCodeOK = 0,
        kFeedbackCodeInfo,
        kFeedbackCodeWarning,
        kFeedbackCodeError
    }
}
