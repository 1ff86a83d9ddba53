namespace ScriptingContext.Snippets
{
    /// <summary>
    /// Defines the location at which a snippet should be triggered.
    /// </summary>
    public enum SnippetSurroundType
    {
        /// <summary>
        /// No surround type is applied to this snippet.
        /// </summary>
        None,
        /// <summary>
        /// Code snippet triggers when an expression is surrounded by this snippet.
        /// </summary>
        Expression,
        /// <summary>
        /// Code snippet triggers when an expression is surrounded by this snippet and the line is empty (or belongs only to this snippet).
        /// </summary>
        ExpressionLine,
        /// <summary>
        /// Code snippet triggers when selection is inside the block of {} but not inside another scope.
        /// </summary>
        Scope,
        /// <summary>
        /// Code snippet triggers directly in script section at document root level.
        /// </summary>
        Document
    }
}
