// Stand-in for the syntax editor suite's parsing: parse data, syntax tree nodes and the parse request dispatcher.
// No parser runs in the stand-in: a document's parse data stays as set (null unless someone sets it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Parsing
{
    public interface IParseData { }

    public interface IAstNode
    {
        IAstNode Parent { get; }
        IEnumerable<IAstNode> Children { get; }
        int? StartOffset { get; }
        int? EndOffset { get; }
        IAstNode FindDescendantNode(int offset);
    }

    public interface IParseRequestDispatcher : IDisposable { }

    /// <summary>A node of a syntax tree: children hold smaller ranges of their parent's range.</summary>
    public abstract class AstNodeBase : IAstNode
    {
        private readonly List<IAstNode> _children = new List<IAstNode>();

        public IAstNode Parent { get; private set; }
        public IEnumerable<IAstNode> Children => _children;
        public int? StartOffset { get; set; }
        public int? EndOffset { get; set; }

        public void AddChild(AstNodeBase child)
        {
            child.Parent = this;
            _children.Add(child);
        }

        /// <summary>The deepest node whose range holds the offset.</summary>
        public IAstNode FindDescendantNode(int offset)
        {
            foreach (var child in _children)
                if (child.StartOffset <= offset && offset <= child.EndOffset)
                    return child.FindDescendantNode(offset) ?? child;
            return null;
        }
    }
}

namespace ActiproSoftware.Text.Parsing.LLParser
{
    public interface ILLParseData : IParseData
    {
        ITextSnapshot Snapshot { get; }
        IAstNode Ast { get; }
    }
}

namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>The dispatcher that documents hand parse requests to, if one is set.</summary>
    public static class AmbientParseRequestDispatcherProvider
    {
        public static IParseRequestDispatcher Dispatcher { get; set; }
    }

    /// <summary>Runs parse requests on worker threads until disposed.</summary>
    public class ThreadedParseRequestDispatcher : IParseRequestDispatcher
    {
        public bool IsDisposed { get; private set; }

        public void Dispose() => IsDisposed = true;
    }
}
