/*
 * Outcome of running a script: its code, a settable error and value, and an error flag.
 */
namespace InterpreterContracts.Results
{
    using TypeDerivationContracts.Namespace;

    public interface IScriptResult
    {
        IDocumentScope Code { get; }
        IScriptError Error { get; set; }
        bool HasError { get; }
        object Value { get; set; }
    }
}
