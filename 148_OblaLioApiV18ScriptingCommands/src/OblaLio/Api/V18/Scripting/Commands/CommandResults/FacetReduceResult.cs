using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of reducing the facets of meshes: whether it succeeded, and the command info it ran with.
    /// </summary>
    public class FacetReduceResult : CommandResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public FacetReduceResult(bool success, ICommandInfo info) : base(success, info)
        {
        }
    }
}
