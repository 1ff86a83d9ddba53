/*
 * Declares a tree of scopes over a parsed document: each scope has a parent and children, holds
 * its expressions and error expressions, and answers lookups within itself. Children, expressions,
 * inner scopes and resolved type names can each be asked for by a line number or by an
 * ISourceLocation.
 */
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Contexts;
using ScriptFoundation.Services;

namespace TypeDerivationContracts.Namespace
{
    public interface IScope : ILinkedItem<IScope>
    {
        IDocumentNamespace DocumentNamespace { get; }
        Guid Id { get; }
        string Name { get; }
        /// <summary>
        /// The only settable member; GetContext and GetInnerScope also take offsets as strings.
        /// </summary>
        string Offset { get; set; }
        IScope Parent { get; }
        ISourceSpan SourceSpan { get; }
        string Text { get; }

        void AddChild(IScope child);
        void AddError(IErrorExpression expression);
        void AddExpression(INode node);
        IScope GetChild(int line);
        IScope GetChild(ISourceLocation position);
        ICollection<IScope> GetChildren();
        IContext GetContext(ISourceLocation location, string offset, ScriptFoundation.Services.IServiceProvider provider, bool isMember);
        IList<IErrorExpression> GetErrors();
        INode GetExpression(int line);
        INode GetExpression(ISourceLocation position);
        INode GetInnerExpression(ISourceLocation location);
        INode GetInnerExpression(int line);
        IScope GetInnerScope(ISourceLocation location, string scopeOffset);
        IScope GetInnerScope(string name, int line);
        string GetScopePath();
        bool RemoveStatement(ISourceSpan span);
        Types.IParsedType ResolveType(string name);
        Types.IParsedType ResolveType(string name, ISourceLocation location);
        Types.IParsedType ResolveType(string name, int line, int offset);
        /// <summary>
        /// Unlike AddExpression, tells through its result whether the node was added.
        /// </summary>
        bool TryAddExpression(INode node);
    }
}
