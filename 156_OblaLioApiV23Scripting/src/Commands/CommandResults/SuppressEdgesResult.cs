/*
 * Result of the suppress-edges command; it forwards the success flag and command info only.
 */
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class SuppressEdgesResult : CommandResult
    {
        internal SuppressEdgesResult( bool success, ICommandInfo info )
            : base( success, info )
        { }
    }
}
