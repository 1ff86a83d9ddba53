/*
 * Base tree node for parsed script code. Children live in a span table that rejects overlapping
 * spans. AddChild resolves clashes with error nodes; ProcessChild then widens this node's span to
 * cover the child and passes it to the subclass's DoProcessChild. UpdateSpan and UpdateChildSpan
 * keep each parent's table keyed by the child's current span. GetInnerChild descends from a line
 * or a position to the innermost node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using ServiceProvider = ScriptFoundation.Services.IServiceProvider;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public abstract class Node : INode
    {
        private readonly string[] _source;
        private INode _next;
        private INode _previous;
        private string _text;
        private string[] _textLines;

        protected Node(INode parent, ISourceSpan sourceSpan, string[] source)
        {
            Parent = parent;
            SourceSpan = sourceSpan;
            _source = source;
        }

        /// <inheritdoc />
        public INode Next
        {
            get => _next;

            set
            {
                // Error nodes are never linked as siblings; assigning one leaves the current link
                // unchanged.
                if (value is ErrorExpression)
                {
                    return;
                }

                _next = value;
            }
        }

        /// <inheritdoc />
        public ILinkedItem NextItem => Next;

        /// <inheritdoc />
        public IList<INode> Errors { get; } = new List<INode>();

        /// <inheritdoc />
        public INode Parent { get; }

        /// <inheritdoc />
        public INode Previous
        {
            get => _previous;

            set
            {
                if (value is ErrorExpression)
                {
                    return;
                }

                _previous = value;
            }
        }

        /// <inheritdoc />
        public ILinkedItem PreviousItem => Previous;

        /// <inheritdoc />
        public ISourceSpan SourceSpan { get; protected set; }

        /// <summary>
        /// Keyed by each child's span; the catch in AddChild handles the
        /// SpanOverlapWrapperException raised when a new span overlaps an existing one.
        /// </summary>
        protected INonOverlappingSpanTable<INode> Children { get; } = new NonOverlappingSpanTable<INode>();

        /// <inheritdoc />
        public string Text => _text ?? (_text = SourceSpan.GetText(_source));

        /// <inheritdoc />
        public void AddChild(INode child)
        {
            // Error children are recorded in Errors and still go on to the table.
            if (child is IErrorExpression errorExpression)
            {
                Errors.Add(errorExpression);
            }

            // Declarations are kept only under scoped statements; elsewhere they are dropped
            // before reaching the table or DoProcessChild.
            if (child is IDeclaration && !(this is IScopedStatement))
            {
                return;
            }

            try
            {
                Children.Add(child.SourceSpan, child);
            }
            catch (SpanOverlapWrapperException ex)
            {
                // An overlapping error child asks the overlap to fix itself and, once the catch
                // ends, is still processed below.
                if (child is IErrorExpression)
                {
                    ex.Exception?.TryFix();
                }
                else if (ex.Exception?.PrevValue is IErrorExpression prevError && Children.TryRemove(prevError))
                {
                    // When the overlapped neighbour is an error node, that node is taken out and
                    // the real child is added first. The finally block puts the error back even if
                    // that add throws, and the return skips a second ProcessChild.
                    try
                    {
                        AddChild(child);
                    }
                    finally
                    {
                        AddChild(prevError);
                    }

                    return;
                }
                else if (ex.Exception?.NextValue is IErrorExpression nextError && Children.TryRemove(nextError))
                {
                    try
                    {
                        AddChild(child);
                    }
                    finally
                    {
                        AddChild(nextError);
                    }

                    return;
                }
                else
                {
                    // Any other overlap is rethrown with a callback, so whoever resolves it can
                    // run ProcessChild for this child afterwards.
                    ex.AfterFix = () => ProcessChild(child);
                    throw;
                }
            }

            ProcessChild(child);
        }

        public INodeOffsetWrapper CreateOffset(int offset)
        {
            return new NodeOffset(this, offset);
        }

        /// <inheritdoc />
        public IList<INode> GetAllChildren()
        {
            return Children.ToList();
        }

        public INode GetChild(ISourceLocation position)
        {
            return Children.TryGetValue(position, out var child) ? child : null;
        }

        public virtual IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            ServiceProvider provider,
            bool isMember)
        {
            if (this is IScopedStatement)
            {
                return new Context(scope, ns, location, provider, this, ContextType.NewScope);
            }

            return SourceSpan.Contains(location)
                ? new Context(scope, ns, location, provider, this, ContextType.Identifier)
                : new Context(scope, ns, location, provider, this, isMember ? ContextType.Identifier : ContextType.Expression);
        }

        public INode GetInnerChild(int line)
        {
            var children = GetAllChildren();
            if (children == null)
            {
                return this;
            }

            INode lastChild = null;
            // A non-scoped node that covers the line, and whose children are all non-statements
            // starting on that line, is itself the innermost node. With no children this also
            // holds, since All is true on an empty list.
            if (!(this is IScopedStatement) && SourceSpan.Start.Line <= line &&
                SourceSpan.End.Line >= line &&
                children.All(c => c != null && !(c is IStatement) && c.SourceSpan.Start.Line == line))
            {
                return this;
            }

            foreach (var child in children)
            {
                if (child == null)
                {
                    continue;
                }

                if (child.SourceSpan.End.Line == line && child.SourceSpan.Start.Line == line)
                {
                    return child.GetInnerChild(line);
                }

                // A child that spans the line, or ends on it with no next sibling on that line, is
                // the match. A preceding child that also covers the line takes priority.
                if (child.SourceSpan.Start.Line <= line && (child.SourceSpan.End.Line > line ||
                    child.SourceSpan.End.Line == line && (child.Next == null || child.Next.SourceSpan.Start.Line > line))
                )
                {
                    return lastChild != null && lastChild.SourceSpan.End.Line >= line &&
                           lastChild.SourceSpan.Start.Line <= line
                        ? lastChild.GetInnerChild(line)
                        : child.GetInnerChild(line);
                }

                if (child.SourceSpan.Start.Line > line)
                {
                    return lastChild == null ? this : lastChild.GetInnerChild(line);
                }

                lastChild = child;
            }

            return this;
        }

        /// <inheritdoc />
        public virtual INode GetInnerChild(ISourceLocation position)
        {
            if (Children.TryGetValue(position, out var child))
            {
                // The position may sit exactly at the end of a child whose text starts and ends
                // with non-word characters, such as "[a, b]". That position counts as after the
                // child and stays on this node; parenthesised expressions are still entered.
                return child.SourceSpan.End.CompareTo(position) == 0 &&
                       Regex.Match(child.Text, @"^\W.*\W$").Success && !(child is ParenthesisExpression)
                    ? this
                    : child.GetInnerChild(position);
            }

            return this;
        }

        /// <inheritdoc />
        public virtual bool HasSideEffects()
        {
            return true;
        }

        public void ProcessChild(INode child)
        {
            // The span grows to its union with the child's span unless the union is a NullSpan.
            // UpdateSpan re-keys this node in its parent before the new span is stored.
            if (!child.SourceSpan.IsSubsetOf(SourceSpan))
            {
                var span = SourceSpan.Union(child.SourceSpan);
                if (!(span is NullSpan))
                {
                    UpdateSpan(span);
                    ClearTextCache();
                    SourceSpan = span;
                }
            }

            DoProcessChild(child);
        }

        /// <inheritdoc />
        public string TextUpTo(ISourceLocation location)
        {
            try
            {
                if (SourceSpan.Start.Line == location.Line)
                {
                    // On the same start line the prefix length is the column difference, clamped
                    // to the text length. Starting at column 4 with the location at column 10
                    // gives the first 6 characters.
                    var dif = location.LineOffset - SourceSpan.Start.LineOffset;
                    return dif <= 0 ? string.Empty : Text.Substring(0, Math.Min(dif, Text.Length));
                }

                // Earlier lines come back whole, each followed by a line break. The target line is
                // cut at location.LineOffset, clamped to its length, and the result ends with a
                // line break.
                var index = location.Line - SourceSpan.Start.Line;
                if (index <= 0)
                {
                    return string.Empty;
                }

                if (_textLines == null)
                {
                    _textLines = Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                }

                var builder = new StringBuilder();
                foreach (var line in _textLines.Take(index))
                {
                    builder.AppendLine(line);
                }

                var lastLine = _textLines[index];
                var offset = Math.Min(lastLine?.Length ?? 0, location.LineOffset);
                builder.AppendLine(lastLine?.Substring(0, offset));
                return builder.ToString();
            }
            catch (Exception)
            {
                // ignored - if can't get the offset range, continue with empty string
            }

            // Any exception, such as a location beyond the text's last line, falls through to an
            // empty string.
            return string.Empty;
        }

        /// <inheritdoc />
        public bool TryGetPreviousChild(ISourceLocation location, out INode child)
        {
            return Children.TryGetPreviousValue(location, out child);
        }

        /// <inheritdoc />
        public bool TrySetNext(object obj)
        {
            if (!(obj is INode node))
            {
                return false;
            }

            // Both directions are linked, and true is returned even when a setter ignores an error
            // node.
            Next = node;
            node.Previous = this;
            return true;
        }

        /// <inheritdoc />
        public bool UpdateChildSpan(ISourceSpan span, INode child)
        {
            if (!Children.TryRemove(child))
            {
                return false;
            }

            if (Children.TryAdd(span, child))
            {
                return true;
            }

            // If the new span clashes, the child goes back under its current span. That span is
            // still the old one, because UpdateSpan stores the new span only after this call
            // returns.
            Children.TryAdd(child.SourceSpan, child);
            return false;
        }

        /// <inheritdoc />
        public void UpdateSpan(ISourceSpan span)
        {
            _textLines = null;
            _text = null;
            // The parent is told before SourceSpan changes, so it can restore this node under the
            // old span if the new one is rejected.
            Parent?.UpdateChildSpan(span, this);
            SourceSpan = span;
        }

        protected void ClearTextCache()
        {
            _text = null;
            _textLines = null;
        }
        
        /// <summary>
        /// Subclass hook that stores the child in its own role; it runs after this node's span has
        /// been widened.
        /// </summary>
        protected abstract void DoProcessChild(INode child);
    }
}
