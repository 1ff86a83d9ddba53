/*
 * Implements IScriptError from either a source span with a message, or a script exception.
 */
namespace InterpreterContracts.Results
{
    using ScriptFoundation.Source;

    public class ScriptError : IScriptError
    {
        public ScriptError(ISourceSpan span, string message)
        {
            Span = span;
            Message = message;
        }

        public ScriptError(IScriptException exception)
        {
            Exception = exception;
            // Message copies the exception's message, or is null when the exception is null; Span
            // stays null.
            Message = Exception?.Message;
        }

        public IScriptException Exception { get; set; }
        public string Message { get; }
        public ISourceSpan Span { get; }
    }
}
