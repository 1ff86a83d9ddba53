namespace ScriptFoundation.Services
{
    /// <summary>
    /// Turns a script value into the description text shown for it (quick info, block hints);
    /// Clear drops what earlier descriptions left behind.
    /// </summary>
    public interface IDescriptionResolver : IService
    {
        /// <summary>
        /// True when the text from Resolve must be HTML-escaped before it is shown.
        /// </summary>
        bool RequiresHtmlEscape { get; }
        string Resolve(object obj);
        void Clear();
    }
}
