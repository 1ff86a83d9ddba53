namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Hints a <see cref="UserInterfaceAddInMethodAttribute"/> gives for an add-in button: add it
    /// to its group, and ask for a length input.
    /// </summary>
    public enum CommandHintDefines
    {
        AddToGroup,
        Length
    }
}
