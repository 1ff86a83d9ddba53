/*
 * Base for block statements that carry their own scope. Each processed child is appended to
 * InnerStatements in arrival order. Subclasses take their header expressions before passing the
 * remaining children here.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public abstract class StatementListWrapper : Statement, IStatementListWrapper
    {
        protected StatementListWrapper(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan, source)
        {
            Scope = scope;
            InnerStatements = new List<INode>();
        }

        public IList<INode> InnerStatements { get; }

        public IScope Scope { get; }

        protected override void DoProcessChild(INode child)
        {
            InnerStatements.Add(child);
        }
    }
}
