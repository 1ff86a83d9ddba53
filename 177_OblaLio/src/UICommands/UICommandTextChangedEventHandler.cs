namespace OblaLio.UICommands
{
    /// <summary>
    /// Handles a command's TextChanged event (the text of its text box or combo box was edited).
    /// </summary>
    public delegate void UICommandTextChangedEventHandler(object sender, UICommandTextChangedEventArgs e);
}
