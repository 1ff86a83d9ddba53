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
        Document,
        /// <summary>
        /// Code snippet is only expanded where it is typed.
        /// </summary>
        ExpandOnly,
        /// <summary>
        /// Code snippet only surrounds.
        /// </summary>
        SurroundOnly,
        /// <summary>
        /// Code snippet expands where it is typed and surrounds.
        /// </summary>
        ExpandAndSurround,
        /// <summary>
        /// Code snippet surrounds the selected expression.
        /// </summary>
        SurroundForSelection,
        /// <summary>
        /// Code snippet surrounds an expression that fills its whole line.
        /// </summary>
        SurroundForFullLineSelection,
        /// <summary>
        /// Code snippet surrounds the line at the caret.
        /// </summary>
        Line,
        /// <summary>
        /// Code snippet surrounds the innermost block at the caret.
        /// </summary>
        Block,
        /// <summary>
        /// Code snippet surrounds the whole file.
        /// </summary>
        File,
        /// <summary>
        /// Code snippet surrounds the selection (the name the history tracking uses).
        /// </summary>
        SurroundsSelection = SurroundForSelection,
        /// <summary>
        /// Code snippet surrounds the selection.
        /// </summary>
        Selection = SurroundForSelection,
        /// <summary>
        /// Code snippet is expanded where it is typed (the name the history tracking uses).
        /// </summary>
        Expansion = ExpandOnly,
        /// <summary>
        /// Code snippet surrounds an expression that fills its whole line, offered among the completion
        /// members (the name the script editor's for snippet uses).
        /// </summary>
        IntellisenseMember = SurroundForFullLineSelection
    }
}
