using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    /// <summary>
    /// When a context manager is declared, the first expression fills it and the next fills the variable.
    /// </summary>
    public class WithStatement : StatementListWrapper
    {
        private readonly bool _hasContextManager;
        private IExpression _contextManager;
        private IExpression _variable;

        public WithStatement(INode parent, ISourceSpan sourceSpan, string[] source, bool hasContextManager, IScope scope)
            : base(parent, sourceSpan, source, scope)
        {
            _hasContextManager = hasContextManager;
        }

        protected override void DoProcessChild(INode child)
        {
            if (child is IExpression expression)
            {
                if (_hasContextManager && _contextManager == null)
                {
                    _contextManager = expression;
                    return;
                }

                if (_variable == null)
                {
                    _variable = expression;
                }
            }

            // Expression children also reach the body through this call, including one just
            // stored as the variable.
            base.DoProcessChild(child);
        }
    }
}
