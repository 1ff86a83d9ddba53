/*
 * Describes one parameter and renders it two ways. GetHtml gives a line with an icon and a
 * "(parameter)" label. GetMethodHtml gives a compact fragment with optional parameters in brackets
 * and the name in bold when IsBold is set. The copying constructor builds an instance from any
 * IDocumentation and leaves IsOut, IsRef and IsParameterArray false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Documentation
{
    public class ParameterDocumentation : IDocumentation
    {
        public ParameterDocumentation(string name, string summary, string type, string remarks, bool isOut, bool isRef, string defaultValue, bool doEscape, bool isOptional, bool isParameterArray)
        {
            this.DoEscape = doEscape;
            Name = name;
            Summary = summary;
            Type = type;
            Remarks = remarks;
            IsOut = isOut;
            IsRef = isRef;
            DefaultValue = defaultValue;
            IsOptional = isOptional;
            IsParameterArray = isParameterArray;
        }

        /// <summary>
        /// DefaultValue comes only from the argument and is never copied from other, even when
        /// other is a ParameterDocumentation.
        /// </summary>
        public ParameterDocumentation(IDocumentation other, string defaultValue = null)
        {
            string name = other.Name;

            // A bracketed name marks an optional parameter: "[count]" becomes "count" with
            // IsOptional true, and "[]" becomes an empty name. A null name skips this test and is
            // copied as null.
            if (name?.StartsWith("[") == true && name.EndsWith("]"))
            {
                IsOptional = true;
                name = name.Substring(1, name.Length - 2);
            }

            // For a ParameterDocumentation source its own IsOptional wins, but the brackets are
            // still stripped. So "[x]" from a source whose IsOptional is false gives the name "x",
            // not optional.
            if (other is ParameterDocumentation otherParamDoc)
                IsOptional = otherParamDoc.IsOptional;

            DoEscape = false;
            Name = name;
            Summary = other.Summary;
            Type = other.Type;
            Remarks = other.Remarks;
            IsOut = false;
            IsRef = false;
            DefaultValue = defaultValue;
        }

        public bool IsParameterArray { get; }
        public bool IsOptional { get; }
        public string DefaultValue { get; }
        public bool DoEscape { get; }
        public bool IsBold { get; set; }
        public bool IsOut { get; }
        public bool IsRef { get; }
        public string Name { get; }
        public string Remarks { get; }
        public string Summary { get; }
        public string Type { get; }
        public IList<IDocumentation> Parameters { get => null; }

        public string GetHtml(Func<string, string> htmlEscape, bool forceEscape = false)
        {
            var buffer = new StringBuilder();
            buffer.Append($"<img src=\"resource:FieldPublic\" align=\"absbottom\"/> ");
            buffer.Append(htmlEscape("(parameter) "));
            var TextColorTag = "style=\"color: teal;\"";
            const string TypeColorTag = "style='color: Blue'";

            // The order here is type, ref, param, name, whereas GetMethodHtml puts ref and param
            // before the type.
            if (!string.IsNullOrEmpty(Type))
            {
                buffer.Append($"<span {TypeColorTag}>{htmlEscape(Type)}</span>");
                buffer.Append(htmlEscape(" "));
            }
            if (IsRef)
            {
                buffer.Append($"<span {TypeColorTag}>ref</span>");
                buffer.Append(htmlEscape(" "));
            }
            if (IsParameterArray)
            {
                buffer.Append($"<span {TypeColorTag}>param</span>");
                buffer.Append(htmlEscape(" "));
            }

            buffer.Append($"<span {TextColorTag}>{htmlEscape(Name)}</span>");

            if (!string.IsNullOrEmpty(DefaultValue))
            {
                // DefaultValue is escaped once, so "<" shows as "<" once it is rendered.
                buffer.Append(htmlEscape(" = " + DefaultValue));
            }

            // Trimming first removes leading and trailing whitespace. The pattern then replaces
            // each CRLF pair, lone CR or lone LF with one <br/>, so "a\r\nb" gives "a<br/>b".
            return Regex.Replace(buffer.ToString().Trim(), @"\r\n?|\n", "<br/>");
        }

        public string GetMethodHtml(Func<string, string> htmlEscape, int index, bool forceEscape = false)
        {
            var buffer = new StringBuilder();
            if (IsOptional)
                buffer.Append("[");


            // Unlike the tag in GetHtml, this value holds only the quoted style text, so the spans
            // below write style= before it.
            const string TypeColorTag = "'color: Blue'";
            if (IsRef)
            {
                buffer.Append($"<span style={TypeColorTag}>ref</span>");
                buffer.Append(htmlEscape(" "));
            }
            if (IsParameterArray)
            {
                buffer.Append($"<span style={TypeColorTag}>param</span>");
                buffer.Append(htmlEscape(" "));
            }
            if (!string.IsNullOrEmpty(Type))
            {
                buffer.Append($"<span style={TypeColorTag}>{htmlEscape(Type)}</span>");
                buffer.Append(htmlEscape(" "));
            }

            // IsBold is the only settable flag, so a caller can set it before rendering to make
            // this parameter's name stand out.
            buffer.Append(IsBold ? "<b>" + htmlEscape(Name) + "</b>" : htmlEscape(Name));

            if (!string.IsNullOrEmpty(DefaultValue))
            {
                buffer.Append(htmlEscape(" = " + DefaultValue));
            }

            if (IsOptional)
                buffer.Append("]");

            return Regex.Replace(buffer.ToString().Trim(), @"\r\n?|\n", "<br/>");
        }

    }
}
