/*
 * Debugger-aware trace callback. For each Python trace event it keeps a stack of ScriptStackTrace
 * entries in the debug namespace in step with calls and returns. It turns events in compiled
 * script documents into ScriptDebugEventArgs and hands them to the interpreter's NotifyDebug. The
 * UI answers through those args: abort, stop tracing the current scope, or pause. A pause releases
 * the engine lock and blocks the trace thread on an AutoResetEvent until Continue is called, while
 * events from files not mapped to a script scope only move the stack.
 */
using System;
using System.Threading;
using IronPython.Runtime.Exceptions;
using IronPythonInterpreter.Interpreter;
using InterpreterContracts.Events;
using InterpreterContracts.Exceptions;
using IronPythonTypeDerivationEngine.Expressions;
using IronPythonTypeDerivationEngine.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.RunContext
{
   internal class ScriptDebugContext : ScriptRunContext, IScriptDebugContext
   {
      private readonly AutoResetEvent _continueDebugging;
      /// <summary>
      /// Engine lock passed in by the creator; Pause checks whether the current thread holds it to
      /// choose between waiting at once and setting the flag.
      /// </summary>
      private readonly object _engineLock;
      private readonly ExecutionImplementation _interpreter;
      private readonly IInterpreterScope _scope;

      /// <summary>
      /// The last class statement whose body was reported and, likewise, the last import statement.
      /// A further line under the same class, or the same import again, is not reported until a
      /// different one is seen.
      /// </summary>
      private PythonDerivationContracts.Expressions.IClassStatement _classStatement;
      private PythonDerivationContracts.Expressions.IImportStatement _importStatement;
      /// <summary>
      /// The first expression reported in a document. Until it is set, a call event is handled as a
      /// line event; once it is set, that expression is never reported again.
      /// </summary>
      private INode _startExpression;

      /// <summary>
      /// Pause request; copied into the next event's args, then cleared before the UI is notified.
      /// </summary>
      private volatile bool _pause;

      /// <summary>
      /// CTOR for ScriptDebugContext
      /// </summary>
      public ScriptDebugContext(
         IDocumentScope code,
         ExecutionImplementation interpreter,
         object engineLock)
         : base(code, interpreter)
      {
         _interpreter = interpreter;
         _engineLock = engineLock;
         _scope = interpreter.Scope;

         _continueDebugging = new AutoResetEvent(false);
      }

      public bool IsWaiting { get; private set; }

      public IDebugNamespace Namespace => _scope;

      public IStackTrace Trace => Namespace.StackTrace;

      public void Continue()
      {
         // Cleared before signalling so IsWaiting is already false when the thread blocked in Wait
         // wakes.
         IsWaiting = false;

         _continueDebugging.Set();
      }

      public override TracebackDelegate OnTraceBackReceived(
         TraceBackFrame frame, string result, object payload)
      {         
         var filename = frame?.f_code?.co_filename;
         var lineNumber = 1;

         if (frame?.f_lineno is int line)
            lineNumber = line;

         // The base step records the frame, throws if an abort was requested and captures
         // exception text; debug args are built only after it.
         var type = ProcessTraceback(frame, result, payload);

         if (type == DebugType.EnteringScope || type == DebugType.ExecutingLine)
         {
            // Keeps window messages flowing while an async operation is pending, before anything
            // below can block this thread.
            DoEventsUntilAsyncDoneWaiting();
         }

         ScriptDebugEventArgs args;

         // A file name that parses as a Guid known to the interpreter is a compiled script
         // document; any other name is an ordinary file.
         if (Guid.TryParse(filename, out var guid) && _interpreter.TryGetScope(guid, out var scope))
         {
            args = GetDocumentDebugArgs(scope, frame, type, lineNumber);
         }
         else 
         {
            args = GetNonDocumentDebugArgs(filename, type, lineNumber);
         }

         // No event to report, for example a repeated statement, an exception event or a
         // non-document file, so tracing just continues.
         if (args == null)
            return OnTraceBackReceived;

         // The pause request was already captured in args, so clearing it here makes it apply to
         // this one event only.
         _pause = false;

         //
         // Notify UI
         //
         _interpreter.NotifyDebug(args);

         if (args.Abort)
            throw new ScriptAbortedException();

         // Pops this scope's stack entry and returns no handler, ending tracing for this scope.
         if (args.DoStopScope)
         {
            Namespace.StackTrace = Namespace.StackTrace?.Back;

            return null;
         }

         if (args.DoPause)
         {
            // Blocks until Continue; an Abort requested while paused is acted on right after.
            Wait(args);

            if (DoAbort)
               throw new ScriptAbortedException();
         }

         return OnTraceBackReceived;
      }

      /// <summary>
      /// If the current thread holds the engine lock, this waits at once; otherwise it sets the
      /// flag, which the next reported event carries to the UI in its args.
      /// </summary>
      public void Pause()
      {
         if (Monitor.IsEntered(_engineLock))
         {
            //
            // We currently are running the interpreter. Just wait.
            //
            Wait(null);

            return;
         }

         //
         // Prevents stop between statements.
         //
         _pause = true;
      }

      /// <summary>
      /// Chooses the builder by event kind. The first call event, before any statement has been
      /// reported, is handled as a line in Code rather than as a new scope. Exception events
      /// produce no args.
      /// </summary>
      private ScriptDebugEventArgs GetDocumentDebugArgs(
         IDocumentScope scope,
         TraceBackFrame frame,
         DebugType type, int lineNumber)
      {
         switch (type)
         {
            case DebugType.EnteringScope:
            {
               if (_startExpression == null)
               {
                  return GetDocumentDebugArgsExecuteLine(
                     Code, lineNumber, scope.StartLocation);
               }
               else
               {
                  return GetDocumentDebugArgsEnteringScope(scope,
                     frame, lineNumber, scope.StartLocation);
               }
            }
            case DebugType.ExecutingLine:
            {
               return GetDocumentDebugArgsExecuteLine(scope,
                  lineNumber, scope.StartLocation);
            }
            case DebugType.LeavingScope:
            {
               return GetDocumentDebugArgsLeavingScope(scope,
                  frame, lineNumber, scope.StartLocation);
            }
            case DebugType.Exception:
            {
               return null;
            }
            default:
               throw new ArgumentOutOfRangeException(nameof(type), type, null);
         }
      }

      /// <summary>
      /// Finds the entered scope by frame name and line, falling back to GetInnerScope when that
      /// scope doesn't start on the line. The result is rejected when it is the document scope
      /// itself, or when its name differs from the frame's and it is not a lambda. The stack entry
      /// pushed below holds the frame locals and the new scope, so later line events search that
      /// scope.
      /// </summary>
      private ScriptDebugEventArgs GetDocumentDebugArgsEnteringScope(IDocumentScope scope,
         TraceBackFrame frame, int lineNumber, ISourceLocation start)
      {
         var name = frame?.f_code?.co_name;

         var newScope = scope.GetInnerScope(name, lineNumber);
         if (newScope.SourceSpan.Start.Line != lineNumber)
            newScope = GetInnerScope(newScope, lineNumber);

         if (newScope == null)
            return null;

         if (newScope == scope || (newScope.Name != frame?.f_code?.co_name && !(newScope is LambdaScope)))
            return null;

         //
         // Determine the new scope statement.
         //
         var expression = newScope.Parent?.GetExpression(lineNumber);

         if (expression == null)
            return null;

         var realLine = (scope.StartLocation?.Line ?? 1) + lineNumber - 1;

         //
         // Create stack trace information.
         //
         Namespace.StackTrace = new ScriptStackTrace(
            new Frame(scope.Document, realLine,
               new NodeOffset(expression, start != null ? (start.Line - 1) : 0),
               scope.Document.Path), Namespace.StackTrace, frame?.f_locals, newScope);

         var args = new ScriptDebugEventArgs(DebugType.EnteringScope,
            new NodeOffset(expression, start != null ? (start.Line - 1) : 0),
            realLine, null, scope.Document,
            Namespace, _pause);

         return args;
      }

      /// <summary>
      /// Looks the line up in the innermost stack entry's scope, or in the document scope when the
      /// stack is empty.
      /// </summary>
      private ScriptDebugEventArgs GetDocumentDebugArgsExecuteLine(IDocumentScope scope,
         int lineNumber, ISourceLocation start)
      {
         INode expression = (Namespace.StackTrace != null ? Namespace.StackTrace.Scope : scope)?.GetExpression(lineNumber);

         if (expression == null)
            return null;

         // Walks to the node that starts on the line, either by moving to the next sibling or by
         // stepping into the body of a scoped statement; anything else gives no event.
         while (expression.SourceSpan.Start.Line != lineNumber)
         {
            if (expression.Next != null && expression.Next.SourceSpan.Start.Line == lineNumber)
               expression = expression.Next;
            else
            {
               if (expression is IScopedStatement statement)
                  expression = statement.Scope.GetExpression(lineNumber);
               else 
                  return null;
            }

            if (expression == null)
               return null;
         }

         // The first reported statement is never reported again.
         if (_startExpression == expression)
         {
            return null;
         }

         if (_startExpression == null)
            _startExpression = expression;

         if (expression.SourceSpan.Start.Line == lineNumber)
         {
            // Only the first line reached inside a class body is reported until a different class
            // is seen, and an import met twice in a row is reported once.
            if (expression.Parent is PythonDerivationContracts.Expressions.IClassStatement)
            {
               if (_classStatement == expression.Parent)
               {
                  return null;
               }
               else
                  _classStatement = (PythonDerivationContracts.Expressions.IClassStatement)expression.Parent;
            }
            else if (expression is PythonDerivationContracts.Expressions.IImportStatement importStatement)
            {
               if (_importStatement == importStatement)
               {
                  return null;
               }
               else
                  _importStatement = importStatement;
            }
         }

         var realLine = (scope.StartLocation?.Line ?? 1) + lineNumber - 1;

         var args = new ScriptDebugEventArgs(DebugType.ExecutingLine,
            new NodeOffset(expression, start != null ? (start.Line - 1) : 0)
            , realLine,
            null, scope.Document,
            Namespace, _pause);

         return args;
      }

      /// <summary>
      /// Mirrors the entering case but pops the stack entry before building args, so the args'
      /// Namespace already shows the caller's stack.
      /// </summary>
      private ScriptDebugEventArgs GetDocumentDebugArgsLeavingScope(IDocumentScope scope,
         TraceBackFrame frame, int lineNumber, ISourceLocation start)
      {
         var name = frame?.f_code?.co_name;

         var newScope = scope.GetInnerScope(name, lineNumber);

         if (newScope == scope || (newScope.Name != frame?.f_code?.co_name && !(newScope is LambdaScope)))
            return null;

         //
         // Determine the new scope statement.
         //
         var expression = newScope.Parent?.GetExpression(lineNumber);

         if (expression == null)
            return null;

         //
         // Update stack trace information.
         //
         Namespace.StackTrace = Namespace.StackTrace?.Back;

         var realLine = (scope.StartLocation?.Line ?? 1) + lineNumber - 1;

         //
         // Create tracing event.
         //
         var args = new ScriptDebugEventArgs(DebugType.LeavingScope,
            new NodeOffset(expression, start != null ? (start.Line - 1) : 0),
            realLine, null, scope.Document,
            Namespace, _pause);

         return args;
      }

      /// <summary>
      /// Climbs from scope through its parents. At each level it returns the scope itself or its
      /// Next sibling if either starts on the line, and null once past the top.
      /// </summary>
      private IScope GetInnerScope(IScope scope, int lineNumber)
      {
         if (scope == null)
            return null;

         if (scope.SourceSpan.Start.Line == lineNumber)
            return scope;
         else if (scope.Next?.SourceSpan.Start.Line == lineNumber)
            return scope.Next;
         else
            return GetInnerScope(scope.Parent, lineNumber);
      }

      /// <summary>
      /// For files outside script documents this only keeps the stack in step. It pushes an entry
      /// without document, node or locals on a call and pops one on a return. It always returns
      /// null, so no UI event is raised.
      /// </summary>
      private ScriptDebugEventArgs GetNonDocumentDebugArgs(
         string fileName,
         DebugType type, int lineNumber)
      {
         switch (type)
         {
            //
            // Update internal tracing information.
            //
            case DebugType.EnteringScope:
            {
               //
               // Update stack trace information.
               //
               Namespace.StackTrace = new ScriptStackTrace(
                  new Frame(null, lineNumber,
                     null, fileName), Namespace.StackTrace, null);

               break;
            }
            case DebugType.LeavingScope:
            {
               //
               // Update stack trace information.
               //
               Namespace.StackTrace = Namespace.StackTrace?.Back;

               break;
            }
            case DebugType.ExecutingLine:
               break;
            case DebugType.Exception:
               break;
         }

         return null;
      }

      /// <summary>
      /// Releases the engine lock while paused so other callers can query state, and takes it back
      /// before returning if it was held on entry. If the lock is not already held and cannot be taken within 100 ms, the
      /// pause is skipped.
      /// </summary>
      private void Wait(ScriptDebugEventArgs args)
      {
         //
         // Allow caller to query UI-Status.
         //
         var wasEntered = Monitor.IsEntered(_engineLock);

         if (!wasEntered)
         {
            if (!Monitor.TryEnter(_engineLock, 100))
            {
               return;
            }
         }

         // When the lock wasn't held on entry it was taken only to be released here, so on both
         // paths this thread waits without it.
         Monitor.Exit(_engineLock);

         IsWaiting = true;

         // Reset drops any earlier Continue signal so the wait below blocks until a new one
         // arrives.
         _continueDebugging.Reset();

         //
         // Needs a separate thread in case its called from the UI.
         // I.e. window thread does not have to yield to worker thread.
         //
         var thread = new Thread(() => _interpreter.NotifyPause(args));

         thread.Start();

         //
         // Wait for continue.
         //
         _continueDebugging.WaitOne();

         // Only a lock held on entry is taken back; one taken by TryEnter stays released.
         if (wasEntered)
            Monitor.Enter(_engineLock);
      }
   }
}
