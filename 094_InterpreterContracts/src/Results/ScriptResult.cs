/*
 * Holds the outcome of running a script's code scope: its error and an optional value.
 */
namespace InterpreterContracts.Results
{
    using TypeDerivationContracts.Namespace;

    public class ScriptResult : IScriptResult
    {
        public ScriptResult(
            IDocumentScope code,
            IScriptError error,
            object value = null)
        {
            Code = code;
            Error = error;
            Value = value;
        }

        public IDocumentScope Code { get; }
        public IScriptError Error { get; set; }
        /// <summary>
        /// Computed from Error on each read, so setting Error to null later clears the flag.
        /// </summary>
        public bool HasError => Error != null;
        public object Value { get; set; }
    }
}
