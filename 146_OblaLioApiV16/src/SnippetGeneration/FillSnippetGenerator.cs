/*
 * Supplies one snippet, grouped under Fill Tool, whose script runs Fill.Execute on the active
 * selection and keeps the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FillSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                           {
                               new Snippet("Fill", "Fill Tool", "result = Fill.Execute(Selection.GetActive())", "Fill selected object")
                           };
        }
    }
}
