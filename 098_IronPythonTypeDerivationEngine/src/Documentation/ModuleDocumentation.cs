/*
 * Builds HTML for a module from its name, summary and path; Remarks, Type and Parameters are
 * always null. GetHtml writes an icon and the escaped name in teal, then the summary and the path,
 * each after a blank line. GetMethodHtml returns the same text whatever index it gets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Documentation
{
    public class ModuleDocumentation : IDocumentation
    {
        public ModuleDocumentation(string name, string summary, string path)
        {
            Name = name;
            Summary = summary;
            Path = path;
        }

        public string Name { get; }
        public string Summary { get; }
        public string Path { get; }
        public string Remarks { get => null; }
        public string Type { get => null; }
        public IList<IDocumentation> Parameters { get => null; }

        public string GetHtml(Func<string, string> htmlEscape, bool forceEscape = false)
        {
            var buffer = new StringBuilder();
            var TextColorTag = "style=\"color: teal;\"";

            buffer.Append($"<img src=\"resource:Namespace\" align=\"absbottom\"/> ");
            buffer.Append($"<span {TextColorTag}>{htmlEscape(Name)}</span>");

            // Null or empty parts are skipped, so a module with only a name gives a single line.
            // Line breaks stay as newline characters rather than <br/> tags.
            if (!string.IsNullOrEmpty(Summary))
            {
                buffer.AppendLine();
                buffer.AppendLine(htmlEscape(Summary));
            }

            if (!string.IsNullOrEmpty(Path))
            {
                buffer.AppendLine();
                buffer.AppendLine(htmlEscape("Path:"));
                buffer.AppendLine(htmlEscape(Path));
            }
            return buffer.ToString();
        }

        public string GetMethodHtml(Func<string, string> htmlEscape, int index, bool forceEscape = false)
        {
            return GetHtml(htmlEscape, forceEscape);
        }
    }        
}
