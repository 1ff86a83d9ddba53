/*
 * Renders a property as HTML: an icon, the type in blue and the name in teal, then " get;" and "
 * set;" from the two private flags. The summary and a "Remarks:" section follow when present.
 * GetMethodHtml ignores the index and returns the same text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Documentation
{
    public class PropertyDocumentation : IDocumentation
    {
        private readonly bool _doEscape;
        public PropertyDocumentation(string name, string summary, string type, bool publicGet, bool publicSet, string remarks, bool doEscape)
        {
            this._doEscape = doEscape;
            Name = name;
            Summary = summary;
            Type = type;
            PublicGet = publicGet;
            PublicSet = publicSet;
            Remarks = remarks;
        }

        public string Name { get; }
        public string Summary { get; }
        public string Type { get; }
        private bool PublicGet { get; }
        private bool PublicSet { get; }
        public string Remarks { get; }
        public IList<IDocumentation> Parameters { get => null; }

        public string GetHtml(Func<string, string> htmlEscape, bool forceEscape = false)
        {
            var buffer = new StringBuilder();

            buffer.Append($"<img src=\"resource:PropertyPublic\" align=\"absbottom\"/> ");

            const string TextColorTag = "style=\"color: teal;\"";
            const string TypeColorTag = "'color: Blue'";
            
            // Type is written even when it is null or empty, unlike the optional parts below, so
            // htmlEscape receives whatever value was stored.
            var type = htmlEscape(Type);
            buffer.Append($"<span style={TypeColorTag}>{type}</span>");
            buffer.Append(htmlEscape(" "));

            buffer.Append($"<span {TextColorTag}>{htmlEscape(Name)}</span>");
            if (PublicGet)
                buffer.Append(htmlEscape(" get;"));
            if (PublicSet)
                buffer.Append(htmlEscape(" set;"));

            if (!string.IsNullOrEmpty(Summary))
            {
                buffer.AppendLine();
                // Summary and Remarks are escaped only when the instance was built with doEscape
                // or the caller passes forceEscape. Otherwise the text goes in as raw HTML, and
                // any markup in it takes effect.
                buffer.AppendLine(this._doEscape || forceEscape ? htmlEscape(Summary) : Summary);
            }

            if (!string.IsNullOrEmpty(Remarks))
            {
                buffer.AppendLine();
                buffer.AppendLine("Remarks:");
                buffer.AppendLine(this._doEscape || forceEscape ? htmlEscape(Remarks) : Remarks);
            }

            // Line breaks stay as newline characters here, and nothing turns them into <br/>.
            return buffer.ToString();
        }

        public string GetMethodHtml(Func<string, string> htmlEscape, int index, bool forceEscape = false)
        {
            return GetHtml(htmlEscape, forceEscape);
        }
    }
}
