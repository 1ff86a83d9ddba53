/*
 * Severity codes for messages; each value above 1000 is a base level plus 1000.
 */
namespace Melmedex.Common.Interop.AQWAApplet
{
public enum KAQWAMessageSeverity
{
    KMessageInfo = 1,
    KMessageWarning = 2,
    KMessageError = 3,
    KMessageInfoWithWB2Echo = 1001,
    KMessageWarningWithWB2Echo = 1002,
    KMessageErrorWithWB2Echo = 1003,
}
}
