namespace OblaLio.Api.V16.Scripting.Scripts
{
    /// <summary>
    /// The categories of the script command library.
    /// </summary>
    public static class ScriptCommandProvider
    {
        /// <summary>The category of the library's own commands (documents and the like).</summary>
        public const string LibraryCategory = "Library";
    }
}
