/*
 * Result of a new-layer command; the caller passes the created layer directly instead of having it
 * looked up from the command info.
 */
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class NewLayerResult : CommandResult
    {
        public ILayer CreatedLayer { get; private set; }

        public NewLayerResult( bool success, ILayer created, OblaLio.Commands.Script.ICommandInfo info )
            : base( success, info )
        {
            CreatedLayer = created;
        }
    }
}
