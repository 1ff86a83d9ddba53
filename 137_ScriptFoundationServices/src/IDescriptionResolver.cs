namespace ScriptFoundation.Services
{
    /// <summary>
    /// Describes a script's value for the editor's quick info (text, or HTML that may need escaping).
    /// </summary>
    public interface IDescriptionResolver : IService
    {
        /// <summary>
        /// Gets true if the text Resolve gives is to be HTML-escaped before it is shown.
        /// </summary>
        bool RequiresHtmlEscape { get; }

        /// <summary>
        /// Gives the description of the value.
        /// </summary>
        string Resolve(object obj);

        /// <summary>
        /// Forgets what earlier descriptions gathered.
        /// </summary>
        void Clear();
    }
}
