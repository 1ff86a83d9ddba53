namespace ScriptFoundation.Commands
{
    /// <summary>
    /// An edit that a view model asks the script editor to make, passed as the parameter of its
    /// "TextChange" command.
    /// </summary>
    public interface ITextChange
    {
    }
}
