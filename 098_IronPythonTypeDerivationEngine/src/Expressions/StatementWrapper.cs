/*
 * Wraps one statement: each statement child replaces InnerStatement, so the last one processed
 * wins. Non-statement children are not kept by DoProcessChild.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class StatementWrapper : Statement, IStatementWrapper
    {
        public StatementWrapper(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan,
            source)
        {
        }

        public IStatement InnerStatement { get; private set; }

        protected override void DoProcessChild(INode child)
        {
            if (!(child is IStatement statement))
            {
                return;
            }

            InnerStatement = statement;
        }
    }
}
