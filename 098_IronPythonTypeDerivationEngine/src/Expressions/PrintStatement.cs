/*
 * Print statement node whose expression list handling comes entirely from ExpressionListWrapper;
 * it adds no members.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class PrintStatement : ExpressionListWrapper
    {
        public PrintStatement(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }
    }
}
