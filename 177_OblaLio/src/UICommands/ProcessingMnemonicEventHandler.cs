namespace OblaLio.UICommands
{
    /// <summary>
    /// Handles UICommandManager.ProcessingMnemonic: a handler sets ignore to keep the typed character from running
    /// a command (the notes editor while text is typed).
    /// </summary>
    public delegate void ProcessingMnemonicEventHandler(object sender, ref bool ignore);
}
