/*
 * Types a dictionary comprehension. The first expression child is the key and the second the
 * value, and later children are ignored. When the node is built as invalid, all children are
 * dropped. The type is an instance of the dict type from ModuleManager, with the key and value
 * types appended to AuxiliaryTypeInfo in that order.
 */
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using Context = IronPythonTypeDerivationEngine.Contexts.Context;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class DictionaryComprehensionExpression : Expression, IScopedStatement, IComprehension
    {
        private readonly bool _isValid;
        private IExpression _key;
        private IExpression _value;

        public DictionaryComprehensionExpression(INode parent, ISourceSpan sourceSpan, string[] source, bool isValid, IScope scope)
            : base(parent, sourceSpan, source)
        {
            _isValid = isValid;
            Scope = scope;
        }

        public IScope Scope { get; }
        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, ScriptFoundation.Services.IServiceProvider provider, bool isMember)
        {
            // Any location inside the comprehension gives a LocalScope context built on the scope
            // argument.
            return new Context(scope, ns, location, provider, this, ContextType.LocalScope);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // An invalid or incomplete comprehension still types as a bare dict instance, or as
            // null if dict is unavailable.
            if (!_isValid)
            {
                return Namespace.ModuleManager.Instance.GetPythonDictType()?.ToInstance();
            }
            if (_key == null || _value == null)
            {
                return Namespace.ModuleManager.Instance.GetPythonDictType()?.ToInstance();
            }
            // Key and value are typed against the comprehension's own scope namespace, not the
            // namespace argument. An unresolved type is added as a null entry.
            var keyType = _key?.GetType(Scope.DocumentNamespace);
            var valueType = _value?.GetType(Scope.DocumentNamespace);
            var dictType = Namespace.ModuleManager.Instance.GetPythonDictType();
            if (dictType == null)
            {
                return null;
            }
            var dictTypeInstance = dictType.ToInstance();
            dictTypeInstance?.AuxiliaryTypeInfo.Add(keyType);
            dictTypeInstance?.AuxiliaryTypeInfo.Add(valueType);
            return dictTypeInstance;
        }

        protected override void DoProcessChild(INode child)
        {
            if (!_isValid) return;
            if (child is IExpression expression)
            {
                if (_key == null)
                {
                    _key = expression;
                }
                else if (_value == null)
                {
                    _value = expression;
                }
            }
        }
    }
}
