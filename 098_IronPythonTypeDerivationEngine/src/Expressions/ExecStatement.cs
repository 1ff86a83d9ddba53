/*
 * A statement that collects each expression child into the inherited InnerExpressions list.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ExecStatement : ExpressionListWrapper
    {
        public ExecStatement(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }
    }
}
