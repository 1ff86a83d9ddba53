/*
 * Documents a namespace by name alone: every other IDocumentation member returns null. Both HTML
 * methods give the same single line, a namespace icon followed by the escaped name in teal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Documentation
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and only code in this assembly can
    /// create it.
    /// </summary>
    class NamespaceDocumentation : IDocumentation
    {
        public NamespaceDocumentation(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Summary { get => null; }
        public string Remarks { get => null; }
        public string Type { get => null; }

        public IList<IDocumentation> Parameters { get => null; }

        public string GetHtml(Func<string, string> htmlEscape, bool forceEscape = false)
        {
            var stringBuilder = new StringBuilder();
            var TextColorTag = "style=\"color: teal;\"";

            stringBuilder.Append($"<img src=\"resource:Namespace\" align=\"absbottom\"/> ");
            stringBuilder.Append($"<span {TextColorTag}>{htmlEscape(Name)}</span>");

            return stringBuilder.ToString();
        }

        public string GetMethodHtml(Func<string, string> htmlEscape, int index, bool forceEscape = false)
        {
            // The index is ignored, and the result is identical to GetHtml.
            return GetHtml(htmlEscape, forceEscape);
        }
    }
}
