using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult class.
    /// Result of <see cref="OblaLio.Api.V16.Scripting.Commands.PauseAndGetInput.Execute(string, string, OblaLio.Api.V16.Scripting.Selection.SelectionMode)"/> and <see cref="OblaLio.Api.V16.Scripting.Commands.PauseAndGetInput.Execute(string, string, OblaLio.Api.V16.Scripting.Selection.SelectionMode, OblaLio.Api.V16.Scripting.Selection.SelectionMode)"/> script run
    /// </summary>
    public class PauseAndGetInputResult : CommandResult
    {
        /// <summary>
        /// The primary selection gathered from the user after a successful command run. Consists of all selections made with left mouse button.
        /// </summary>
        public ISelection PrimarySelection { get; private set; }

        /// <summary>
        /// The secondary selection gathered from user after a successfull command run. Consists of all selections made with right mouse button.
        /// </summary>
        /// <remarks>
        /// Is null for commands which don't accept a selection with right mouse button.
        /// </remarks>
        public ISelection SecondarySelection { get; private set; }

        /// <summary>
        /// Unlike the other results, success comes last here, and both selections may be null.
        /// </summary>
        internal PauseAndGetInputResult(ISelection? primary, ISelection? secondary, bool success)
            : base(success)
        {
            // Both selections are stored as passed, without checks, so either one can be null even
            // when success is true.
            PrimarySelection = primary;
            SecondarySelection = secondary;
        }
    } // end PauseAndGetInputResult class
}
