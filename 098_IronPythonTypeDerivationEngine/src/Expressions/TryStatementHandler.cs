/*
 * An exception handler block whose first expression children fill its header before the rest form
 * the body.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class TryStatementHandler : StatementListWrapper
    {
        private readonly bool _hasTarget;
        private IExpression _target;
        private IExpression _test;

        public TryStatementHandler(INode parent, ISourceSpan sourceSpan, string[] source, bool hasTarget, IScope scope)
            :
            base(parent, sourceSpan, source, scope)
        {
            _hasTarget = hasTarget;
        }

        protected override void DoProcessChild(INode child)
        {
            // With a target, the first expression becomes the target and the second the test;
            // without one, the first is the test. Later expressions and all other children go to
            // the body.
            if (child is IExpression expression)
            {
                if (_hasTarget && _target == null)
                {
                    _target = expression;
                    return;
                }

                if (_test == null)
                {
                    _test = expression;
                    return;
                }
            }

            base.DoProcessChild(child);
        }
    }
}
