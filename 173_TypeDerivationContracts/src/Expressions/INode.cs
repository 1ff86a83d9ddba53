using System.Collections.Generic;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node of a parsed script (a statement or an expression) with the span of text it covers.
    /// </summary>
    public interface INode : ILinkedItem<INode>
    {
        /// <summary>
        /// Gets the node this one lies in, or null at the top.
        /// </summary>
        INode Parent { get; }
        /// <summary>
        /// Gets the span of the script the node covers.
        /// </summary>
        ISourceSpan SourceSpan { get; }
        /// <summary>
        /// Gets the text the node covers.
        /// </summary>
        string Text { get; }
        /// <summary>
        /// Gets the error nodes found among this node's children.
        /// </summary>
        IList<INode> Errors { get; }

        /// <summary>
        /// Adds a child node, keyed by its span; an overlap with another child throws SpanOverlapWrapperException.
        /// </summary>
        void AddChild(INode child);
        /// <summary>
        /// Gives a view of the node moved down by the given number of lines.
        /// </summary>
        INodeOffsetWrapper CreateOffset(int offset);
        /// <summary>
        /// Gives the child covering the position, or null.
        /// </summary>
        INode GetChild(ISourceLocation position);
        /// <summary>
        /// Gives the child covering the location, else the nearest child before it.
        /// </summary>
        bool TryGetPreviousChild(ISourceLocation location, out INode child);
        /// <summary>
        /// Re-keys a child under its new span; false if the child is not there or the new span overlaps.
        /// </summary>
        bool UpdateChildSpan(ISourceSpan span, INode child);

        /// <summary>
        /// Gives every node below this one.
        /// </summary>
        IList<INode> GetAllChildren();
        /// <summary>
        /// Finds the deepest node covering the line.
        /// </summary>
        INode GetInnerChild(int line);
        /// <summary>
        /// Finds the deepest node covering the position.
        /// </summary>
        INode GetInnerChild(ISourceLocation position);
        /// <summary>
        /// Gives the completion context at the location; isMember tells that the location follows a member access.
        /// </summary>
        IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns,
            ScriptFoundation.Services.IServiceProvider provider, bool isMember);
        /// <summary>
        /// Gets true if running the node may change state beyond giving its value.
        /// </summary>
        bool HasSideEffects();
        /// <summary>
        /// Gets the node's text from its start up to the location.
        /// </summary>
        string TextUpTo(ISourceLocation location);
    }
}
