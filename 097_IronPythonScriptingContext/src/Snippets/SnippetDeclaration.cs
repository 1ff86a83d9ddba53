/*
 * Immutable description of one editable snippet field: its default text, the id that snippet code
 * uses between $ markers, an optional tooltip and an optional intellisense context offering
 * choices for the field.
 */
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;

namespace IronPythonScriptingContext.Snippets
{
    public class SnippetDeclaration : ISnippetDeclaration
    {
        public SnippetDeclaration(string @default, string id, string toolTip, IIntellisenseContext intellisenseInfo)
        {
            Default = @default;
            Id = id;
            ToolTip = toolTip;
            IntellisenseContext = intellisenseInfo;
        }

        public string Default { get; }

        public string Id { get; }

        public IIntellisenseContext IntellisenseContext { get; }

        public string ToolTip { get; }
    }
}
