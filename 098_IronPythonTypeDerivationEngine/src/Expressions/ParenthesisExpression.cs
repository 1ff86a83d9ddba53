using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    /// <summary>
    /// Parenthesized expression; all behaviour, including type and context, comes from
    /// ExpressionWrapper, and only the interface is added.
    /// </summary>
    public class ParenthesisExpression : ExpressionWrapper, IParenthesisExpression
    {
        public ParenthesisExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }
    }
}
