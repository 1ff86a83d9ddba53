using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of Beta.PauseAndGetInput: the selection the user made and the selection mask, and
    /// whether the input was completed. Both selections are null when the input was cancelled.
    /// </summary>
    public class PauseAndGetInputResult : CommandResult
    {
        /// <summary>
        /// The selection gathered from the user.
        /// </summary>
        public ISelection Selection { get; private set; }

        /// <summary>
        /// The selection mask gathered from the user.
        /// </summary>
        public ISelection SelectionMask { get; private set; }

        /// <summary>
        /// Whether the user completed the input; it is also the result's success state.
        /// </summary>
        public bool Completed
        {
            get { return Success; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PauseAndGetInputResult"/> class.
        /// </summary>
        /// <param name="selection">The selection, or null.</param>
        /// <param name="selectionMask">The selection mask, or null.</param>
        /// <param name="completed">Whether the input was completed.</param>
        internal PauseAndGetInputResult(ISelection selection, ISelection selectionMask, bool completed = false)
            : base(completed)
        {
            Selection = selection;
            SelectionMask = selectionMask;
        } // end Constructor
    } // end PauseAndGetInputResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace
