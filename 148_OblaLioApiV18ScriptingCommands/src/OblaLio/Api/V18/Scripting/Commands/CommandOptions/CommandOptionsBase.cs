namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Base of the command options (as V17's).
    /// </summary>
    public class CommandOptionsBase
    {
        public CommandOptionsBase()
        {
        }
    }
}
