/*
 * Types a two-branch conditional expression. The first ConditionalExpressionTest child becomes the
 * true branch and a later one the false branch; other children are ignored. The result is the
 * common base type of the two branches after each is passed through Assign().
 */
using IronPythonTypeDerivationEngine.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ConditionalExpression : Expression
    {
        private ConditionalExpressionTest _false;
        private ConditionalExpressionTest _true;
        public ConditionalExpression(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            if (_true != null && _false != null)
            {
                // Each time the type is derived, every non-null key the true branch recorded from
                // a 'not' test is registered as a hard cast through the false branch, so that
                // branch sees the narrowed type.
                foreach (var inverseType in _true.InverseTypes)
                {
                    if (inverseType.Key != null)
                    {
                        _false.AddInverseCheck(inverseType.Key, inverseType.Value);
                    }
                }
            }
            var expr1 = _true?.GetType(documentNamespace)?.Assign();
            var expr2 = _false?.GetType(documentNamespace)?.Assign();
            return TypeHelper.GetCommonBaseParsedType(expr1, expr2);
        }

        protected override void DoProcessChild(INode child)
        {
            if (!(child is ConditionalExpressionTest expr))
            {
                return;
            }
            // A third test child would overwrite the false branch.
            if (_true == null)
            {
                _true = expr;
            }
            else
            {
                _false = expr;
            }
        }
    }
}
