/*
 * Wraps a single call argument, trimming a leading comma and whitespace off its source span so the
 * span starts at the argument itself, and routes non-member context requests to the enclosing
 * node.
 */
using System.Linq;
using System.Text.RegularExpressions;

using ScriptFoundation.Services;
using ScriptFoundation.Source;

using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class ArgExpression : ExpressionWrapper
	{
		public ArgExpression(INode parent, ISourceSpan sourceSpan, string[] source, string name)
			: base(parent, sourceSpan, source)
		{
			Name = name;

			var m = Regex.Match(Text, "^,\\s*");
			if (!m.Success)
			{
				return;
			}

			var lines = m.Value.Split(new[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);
			if (lines.Length > 1)
			{
				// Adjust start to start of name
				var newLine = sourceSpan.Start.Line + lines.Length - 1;
				var lineOffset = (lines.Last()?.Length ?? 0) + 1;
				UpdateSpan(new SourceSpan(new SourceLocation(newLine, lineOffset), sourceSpan.End));
			}
			else
			{
				// Adjust start to start of name
				var newLine = sourceSpan.Start.Line;
				// On one line the column advances by the match length, so a comma and a space at
				// column 10 move the start to column 12.
				var lineOffset = sourceSpan.Start.LineOffset + lines.Last()?.Length;
				UpdateSpan(new SourceSpan(new SourceLocation(newLine, lineOffset ?? 1), sourceSpan.End));
			}
		}

		public string Name { get; }

		public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
		{
			if (Parent != null && !isMember)
			{
				return Parent.GetContext(location, scope, ns, provider, false);
			}

			return base.GetContext(location, scope, ns, provider, isMember);
		}
	}
}
