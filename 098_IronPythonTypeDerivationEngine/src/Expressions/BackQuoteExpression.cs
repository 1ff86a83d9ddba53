using ScriptFoundation.Source;

using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
	/// <summary>
	/// Behaviour comes entirely from ExpressionWrapper.
	/// </summary>
	public class BackQuoteExpression : ExpressionWrapper
	{
		public BackQuoteExpression(INode parent, ISourceSpan sourceSpan, string[] source)
			: base(parent, sourceSpan, source)
		{
		}
	}
}
