namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Contains shared command option logic.
    /// </summary>
    public class CommandOptionsBase
    {
    }
}
