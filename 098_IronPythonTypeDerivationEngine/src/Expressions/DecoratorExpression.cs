/*
 * A wrapper node whose type is that of its inner expression, or null when no inner expression is
 * set. Everything else comes from ExpressionWrapper.
 */
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class DecoratorExpression : ExpressionWrapper
    {
        public DecoratorExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return InnerExpression?.GetType(documentNamespace);
        }
    }
}
