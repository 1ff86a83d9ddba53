/*
 * A statement node that ignores every child and adds no behaviour beyond Statement.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ContinueStatement : Statement
    {
        public ContinueStatement(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        protected override void DoProcessChild(INode child)
        {
        }
    }
}
