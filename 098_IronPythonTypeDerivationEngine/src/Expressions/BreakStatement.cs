/*
 * A statement node with no children of interest: DoProcessChild discards every child it is given.
 */
using ScriptFoundation.Source;

using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public class BreakStatement : Statement
	{
		public BreakStatement(INode parent, ISourceSpan sourceSpan, string[] source)
			: base(parent, sourceSpan, source)
		{
		}

		protected override void DoProcessChild(INode child)
		{
		}
	}
}
