/*
 * Supplies the text of an editor hover tip for a Python node. GetContent builds an HTML fragment
 * and caches it. The fragment is either a labelled variable, parameter or expression line with its
 * type name, or the type's own HTML documentation. FindValue then resolves the node's current
 * runtime value on a background thread, appends it under a Value heading to the cached content and
 * passes the result to a callback. Both outputs turn line breaks into <br/>.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using IronPythonTypeDerivationEngine.Expressions;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Services;
using ScriptingContext.QuickInfo;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;
using IExpression = TypeDerivationContracts.Expressions.IExpression;

namespace IronPythonScriptingContext.QuickInfo
{
    public class QuickInfo : IQuickInfo
    {
        private readonly IDescriptionResolver _descriptionResolver;
        private readonly INode _node;
        private readonly IValueResolver _valueResolver;
        /// <summary>
        /// Cached HTML from GetContent, null until that method runs. FindValue starts from this
        /// field, so GetContent must be called first or the value appears without the type content.
        /// </summary>
        private string _content;

        public QuickInfo(IParsedType type, IDescriptionResolver descriptionResolver, IValueResolver valueResolver, INode node)
        {
            _descriptionResolver = descriptionResolver;
            _valueResolver = valueResolver;
            _node = node;
            Type = type;
        }

        #region IQuickInfo Members

        public IParsedType Type { get; }

        /// <summary>
        /// The callback is invoked from a worker thread. It is not invoked at all when the value is
        /// missing, is a function, a module or a Type, or when any step throws.
        /// </summary>
        public void FindValue(Action<string> onCompleteCallback, Func<string, string> htmlEscape)
        {
            var thread = new Thread(
                () =>
                    {
                        try
                        {
                            var sb = new StringBuilder(_content);
                            // The value is looked up by the node's source text. Without a value
                            // resolver, value is null and the method returns early.
                            var value = _valueResolver?.Resolve(_node.Text);
                            if (value == null ||
                                value is IronPythonTypeDerivationEngine.Types.PythonFunction ||
                                value is IronPython.Runtime.PythonModule ||
                                value is IronPython.Runtime.PythonFunction ||
                                value is System.Type)
                            {
                                return;
                            }

                            var valueString = _descriptionResolver?.Resolve(value);
                            if (!string.IsNullOrEmpty(valueString))
                            {
                                sb.AppendLine();
                                sb.AppendLine();
                                sb.AppendLine("Value:");
                                // Escapes the value only when the description resolver reports
                                // RequiresHtmlEscape.
                                if (_descriptionResolver?.RequiresHtmlEscape ?? false)
                                {
                                    sb.AppendLine(htmlEscape(valueString));
                                }
                                else
                                {
                                    sb.AppendLine(valueString);
                                }
                            }
                            // When the description is empty, the callback still receives the base
                            // content, with only the line-break conversion applied.
                            onCompleteCallback?.Invoke(Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>"));
                        }
                        catch
                        {
                        }
                    });
            thread.Start();
        }

        public string GetContent(Func<string, string> htmlEscape)
        {
            // Later calls return the cache even when a different htmlEscape function is passed.
            if (_content != null) return _content;
            var sb = new StringBuilder();

            var primaryForeColor = "'color: Blue'";
            // A name gets the variable label only when its type is an instance type or unknown;
            // names with other types fall through to the documentation branch.
            if (_node is INameExpression name && (Type is IInstanceType || Type == null))
            {
                sb.AppendLine($"(variable) <span style={primaryForeColor}>{htmlEscape(Type?.GetDocumentation().Name ?? "unknown")}</span> {name.Name}");
            }
            else if (_node is IParameterExpression parameter)
            {
                sb.AppendLine($"(parameter) <span style={primaryForeColor}>{htmlEscape(Type?.GetDocumentation().Name ?? "unknown")}</span> {parameter.Name}");
            }
            else if (_node is BinaryExpression || _node is UnaryExpression)
            {
                // For example, the node a+b with an instance type documented as int renders as
                // "(expression) int (a+b)", with the type name in blue.
                sb.AppendLine($"(expression) <span style={primaryForeColor}>{htmlEscape(Type?.GetDocumentation().Name ?? "unknown")}</span> ({htmlEscape(_node.Text)})");
            }
            else
            {
                // With a null Type nothing is appended, and the cached content becomes an empty
                // string.
                var typeDescription = Type?.GetDocumentation().GetHtml(htmlEscape);
                if (!string.IsNullOrEmpty(typeDescription))
                {
                    sb.AppendLine(typeDescription);
                }
            }

            // The pattern matches \r\n, a lone \r or a lone \n, so after trimming each line break
            // becomes exactly one <br/>.
            return _content = Regex.Replace(sb.ToString().Trim(), @"\r\n?|\n", "<br/>");
        }

        #endregion
    }
}
