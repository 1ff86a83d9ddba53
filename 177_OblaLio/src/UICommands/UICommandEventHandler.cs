namespace OblaLio.UICommands
{
    /// <summary>
    /// Handles a command's Execute, Initialize, ComponentAdded and ChangeLanguage events.
    /// </summary>
    public delegate void UICommandEventHandler(object sender, UICommandEventArgs e);
}
