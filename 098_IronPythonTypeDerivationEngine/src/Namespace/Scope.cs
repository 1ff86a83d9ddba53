/*
 * Models one region of a parsed source document as a node in a tree of scopes. Each scope keeps
 * its child scopes and its expression nodes in two separate span tables, where entries may not
 * overlap. It also keeps a list of errors that is copied up to every ancestor. Lookups descend
 * through the tree: GetContext first picks the innermost scope from the location and the
 * indentation offset of the caller's line, then the innermost expression inside that scope, and
 * then asks that expression for a context. Sibling scopes are doubly linked through Next and
 * Previous, and RemoveStatement walks those links.
 */
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Namespace {
    public abstract class Scope : IScope {
        private readonly INonOverlappingSpanTable<IScope> _children = new NonOverlappingSpanTable<IScope>();
        private readonly INonOverlappingSpanTable<INode> _expressions = new NonOverlappingSpanTable<INode>();
        /// <summary>
        /// Holds errors reported in this scope and in every descendant, because AddError forwards
        /// each error to the parent as well.
        /// </summary>
        private readonly List<IErrorExpression> _errors;

        /// <summary>
        /// Parent and Name are assigned before GetScopePath runs, because it reads both. For
        /// example, a root named "mod" with a child "Cls" gives the child's namespace the name
        /// "mod.Cls".
        /// </summary>
        protected Scope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source, Guid id, string name, string offset) {
            DocumentNamespace = documentNamespace;
            Parent = parent;
            SourceSpan = span;
            Id = id;
            Name = name;
            Offset = offset;
            Text = SourceSpan.GetText(source);
            _errors = new List<IErrorExpression>();
            DocumentNamespace.Name = GetScopePath();
        }

        public IDocumentNamespace DocumentNamespace { get; }

        public Guid Id { get; }
        public string Name { get; }

        public IScope Next { get; set; }

        public ILinkedItem NextItem => Next;

        public string Offset { get; set; }

        public IScope Parent { get; }

        public IScope Previous { get; set; }

        public ILinkedItem PreviousItem => Previous;

        public ISourceSpan SourceSpan { get; }

        public string Text { get; }

        public void AddChild(IScope child) {
            // Children with a NullSpan are dropped, so location lookups can never return them.
            if (child.SourceSpan is NullSpan) {
                return;
            }

            _children.Add(child.SourceSpan, child);
        }

        public void AddError(IErrorExpression expression) {
            _errors.Add(expression);
            // Each ancestor stores the same instance, so the root's GetErrors lists every error in
            // the document.
            Parent?.AddError(expression);
        }

        public void AddExpression(INode node) {
            try {
                if (node is IDeclaration declaration) {
                    // The declaration is registered before the span insert. If the insert then
                    // fails with an overlap, the declaration stays registered in the namespace.
                    DocumentNamespace.AddDeclaration(declaration);
                }

                _expressions.Add(node.SourceSpan, node);
            } catch (SpanOverlapWrapperException ex) {
                // special case for error nodes
                if (node is IErrorExpression) {
                    // An overlapping error node is not stored. Instead, the wrapped exception is
                    // given the chance to repair itself, and nothing is thrown.
                    ex.Exception?.TryFix();
                } else {
                    // For ordinary nodes, a retry through TryAddExpression is attached to the
                    // exception before it is rethrown, so whoever handles the overlap can re-add
                    // this node later.
                    ex.FinalFix = () => TryAddExpression(node);
                    throw;
                }
            }
        }

        public IScope GetChild(int line) {
            // Searches from column 1 of the line rather than an exact position, so a child that
            // does not start exactly at that column can still be found.
            if (!_children.TryGetNextValue(new SourceLocation(line, 1), out IScope scope)) {
                return null;
            }

            return scope;
        }

        public IScope GetChild(ISourceLocation position) {
            if (!_children.TryGetValue(position, out var scope)) {
                return null;
            }

            return scope;
        }

        public ICollection<IScope> GetChildren() => _children.GetValues();

        public IContext GetContext(ISourceLocation location, string offset, IServiceProvider provider, bool isMember) {
            var innerScope = GetInnerScope(location, offset);
            innerScope.DocumentNamespace.StartQuery();
            var child = innerScope.GetInnerExpression(location);

            if (child == null) {
                // When no expression sits at the location, the context is built on the inner
                // scope's parent, or on this scope if the inner scope is the root. Member queries
                // get an EmptyContext instead.
                var parentScope = innerScope.Parent ?? this;
                return isMember ? new EmptyContext() : new Contexts.Context(parentScope, parentScope.DocumentNamespace, location, provider, null, ContextType.Scope);
            }

            var context =  child.GetContext(location, innerScope, innerScope.DocumentNamespace, provider, isMember);
            // A member query only accepts a context that actually implements IMemberContext.
            if (isMember && !(context is IMemberContext)) {
                return new EmptyContext();
            }

            return context;
        }

        public IList<IErrorExpression> GetErrors() {
            return _errors;
        }

        public INode GetExpression(int line) {
            if (!_expressions.TryGetNextValue(new SourceLocation(line, 1), out var node)) {
                return null;
            }

            // If the linked next node begins on the requested line, it is preferred over the node
            // the table returned.
            if (node.Next != null && node.Next.SourceSpan.Start.Line == line) {
                return node.Next;
            }

            return node;
        }

        public INode GetExpression(ISourceLocation position) {
            if (!_expressions.TryGetValue(position, out var node)) {
                return null;
            }

            return node;
        }

        /// <summary>
        /// An exact hit descends into the innermost child, but error nodes yield their parent. On a
        /// miss, the previous expression is used if it ends on the location's line, which covers a
        /// cursor just past the end of an expression. Otherwise the parent of that previous
        /// expression is returned.
        /// </summary>
        public virtual INode GetInnerExpression(ISourceLocation location) {
            // try to match exactly
            if (!_expressions.TryGetValue(location, out var node)) {
                // then try to find the previous expression
                if (_expressions.TryGetPreviousValue(location, out node) && node.SourceSpan.End.Line == location.Line) {
                    return node.GetInnerChild(location);
                }

                // The previous node can be non-null here but end on an earlier line; only the case
                // with no previous node at all returns null.
                if (node == null) {
                    return null;
                }

                // and find it's parent
                return node.Parent;
            }

            // ignore errors
            if (node is IErrorExpression) {
                return node.Parent;
            }

            return node.GetInnerChild(location);
        }

        public INode GetInnerExpression(int line) {
            var node = GetExpression(line);
            if (node == null) {
                return null;
            }

            // A node starting on the line is returned as is. A node that began on an earlier line
            // is searched for its child at this line.
            if (node.SourceSpan.Start.Line == line) {
                return node;
            }

            return node.GetInnerChild(line);
        }

        /// <summary>
        /// Recursively descends into the previous child scope first and then the next one,
        /// accepting each only if IsValidInnerScope agrees.
        /// </summary>
        public IScope GetInnerScope(ISourceLocation location, string scopeOffset) {
            // find the next scope,
            // note first we suspect it is before the location, which is usually the case
            _children.TryGetPreviousValue(location, out var previousScope);
            if (IsValidInnerScope(location, scopeOffset, previousScope)) {
                return previousScope.GetInnerScope(location, scopeOffset);
            }

            _children.TryGetNextValue(location, out var nextScope);
            // or after
            if (IsValidInnerScope(location, scopeOffset, nextScope)) {
                return nextScope.GetInnerScope(location, scopeOffset);
            }

            if (previousScope != null && scopeOffset?.Length > previousScope.Offset?.Length && location.Line - previousScope.SourceSpan.End.Line < 2) {
                return previousScope.GetInnerScope(location, scopeOffset);
            }

            return this;
        }

        /// <summary>
        /// Takes the next child from the start of the line. A matching name returns that child. A
        /// child starting on a positive line at or before the given line is searched recursively.
        /// In all other cases this scope is returned.
        /// </summary>
        public IScope GetInnerScope(string name, int line) {
            if (!_children.TryGetNextValue(new SourceLocation(line, 1), out var child)) {
                return this;
            }

            if (child.Name == name) {
                return child;
            }

            if (child.SourceSpan.Start.Line > 0 && child.SourceSpan.Start.Line <= line) {
                return child.GetInnerScope(name, line);
            }

            return this;
        }

        public string GetScopePath() {
            if (Parent == null) {
                // A null root name becomes empty, and the dot is only added after a non-empty
                // parent path, so a child of such a root has no leading dot.
                return Name ?? string.Empty;
            } else {
                var parentPath = Parent.GetScopePath();
                if (!string.IsNullOrEmpty(parentPath)) {
                    parentPath += ".";
                }
                return parentPath + Name;
            }
        }

        /// <summary>
        /// Refuses, returning false, when an expression or child scope found at either end of the
        /// span starts on a different line from the span's start. Otherwise it removes entries
        /// along the linked lists.
        /// </summary>
        public bool RemoveStatement(ISourceSpan span) {
            // check if node, scope or parent
            if (_expressions.TryGetNextValue(span.Start, out var node) && node.SourceSpan.Start.Line < span.Start.Line) {
                return false;
            }

            if (_expressions.TryGetPreviousValue(span.End, out var nextNode) && nextNode.SourceSpan.Start.Line > span.Start.Line) {
                return false;
            }

            if (_children.TryGetNextValue(span.Start, out var statement) && statement.SourceSpan.Start.Line < span.Start.Line) {
                return false;
            }

            if (_children.TryGetPreviousValue(span.End, out var nextStatement) && nextStatement.SourceSpan.Start.Line > span.Start.Line) {
                return false;
            }

            // The expression walk is widened by one linked neighbour on each side. For nodes A, B
            // and C where the span finds only B, all three are removed.
            var firstNode = node?.Previous ?? node;
            var lastNode = nextNode?.Next;
            // The child-scope walk starts from statement.Previous with no fallback to statement
            // itself.
            var firstStatement = statement?.Previous;
            var lastStatement = nextStatement?.Next;

            while (firstNode != null && firstNode != lastNode) {
                _expressions.TryRemove(firstNode);
                firstNode = firstNode.Next;
            }

            if (lastNode != null) {
                _expressions.TryRemove(lastNode);
            }

            while (firstStatement != null && firstStatement != lastStatement) {
                _children.TryRemove(firstStatement);
                firstStatement = firstStatement.Next;
            }

            if (lastStatement != null) {
                _children.TryRemove(lastStatement);
            }

            return true;
        }

        public IParsedType ResolveType(string name) {
            // Resolves without a location, leaving the choice entirely to the namespace.
            return DocumentNamespace.GetType(name, (ISourceLocation)null);
        }

        // main code gather functions
        public IParsedType ResolveType(string name, ISourceLocation location) {
            // Delegates to the child scope at the exact position, recursing until no child
            // matches. The namespace of the deepest scope reached then answers.
            var scope = GetChild(location);
            if (scope == null) {
                return DocumentNamespace.GetType(name, location);
            }

            return scope.ResolveType(name, location);
        }

        public IParsedType ResolveType(string name, int line, int offset) {
            return ResolveType(name, new SourceLocation(line, offset));
        }

        /// <summary>
        /// Same steps as AddExpression, but an overlap just returns false with no repair attempt.
        /// As before, a declaration stays registered even when the insert fails.
        /// </summary>
        public bool TryAddExpression(INode node) {
            try {
                if (node is IDeclaration declaration) {
                    DocumentNamespace.AddDeclaration(declaration);
                }

                _expressions.Add(node.SourceSpan, node);
            } catch (SpanOverlapWrapperException) {
                return false;
            }

            return true;
        }

        public bool TrySetNext(object obj) {
            if (obj is IScope scope) {
                Next = scope;
                // The back link is set here so that both directions of the sibling list stay
                // consistent. Objects that are not scopes leave Next unchanged and return false.
                scope.Previous = (IScope)this;
                return true;
            }

            return false;
        }
        // internal helper functions

        private bool IsValidInnerScope(ISourceLocation location, string lineStartOffset, IScope scope) {
            if (scope == null) {
                return false;
            }

            if (!scope.SourceSpan.Contains(location) && scope.SourceSpan.Start.Line != location.Line && scope.SourceSpan.End.Line != location.Line) {
                return false;
            }

            if (scope is ILineScope && scope.SourceSpan.Contains(location)) {
                return true;
            }

            if (lineStartOffset == null) {
                return false;
            }

            if (scope.Offset == null) {
                return true;
            }

            return lineStartOffset.Length > scope.Offset.Length;
        }

        /// <summary>
        /// Abstract hook that every concrete scope must implement to process a single node.
        /// </summary>
        protected abstract void ProcessesExpression(INode node);
    }
}
