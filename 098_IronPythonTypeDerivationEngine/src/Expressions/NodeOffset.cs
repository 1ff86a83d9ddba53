/*
 * Wraps a node so that its positions appear shifted by StartLine, without changing the node
 * itself. Each location passed in is moved back by StartLine before it is handed to the wrapped
 * node. Each node that comes back is wrapped again with the same StartLine, so navigation stays in
 * shifted coordinates. Each call makes a new wrapper, so wrappers of the same node are not
 * reference-equal. Methods that would change structure or spans throw InvalidOperationException.
 * The Next and Previous setters pass the given node to the wrapped node unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class NodeOffset : INodeOffsetWrapper
    {
        public NodeOffset(INode node, int startLine)
        {
            WrappedNode = node;
            StartLine = startLine;
            // The span is computed once at construction, so later changes to the wrapped node's
            // span are not reflected here.
            SourceSpan = WrappedNode.SourceSpan.Offset(StartLine);
        }

        public IList<INode> Errors
        {
            get
            {
                // Only errors that are nodes are kept and wrapped; errors of any other kind are
                // dropped.
                var errors = new List<INode>();
                foreach (var error in WrappedNode.Errors)
                {
                    var node = error as INode;
                    if (node != null)
                        errors.Add(new NodeOffset(node, StartLine));
                }
                return errors;
            }
        }

        public INode Next
        {
            get
            {
                if (WrappedNode.Next == null)
                    return null;
                return new NodeOffset(WrappedNode.Next, StartLine);
            }
            set
            {
                WrappedNode.Next = value;
            }
        }

        public ILinkedItem NextItem => Next;

        public INode Parent
        {
            get
            {
                if (WrappedNode.Parent == null)
                    return null;
                return new NodeOffset(WrappedNode.Parent, StartLine);
            }
        }

        public INode Previous
        {
            get
            {
                if (WrappedNode.Previous == null)
                    return null;
                return new NodeOffset(WrappedNode.Previous, StartLine);
            }
            set
            {
                WrappedNode.Previous = value;
            }
        }

        public ILinkedItem PreviousItem => Previous;

        public ISourceSpan SourceSpan { get; }
        public int StartLine { get; }
        public string Text => WrappedNode.Text;
        public INode WrappedNode { get; }

        public void AddChild(INode child)
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Offsets add up on the same wrapped node instead of nesting wrappers. Example: StartLine
        /// 10 with CreateOffset(5) gives a wrapper with StartLine 15.
        /// </summary>
        public INodeOffsetWrapper CreateOffset(int offset)
        {
            return new NodeOffset(WrappedNode, offset + StartLine);
        }

        public IList<INode> GetAllChildren()
        {
            var allChildren = WrappedNode.GetAllChildren();
            if (allChildren == null) return null;
            // Null children stay in the list as null entries, so positions match the wrapped
            // node's list.
            return allChildren.Select(c =>
            {
                if (c != null)
                {
                    var offset = new NodeOffset(c, StartLine);
                    return offset;
                }
                return null;
            }).ToList<INode>();
        }

        public INode GetChild(ISourceLocation position)
        {
            var pos = position.Offset(-StartLine);
            var child = WrappedNode.GetChild(pos);
            if (child == null)
                return null;
            return new NodeOffset(child, StartLine);
        }

        public IContext GetContext(ISourceLocation location, IScope scope, IDocumentNamespace ns, IServiceProvider provider, bool isMember)
        {
            var loc = location.Offset(-StartLine);
            return WrappedNode.GetContext(loc, scope, ns, provider, isMember);
        }

        public INode GetInnerChild(int line)
        {
            // The line is moved into the wrapped node's coordinates by removing StartLine.
            int intLine = line - StartLine;
            var child = WrappedNode.GetInnerChild(intLine);
            if (child == null)
                return null;
            return new NodeOffset(child, StartLine);
        }

        public INode GetInnerChild(ISourceLocation position)
        {
            var pos = position.Offset(-StartLine);
            var child = WrappedNode.GetInnerChild(pos);
            if (child == null)
                return null;
            return new NodeOffset(child, StartLine);
        }

        public bool HasSideEffects()
        {
            return WrappedNode.HasSideEffects();
        }

        public void ProcessChild(INode child)
        {
            throw new System.InvalidOperationException();
        }

        public string TextUpTo(ISourceLocation location)
        {
            var pos = location.Offset(-StartLine);
            string text = WrappedNode.TextUpTo(pos);
            return text;
        }

        public bool TryGetPreviousChild(ISourceLocation location, out INode child)
        {
            var pos = location.Offset(-StartLine);
            // The wrapped node's result is passed through as it is; only a non-null child is
            // rewrapped.
            bool gotIt = WrappedNode.TryGetPreviousChild(pos, out child);
            if (child != null)
                child = new NodeOffset(child, StartLine);
            return gotIt;
        }

        public bool TrySetNext(object obj)
        {
            return WrappedNode.TrySetNext(obj);
        }

        public bool UpdateChildSpan(ISourceSpan span, INode child)
        {
            throw new System.InvalidOperationException();
        }

        public void UpdateSpan(ISourceSpan span)
        {
            throw new System.InvalidOperationException();
        }
    }
}
