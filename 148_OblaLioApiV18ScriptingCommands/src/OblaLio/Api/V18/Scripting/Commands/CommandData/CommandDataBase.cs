namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Shared base type for pattern command data; it declares no members.
    /// </summary>
    public class CommandDataBase
    {
    }
}
