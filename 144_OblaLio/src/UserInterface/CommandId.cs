namespace OblaLio.UserInterface
{
    /// <summary>
    /// Names of UI commands, read with nameof to look the commands up by name.
    /// </summary>
    internal enum CommandId
    {
        ToolGuideMergeFacesSelect,
        ToolGuideMergeFacesAltSelect,
        ToolGuideMergeFacesComplete,
        SmtIdentifyFormsIgnoreCutouts
    }
}
