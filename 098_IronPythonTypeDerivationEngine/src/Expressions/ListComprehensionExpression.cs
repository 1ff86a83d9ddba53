/*
 * Derives the type of a list comprehension as an instance of the Python list type, with the
 * element type attached as auxiliary type info. The first expression child processed becomes the
 * item, and later children are ignored. The item is resolved against the comprehension's own scope
 * when the type is derived. If the module manager cannot supply the list type, no type is
 * produced.
 */
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Expressions;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ListComprehensionExpression : Expression, IScopedStatement, IComprehension
    {
        #region Fields

        /// <summary>
        /// The element expression, meaning the first IExpression child seen. It is null until one
        /// arrives.
        /// </summary>
        private IExpression _item;

        #endregion

        #region Constructors

        public ListComprehensionExpression(
            INode parent,
            ISourceSpan sourceSpan,
            string[] source,
            IScope scope
        )
            : base(parent, sourceSpan, source)
        {
            Scope = scope;
        }

        #endregion

        #region Properties

        public IScope Scope { get; }

        #endregion

        #region Methods

        public override IContext GetContext(
            ISourceLocation location,
            IScope scope,
            IDocumentNamespace ns,
            IServiceProvider provider,
            bool isMember
        )
        {
            // Completion context is ContextType.None at every location.
            return new Context(scope, ns, location, provider, this, ContextType.None);
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            var type = _item?.GetType(Scope.DocumentNamespace);
            var typeTemp = ModuleManager.Instance.GetPythonListType();
            // Without a list type there is no result, even if the item's type is known.
            if (typeTemp == null)
                return null;
            var genericInstance = typeTemp.ToInstance();
            // An unresolved item still yields a plain list instance, just with no element type
            // recorded.
            if (type != null && genericInstance != null)
                genericInstance.AuxiliaryTypeInfo.Add(type);
            return genericInstance;
        }

        protected override void DoProcessChild(INode child)
        {
            // The first expression wins; the null check keeps later expressions from replacing the
            // item.
            if (child is IExpression expression && _item == null)
                _item = expression;
        }

        #endregion
    }
}
