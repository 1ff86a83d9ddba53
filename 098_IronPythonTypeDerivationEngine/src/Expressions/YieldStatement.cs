/*
 * A yield node that adds only a constructor passing its arguments to ExpressionWrapper.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class YieldStatement : ExpressionWrapper
    {
        public YieldStatement(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }
    }
}
