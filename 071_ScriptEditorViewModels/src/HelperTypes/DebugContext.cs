/*
 * Tracks one script debugging session. The interpreter reports each traceback event to
 * OnTracebackCall, which uses GetCurrentNode to map the reported statement onto the editor's
 * current text, then sets the pause and stop-scope flags on the event arguments according to
 * State. A stack of (node, document) pairs saves the caller's position on each scope entry and
 * restores it on scope exit or step out, so ExecutingNode and ExecutingDocument follow the call
 * chain. When not stepping in, _debugScopeDepth holds the stack depth at which a nested scope was
 * entered, so lines deeper than that run without pausing. StartStepping lets the first reported
 * line after construction or Restart pass untouched.
 */
using InterpreterContracts.Events;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using System.Linq;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace ScriptEditorViewModels.HelperTypes
{
    internal class DebugContext
    {
        public enum DebugState
        {
            StopDebug,
            Continue,
            StepIn,
            StepOver,
            StepOut
        }
        /// <summary>
        /// Caller positions saved on each EnteringScope, so that leaving a scope or stepping out
        /// can restore the node and document that were executing before.
        /// </summary>
        private readonly Stack<Tuple<INode, IDocumentEditorViewModel>> _stackTrace =
            new Stack<Tuple<INode, IDocumentEditorViewModel>>();
        private readonly IScriptEditorViewModel _viewModel;
        private DebugState _state;
        /// <summary>
        /// Null means no depth limit. Otherwise lines seen while the stack is deeper than this
        /// value are not paused on.
        /// </summary>
        private int? _debugScopeDepth;

        public DebugContext(IScriptEditorViewModel viewModel, DebugState state, INode executingNode)
        {
            _viewModel = viewModel;
            State = state;
            ExecutingNode = executingNode;
            // When stepping, the first line reported is the starting point itself, so
            // ExecutingLine skips it once.
            StartStepping = state != DebugState.Continue;
            ExecutingDocument = viewModel.ActiveDocument;
        }

        public IDocumentEditorViewModel ExecutingDocument { get; private set; }

        public INode ExecutingNode { get; private set; }

        public bool StartStepping { get; private set; }

        public DebugState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                if (_state == DebugState.StepOut && _stackTrace.Count == 0)
                {
                    // Trying to step out of the top level is the same as a step over
                    _state = DebugState.StepOver;
                }
            }
        }

        /// <summary>
        /// Walks from the unwrapped node up to its root and shifts the root by the wrapper's start
        /// line. If the root's text still sits at that span in the document, it returns the scope
        /// expression there (for a root node) or the wrapper itself. Otherwise it searches the
        /// document for the root's text and shifts by the line difference. It returns null if the
        /// document has no text or the source is no longer found.
        /// </summary>
        public static INode GetCurrentNode(IDocumentEditorViewModel doc, INode node)
        {
            INodeOffsetWrapper offset = node as INodeOffsetWrapper;
            INode wrapped = offset?.WrappedNode ?? node;
            INode prev = wrapped;
            while (prev?.Parent != null)
            {
                prev = prev.Parent;
            }
            if (prev == null)
                return null;
            string source = prev.Text;
            ISourceSpan span = ((INode)prev.CreateOffset(offset == null ? 0 : offset.StartLine)).SourceSpan;
            string text = doc?.Text;
            if (text == null)
                return null;
            // Splitting on all three line endings lets span positions line up whatever newline
            // style the editor text uses.
            string[] lines = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            if (span.GetText(lines) == source)
            {
                return node.Parent == null ? ((IScope)doc.GetScope())?.GetExpression(span.Start) : offset;
            }
            int index = text.IndexOf(source, StringComparison.InvariantCulture);
            if (index < 0)
                return null;
            int nLines = text.Take(index).Count(c => c == '\n') + 1 - prev.SourceSpan.Start.Line;
            return node.Parent == null ? ((IScope)doc.GetScope())?.GetExpression(new SourceLocation(nLines + prev.SourceSpan.Start.Line, 1)) : wrapped.CreateOffset(nLines);
        }

        public INode GetNext()
        {
            return GetNextNode(ExecutingNode);
        }

        public void OnTracebackCall(ScriptDebugEventArgs args)
        {
            if (args == null)
                return;
            // Stopping ends the current scope without pausing and ignores the event type.
            if (State == DebugState.StopDebug)
            {
                args.DoStopScope = true;
                args.DoPause = false;
                return;
            }
            IDocumentEditorViewModel doc = _viewModel.GetDocument(args.Document);
            INode current = GetCurrentNode(doc, args.CurrentStatement);
            if (current == null)
            {
                // scope could not be found. This may be because the scope has changed in the Script window
                if (doc != null && State != DebugState.Continue)
                {
                    // The message is shown only while stepping in a known document. During
                    // Continue the scope is stopped silently.
                    System.Windows.MessageBox.Show("Script file has changed. Unable to find scope: " + GetStatementName(args.CurrentStatement));
                }
                args.DoStopScope = true;
                return;
            }
            
            switch (args.Type)
            {
                case DebugType.EnteringScope:
                    {
                        // Entering a new scope. 
                        if (State == DebugState.StepIn)
                        {
                            args.DoPause = true;
                        }
                        else
                        {
                            // Only the outermost entry is recorded. For example, entering at stack
                            // count 2 stores 2, and the push makes it 3, so lines at depth 3 or
                            // more run on until the stack drops back.
                            if (!_debugScopeDepth.HasValue)
                            {
                                _debugScopeDepth = _stackTrace.Count;
                            }
                        }
                        // The caller's position is saved before being replaced by the scope just
                        // entered.
                        _stackTrace.Push(new Tuple<INode, IDocumentEditorViewModel>(ExecutingNode, ExecutingDocument));

                        ExecutingNode = current;
                        ExecutingDocument = doc;
                        break;
                    }
                case DebugType.ExecutingLine:
                    {
                        // On each statement. 
                        ExecutingNode = current;
                        ExecutingDocument = doc;

                        // A breakpoint always pauses, even inside a skipped deeper scope, and
                        // clears the depth limit so stepping resumes from here.
                        if (HasBreakpoint(args.Document, current.SourceSpan.Start.Line))
                        {
                            _debugScopeDepth = null;
                            args.DoPause = true;
                            return;
                        }
                        // Still inside a scope entered while stepping over, so execution runs
                        // without pausing.
                        if (_debugScopeDepth != null && _stackTrace.Count > _debugScopeDepth)
                        {
                            args.DoPause = false;
                            return;
                        }
                        // Consumes the single skip set up by the constructor or Restart, leaving
                        // the pause flag untouched.
                        if (StartStepping)
                        {
                            StartStepping = false;
                            return;
                        }
                        // Back at or above the recorded depth, so the limit no longer applies.
                        _debugScopeDepth = null;
                        switch (State)
                        {
                            case DebugState.StopDebug:
                                {
                                    break;
                                }
                            case DebugState.Continue:
                                {
                                    args.DoPause = false;
                                    return;
                                }
                            case DebugState.StepIn:
                            case DebugState.StepOver:
                                {
                                    args.DoPause = true;
                                    break;
                                }
                            case DebugState.StepOut:
                                {
                                    // Ends the current scope, returns to step-over behaviour and
                                    // restores the caller's saved position.
                                    args.DoStopScope = true;
                                    State = DebugState.StepOver;
                                    // Keep the line and file where we step out at
                                    // so they correspond to the line we return to.
                                    var pair = _stackTrace.Pop();
                                    ExecutingNode = pair?.Item1;
                                    ExecutingDocument = pair?.Item2;
                                    break;
                                }
                            default:
                                break;
                        }
                        break;
                    }
                case DebugType.LeavingScope:
                    {
                        // A LeavingScope with nothing saved is ignored, so the stack never goes
                        // below empty.
                        if (_stackTrace.Count == 0)
                        {
                            return;
                        }
                        // On exit scope. 
                        var pair = _stackTrace.Pop();
                        ExecutingNode = pair?.Item1;
                        ExecutingDocument = pair?.Item2;
                        // Once the stack is back at the recorded depth, the next line is handled
                        // by State again.
                        if (_debugScopeDepth != null && _stackTrace.Count <= _debugScopeDepth)
                        {
                            _debugScopeDepth = null;
                        }
                        if (State == DebugState.StepOut)
                        {
                            //after stepping out it's possible that we've stepped out
                            //of a method and there's still more breakpoints to be hit
                            //so from here on out we behave like a step over until a method
                            //is entered or a breakpoint is hit
                            State = DebugState.StepOver;
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the stack and State and only re-arms the one-line skip for the new start node.
        /// </summary>
        public void Restart(INode executingNode)
        {
            ExecutingNode = executingNode;
            StartStepping = State != DebugState.Continue;
        }

        /// <summary>
        /// Returns the next sibling, or else the next sibling of the nearest ancestor that has one.
        /// It returns null once the root is passed.
        /// </summary>
        INode GetNextNode(INode current)
        {
            if (current == null)
            {
                return null;
            }
            if (current.Next != null)
            {
                return current.Next;
            }
            return GetNextNode(current.Parent);
        }

        /// <summary>
        /// Returns the name of the outermost statement when it is a named scoped statement,
        /// otherwise an empty string.
        /// </summary>
        string GetStatementName(INode node)
        {
            if (node == null)
            {
                return string.Empty;
            }
            while (node.Parent != null)
            {
                node = node.Parent;
            }
            if (node is IScopedStatement scope)
            {
                if (scope is IHasName data)
                {
                    return data.Name;
                }
            }
            return string.Empty;

        }
        /// <summary>
        /// Negative lines and documents the view model cannot resolve count as having no
        /// breakpoint.
        /// </summary>
        bool HasBreakpoint(ScriptFoundation.Document.IDocument id, int line)
        {
            if (line < 0)
            {
                return false;
            }
            return _viewModel.GetDocument(id)?.HasBreakPoint(line) == true;
        }
    }
}
