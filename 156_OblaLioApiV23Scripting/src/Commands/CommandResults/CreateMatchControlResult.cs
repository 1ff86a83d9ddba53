/*
 * Result of the create-match-control command; it forwards the success flag and command info and
 * nothing else.
 */
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class CreateMatchControlResult : CommandResult
    {
        internal CreateMatchControlResult( bool success, ICommandInfo info )
            : base( success, info )
        { }
    }
}
