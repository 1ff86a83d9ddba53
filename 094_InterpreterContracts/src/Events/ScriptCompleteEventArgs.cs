namespace InterpreterContracts.Events
{
    using System;
    using Results;

    /// <summary>
    /// Event Arguments indicating a script has completed processing.
    /// </summary>
    public class ScriptCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a new instance of the
        /// <see cref="ScriptCompleteEventArgs" /> class.
        /// </summary>
        /// <param name="result">
        /// The result of the scripting event.
        /// </param>
        public ScriptCompleteEventArgs(IScriptResult result)
        {
            // The result is stored as given and may carry an error rather than a value.
            Result = result;
        }

        /// <summary>
        /// Gets the result of the script.
        /// </summary>
        public IScriptResult Result { get; }
    }
}
