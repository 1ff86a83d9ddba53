using System;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed base class for command results, as the other API versions write it: whether the
    /// command succeeded, and the document it ran in.
    /// </summary>
    [Serializable]
    public class CommandResult
    {
        /// <summary>
        /// The document this command result was for.
        /// </summary>
        private IDocument _doc;

        /// <summary>
        /// The command info the script passed to the command, if any; results that record it in
        /// their script read it.
        /// </summary>
        protected ICommandInfo _info;

        /// <summary>
        /// If the document this command result was for is active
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
            _doc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public CommandResult(bool success, ICommandInfo info = null)
        {
            _doc = ((IHostWindow)InteractionWindow.ActiveWindow).Document;
            Success = success;
            _info = info;
        }

        /// <summary>
        /// A result prints as just True or False, its success state.
        /// </summary>
        public override string ToString() => Success.ToString();
    }
}
