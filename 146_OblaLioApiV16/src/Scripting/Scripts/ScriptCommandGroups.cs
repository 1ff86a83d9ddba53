namespace OblaLio.Api.V16.Scripting.Scripts
{
    /// <summary>
    /// The groups of the script command library within their category.
    /// </summary>
    public static class ScriptCommandGroups
    {
        /// <summary>Opening, inserting and saving documents.</summary>
        public const string Document = "Document";
    }
}
