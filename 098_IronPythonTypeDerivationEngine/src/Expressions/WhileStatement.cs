/*
 * A while loop: the first expression child is its test, and every later child goes to the body.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class WhileStatement : StatementListWrapper
    {
        private IExpression _test;

        public WhileStatement(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan, source, scope)
        {
        }

        protected override void DoProcessChild(INode child)
        {
            if (_test == null)
            {
                // Non-expression children that arrive before the test are dropped rather than
                // added to the body.
                if (!(child is IExpression expression))
                {
                    return;
                }

                _test = expression;
                return;
            }

            base.DoProcessChild(child);
        }
    }
}
