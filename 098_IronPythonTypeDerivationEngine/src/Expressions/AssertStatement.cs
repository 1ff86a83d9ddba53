/*
 * Adds nothing of its own; children, context and typing all come from ExpressionListWrapper.
 */
using ScriptFoundation.Source;

using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class AssertStatement : ExpressionListWrapper
	{
		public AssertStatement(INode parent, ISourceSpan sourceSpan, string[] source)
			: base(parent, sourceSpan, source)
		{
		}
	}
}
