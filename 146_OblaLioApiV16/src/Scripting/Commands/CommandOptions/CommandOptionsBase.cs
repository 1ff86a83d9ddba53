/*
 * Empty base class with no state, from which several option classes derive.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    public class CommandOptionsBase
    {
        public CommandOptionsBase()
        {

        }
    }
}
