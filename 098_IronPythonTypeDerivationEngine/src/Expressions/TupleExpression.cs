/*
 * Collects the element expressions of a tuple and types it as a Python tuple instance. Its
 * auxiliary type list records each element's type in order.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using ScriptFoundation.Source;
using ScriptFoundation.Services;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class TupleExpression : Expression, ITupleExpression
    {
        public TupleExpression(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        public IList<IExpression> Expressions { get; } = new List<IExpression>();

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            IServiceProvider provider,
            bool isMember)
        {
            // Inside an index expression, as in a[1, 2], the tuple defers to the indexer's
            // context, so completion behaves as it does for the index.
            if (Parent is IndexExpression indexExpression)
            {
                return indexExpression.GetContext(location, scope, ns, provider, isMember);
            }

            return new Context(scope, ns, location, provider, this, ContextType.Expression);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            var completeType = ModuleManager.Instance.GetPythonTupleType();
            // Without a tuple type there is nothing to annotate, so no element is typed.
            if (completeType == null)
            {
                return null;
            }

            var finalCompleteType = completeType.ToInstance();
            // Element types are appended in source order, and a null type is appended as is. For
            // (x, y) the list holds x's type then y's, and its length matches the element count.
            foreach (var expression in this.Expressions)
            {
                var type = expression.GetType(documentNamespace);
                finalCompleteType?.AuxiliaryTypeInfo.Add(type);
            }

            return finalCompleteType;
        }

        protected override void DoProcessChild(INode child)
        {
            if (!(child is IExpression expression))
            {
                return;
            }

            Expressions.Add(expression);
        }
    }
}
