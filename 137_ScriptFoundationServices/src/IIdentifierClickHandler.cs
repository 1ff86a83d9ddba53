namespace ScriptFoundation.Services
{
    /// <summary>
    /// Handles a click on an identifier in the script editor; the program registers one in the script
    /// context's service provider and the editor asks for it.
    /// </summary>
    public interface IIdentifierClickHandler
    {
        void Handle(IdentifierType type, string name);
    }
}
