using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed base class for command results
    /// </summary>
    [Serializable]
    public class CommandResult
    {
        /// <summary>
        /// The document this command result was for.
        /// </summary>
        private IDocument _doc;

        /// <summary>
        /// If the document this command result was for is active, if any
        /// </summary>
        public bool IsActiveDoc => _doc == ((IHostWindow)InteractionWindow.ActiveWindow).Document;

        /// <summary>
        /// Success state of the command run
        /// </summary>
        public bool Success { get; private set; }

        /// <summary>
        /// Serializable Constructor
        /// </summary>
        protected CommandResult()
        {
            // The active window's document is captured when the result is built, so the result is
            // tied to that document. This needs an active window that is an IHostWindow, otherwise
            // the cast fails.
            _doc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
        } // end CommandResult

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        public CommandResult(bool success)
        {
            // The document is captured before the success flag is set; it is compared later by
            // IsActiveDoc.
            _doc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
            Success = success;
        } // end CommandResult

        /// <summary>
        /// A result prints as just True or False, so scripts that print a result see only its
        /// success state.
        /// </summary>
        public override string ToString() => Success.ToString();
    } // end CommandResult
}
