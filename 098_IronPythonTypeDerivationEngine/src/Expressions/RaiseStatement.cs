/*
 * Raise statement node whose expression list handling comes entirely from ExpressionListWrapper;
 * it adds no members.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class RaiseStatement : ExpressionListWrapper
    {
        public RaiseStatement(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }
    }
}
