/*
 * An intellisense description for a snippet that reuses its tooltip. PlainText is the raw tooltip,
 * and GetHtml returns the tooltip escaped with the given function, ignoring isDarkMode and
 * forceEscape.
 */
using System;
using ScriptFoundation.Commands;
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;

namespace IronPythonScriptingContext.Snippets
{
    public class SnippetIntellisenseDocumentation : IIntellisenseDescription
    {
        private readonly ICodeSnippet _snippet;

        public SnippetIntellisenseDocumentation(ICodeSnippet snippet)
        {
            _snippet = snippet;
        }

        public string PlainText => _snippet.ToolTip;

        public string GetHtml(bool isDarkMode, Func<string, string> htmlEscape, bool forceEscape = false)
        {
            // A null tooltip is passed to htmlEscape as is, so the result then depends on that
            // function.
            return htmlEscape.Invoke(_snippet.ToolTip);
        }
    }
}
