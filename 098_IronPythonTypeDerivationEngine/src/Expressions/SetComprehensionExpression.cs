/*
 * Types a Python set comprehension. The first expression child received is kept as the item, and
 * later ones are ignored. DeriveType returns an instance of ModuleManager's Python set type, with
 * the item's type added to AuxiliaryTypeInfo as extra element information. The item is typed
 * against the comprehension's own Scope namespace rather than the one passed in, so names bound
 * inside the comprehension can resolve. The context is always List.
 */
using IronPythonTypeDerivationEngine.Contexts;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class SetComprehensionExpression : Expression, IScopedStatement, IComprehension
    {
        public SetComprehensionExpression(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope)
            : base(parent, sourceSpan, source)
        {
            Scope = scope;
        }


        public IScope Scope { get; }

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            return new Context(scope, ns, location, provider, this, ContextType.List);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            var lvalType = _item?.GetType(Scope.DocumentNamespace);
            var pySetType = ModuleManager.Instance.GetPythonSetType();
            // Without a Python set type there is nothing to type. A null instance from ToInstance
            // is also returned as it is, without the item type.
            if (pySetType == null) return null;

            var result = pySetType.ToInstance();
            if (lvalType!=null&&result!=null)
               result.AuxiliaryTypeInfo.Add(lvalType);
            return result;
        }

        protected override void DoProcessChild(INode child)
        {
            var exprChild = child as IExpression;
            if (exprChild != null && _item == null)
                _item = exprChild;
        }

        private IExpression _item;
    }
}
