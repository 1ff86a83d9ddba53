/*
 * Collects the expression children of a set literal as Items and types the expression as an
 * instance of the Python set type.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class SetExpression : Expression, ISetExpression
    {
        public SetExpression(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        public IList<IExpression> Items { get; } = new List<IExpression>();

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider,
            bool isMember)
        {
            // The context is always of Type kind, whatever the location or the member flag.
            return new Context(scope, ns, location, provider, this, ContextType.Type);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // Yields null when ModuleManager has no set type; GetType then returns null unless a
            // cast is registered.
            return ModuleManager.Instance.GetPythonSetType()?.ToInstance();
        }

        protected override void DoProcessChild(INode child)
        {
            // Non-expression children are left out of Items but stay in the span table that
            // AddChild filled.
            if (!(child is IExpression expression))
            {
                return;
            }

            Items.Add(expression);
        }
    }
}
