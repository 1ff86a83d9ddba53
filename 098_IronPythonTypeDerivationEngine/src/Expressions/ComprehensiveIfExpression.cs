/*
 * Adds nothing to ExpressionWrapper beyond its own node type, so handling and typing of the inner
 * expression are inherited unchanged.
 */
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ComprehensiveIfExpression : ExpressionWrapper
    {
        public ComprehensiveIfExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }
    }
}
