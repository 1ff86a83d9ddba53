using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of creating a layer: whether it succeeded, the layer it created, and the command
    /// info it ran with.
    /// </summary>
    public class NewLayerResult : CommandResult
    {
        /// <summary>
        /// The layer the command created; null when none was passed.
        /// </summary>
        public ILayer CreatedLayer { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="created">The layer the command created</param>
        /// <param name="info">The command info the script passed, if any</param>
        public NewLayerResult(bool success, ILayer created, ICommandInfo info)
            : base(success, info)
        {
            CreatedLayer = created;
        }
    }
}
