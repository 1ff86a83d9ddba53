/*
 * Declares the error details of a script: a message, stack trace text and the int line of the
 * error.
 */
using OblaLio.Scripting_Legacy;

namespace OblaLio.Scripting
{
    public interface IScriptException
    {
        string Message { get; }
        string StackTraceText { get; }
        int ErrorLine { get; }
    }
}
