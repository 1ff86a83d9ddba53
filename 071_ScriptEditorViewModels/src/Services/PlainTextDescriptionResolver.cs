using ScriptFoundation.Services;

namespace ScriptEditorViewModels.Services
{
    /// <summary>
    /// The description resolver of an editor without a parent: an object is described by its plain text.
    /// </summary>
    public class PlainTextDescriptionResolver : IDescriptionResolver
    {
        /// <summary>
        /// Plain text is escaped before it is shown as HTML.
        /// </summary>
        public bool RequiresHtmlEscape => true;

        public string Resolve(object obj) => obj?.ToString();

        /// <summary>
        /// Nothing is cached, so there is nothing to clear.
        /// </summary>
        public void Clear()
        {
        }
    }
}
