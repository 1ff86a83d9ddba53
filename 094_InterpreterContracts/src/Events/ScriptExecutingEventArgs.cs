/*
 * Carries the code of a script being executed, given either as a compiled scope or as raw text.
 */
namespace InterpreterContracts.Events
{
    using System;
    using TypeDerivationContracts.Namespace;

    public class ScriptExecutingEventArgs : EventArgs
    {
        public ScriptExecutingEventArgs(IDocumentScope scope)
        {
            Code = scope.Text;
            Scope = scope;
        }

        /// <summary>
        /// Scope stays null here.
        /// </summary>
        public ScriptExecutingEventArgs(string code)
        {
            Code = code;
        }

        public string Code { get; }
        public IDocumentScope Scope { get; }
    }
}
