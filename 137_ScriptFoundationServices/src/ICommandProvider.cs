namespace ScriptFoundation.Services
{
    /// <summary>
    /// Runs the editor's commands by name (select a word, paste, change text, open intellisense...)
    /// for the scripting parts.
    /// </summary>
    public interface ICommandProvider : IService
    {
        /// <summary>
        /// Runs the named command with its parameter (a text change, a span...), or none.
        /// </summary>
        void ExecuteCommand(string command, object parameter);
    }
}
