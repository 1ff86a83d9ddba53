/*
 * Return statement node that wraps its expression. When its parent is a LambdaExpression, context
 * lookups are passed to that lambda, so the cursor in a lambda body is resolved as the lambda
 * would resolve it.
 */
using ScriptFoundation.Source;
using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ReturnStatement : ExpressionWrapper
    {
        public ReturnStatement(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            if (Parent is LambdaExpression)
                return Parent.GetContext(location, scope, ns, provider, isMember);

            return base.GetContext(location, scope, ns, provider, isMember);
        }
    }
}
