/*
 * Contract for a script error: its message, its source span and a settable script exception.
 */
namespace InterpreterContracts.Results
{
    using ScriptFoundation.Source;

    public interface IScriptError
    {
        IScriptException Exception { get; set; }

        string Message { get; }

        ISourceSpan Span { get; }
    }
}
