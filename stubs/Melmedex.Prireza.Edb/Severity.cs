// Stand-in for the electronics layout database library's Severity: the severities its error manager reports with.
namespace Melmedex.Prireza.Edb
{
    public enum Severity
    {
        Message,
        Warning,
        Error,
        Fatal,
    }
}
