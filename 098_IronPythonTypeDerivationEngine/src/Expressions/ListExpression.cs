/*
 * Models a Python list display. Each expression child is appended to Items in the order it is
 * received, and the context is always List. The derived type is the Python list type from
 * ModuleManager turned into an instance, so the items never narrow the element type. It is null
 * when ModuleManager supplies no list type.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ListExpression : Expression, IListExpression, IComprehension
    {
        public IList<IExpression> Items { get; } = new List<IExpression>();

        public ListExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            return new Context(scope, ns, location, provider, this, ContextType.List);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return ModuleManager.Instance.GetPythonListType()?.ToInstance();
        }

        protected override void DoProcessChild(INode child)
        {
            var exprChild = child as IExpression;
            if (exprChild == null) return;
            Items.Add(exprChild);
        }
    }
}
