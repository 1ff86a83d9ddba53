/*
 * Wraps a single inner expression and takes its type from it. DeriveType asks the inner expression
 * for its type in the given namespace. It returns null while no expression child has been
 * processed.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ExpressionWrapper : Expression, IExpressionWrapper
    {
        #region Constructor

        public ExpressionWrapper(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan,
            source)
        {
        }

        #endregion

        #region Implementation master Expression of  Expression

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return InnerExpression?.GetType(documentNamespace);
        }

        protected override void DoProcessChild(INode child)
        {
            if (child is IExpression expression)
            {
                // When several expression children arrive, the last one wins, because each
                // assignment overwrites the previous one.
                InnerExpression = expression;
            }
        }

        #endregion

        #region Implementation of IInnerExpression

        public IExpression InnerExpression { get; private set; }

        #endregion
    }
}
