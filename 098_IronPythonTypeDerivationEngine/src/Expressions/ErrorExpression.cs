/*
 * Expression node that carries a message and the scope it belongs to. It derives no type, ignores
 * its children and sends location lookups back to its parent.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ErrorExpression : Expression, IErrorExpression
    {
        #region Constructor

        public ErrorExpression(IScope scope, INode parent, ISourceSpan sourceSpan, string[] source, string message)
            : base(parent, sourceSpan, source)
        {
            Scope = scope;
            Message = message;
        }

        #region Overrides of Node

        public override INode GetInnerChild(ISourceLocation position)
        {
            // A location lookup never resolves to this node: the parent is returned, so the
            // context comes from the surrounding node.
            return Parent;
        }

        #endregion

        #endregion

        #region Implementation override Expression

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return null;
        }

        protected override void DoProcessChild(INode child)
        {
        }

        #endregion

        #region Properties

        public IScope Scope { get; }

        public string Message { get; }

        #endregion
    }
}
