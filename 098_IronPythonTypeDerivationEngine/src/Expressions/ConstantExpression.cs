/*
 * A literal node whose type comes from the runtime type of its Value and which reports no side
 * effects.
 */
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using ReflectedInstanceType = IronPythonTypeDerivationEngine.Types.ReflectedInstanceType;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ConstantExpression : Expression, IConstantExpression
    {
        public ConstantExpression(INode parent, ISourceSpan sourceSpan, string[] source, object value)
            : base(parent, sourceSpan, source)
        {
            Value = value;
        }

        public object Value { get; }
        public override bool HasSideEffects()
        {
            return false;
        }

        /// <summary>
        /// A null Value gives a null type. A string maps to the built-in str when ModuleManager
        /// finds it. Any other value, or a string when str is not found, gives a
        /// ReflectedInstanceType of its CLR type; for example a boxed int gives Int32.
        /// </summary>
        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            var type = Value?.GetType();
            if (type == null)
            {
                return null;
            }
            if ((type == typeof(string)) && ModuleManager.Instance.TryGetBuiltIn("str", true, out var builtInType))
            {
                return builtInType;
            }
            return new ReflectedInstanceType(type);
        }

        protected override void DoProcessChild(INode child)
        {
        }
    }
}
