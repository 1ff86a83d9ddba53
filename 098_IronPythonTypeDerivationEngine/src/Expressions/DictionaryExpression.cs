/*
 * Models a dictionary literal as an expression node. Its type is the instance form of the Python
 * dict type supplied by the module manager. Its slice-expression children are collected in order
 * as the literal's entries.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class DictionaryExpression : Expression, IDictionaryExpression
    {
        #region Constructor

        public DictionaryExpression(INode parent, ISourceSpan sourceSpan, string[] source) : base(parent, sourceSpan, source)
        {
        }

        #endregion

        #region Implementation of INode

        public override IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            IServiceProvider provider, bool isMember)
        {
            // Any position inside a dictionary literal gets a plain expression context, whatever
            // the value of isMember.
            return new Context(scope, ns, location, provider, this, ContextType.Expression);
        }

        #endregion

        #region Implementation override Expression

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            // The null-conditional returns null when the module manager has no dict type, so the
            // literal's type is then unknown and no exception is thrown.
            return ModuleManager.Instance.GetPythonDictType()?.ToInstance();
        }

        protected override void DoProcessChild(INode child)
        {
            // Only slice-expression children are kept as entries, and every other kind of child
            // node is ignored.
            if (child is ISliceExpression sliceExpression)
            {
                Items.Add(sliceExpression);
            }
        }

        #endregion

        #region Propoerty

        public IList<ISliceExpression> Items { get; } = new List<ISliceExpression>();

        #endregion
    }
}
