/*
 * A statement with no content of its own, which ignores every child node passed to it.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class EmptyStatement : Statement
    {
        public EmptyStatement(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        protected override void DoProcessChild(INode child)
        {
        }
    }
}
