/*
 * Represents one parameter in a Python function signature: its name, an optional default
 * expression and the two flags from the constructor. GetType and GetDefiningType both prefer a
 * type set through SetInstanceType and fall back to the default expression's type. GetDefiningType
 * packs these into a PythonParameter, and GetContext finds out whether the cursor is in the
 * default value.
 */
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Types;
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
    public class ParameterExpression : Declaration, IParameterExpression
    {
        public ParameterExpression(INode parent, ISourceSpan sourceSpan, string[] source, string name,
            bool isDictionary, bool isList)
            : base(parent, sourceSpan, source)
        {
            Name = name;
            _isDictionary = isDictionary;
            _isList = isList;
        }

        public string Name { get; }

        private IExpression DefaultExpression { get; set; }

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider,
            bool isMember)
        {
            // An `=` in the text before the cursor means the cursor is in the default value. With
            // no default parsed yet, a non-member lookup gets an Expression context. Otherwise the
            // default expression supplies the context, and an Assignment context is used when it
            // yields none.
            if (TextUpTo(location)?.Contains("=") == true)
            {
                if (DefaultExpression == null && !isMember)
                    return new Context(scope, ns, location, provider, this, ContextType.Expression);
                return DefaultExpression?.GetContext(location, scope, ns, provider, isMember) ??
                       new Context(scope, ns, location, provider, this, ContextType.Assignment);
            }
            return base.GetContext(location, scope, ns, provider, isMember);
        }

        public IPythonParameter GetParameterType(IDocumentNamespace documentNamespace)
        {
            return GetDefiningType(documentNamespace) as IPythonParameter;
        }

        public IParsedType GetType(IDocumentNamespace documentNamespace)
        {
            // A type set from outside, for example after binding, overrides whatever the default
            // value implies.
            return _instanceType ?? DefaultExpression?.GetType(documentNamespace);
        }

        public void SetInstanceType(IParsedType instanceType)
        {
            _instanceType = instanceType;
        }

        public override bool HasSideEffects()
        {
            return false;
        }

        protected override void DoProcessChild(INode child)
        {
            var exprChild = child as IExpression;
            if (exprChild == null) return;
            // Each expression child replaces the previous one, so the last expression received
            // becomes the default.
            DefaultExpression = exprChild;
        }

        protected override IParsedType GetDefiningType(IDocumentNamespace documentNamespace)
        {
            var name = Name;
            // The trimmed source text of the default is what the PythonParameter shows, for
            // example `None` for `x=None`.
            var defaultValue = DefaultExpression?.Text.Trim();
            var parsedType = _instanceType ?? DefaultExpression?.GetType(documentNamespace);
            return new PythonParameter(name, defaultValue, parsedType, _isDictionary, _isList, false);
        }

        private readonly bool _isDictionary;
        private readonly bool _isList;
        private IParsedType _instanceType;
    }
}
