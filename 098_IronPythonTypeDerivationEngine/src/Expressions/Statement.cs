/*
 * Abstract base for statement nodes, passing parent, span and source lines straight to Node.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
	public abstract class Statement : Node, IStatement
	{
		protected Statement(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
		{
		}
	}
}
