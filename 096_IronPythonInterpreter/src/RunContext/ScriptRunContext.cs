/*
 * Base trace callback for running a script document. On each Python trace event it records the
 * frame and, once Abort was requested, throws ScriptAbortedException at the next call or line. It
 * flushes interpreter output and keeps the first exception as a ScriptException with a stack
 * trace. Result and CurrentFrame expose that state, and the base handler works under a lock that
 * Result also takes. Call and line events also pump the Windows Forms message loop while an async
 * operation is pending.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InterpreterContracts.Events;
using InterpreterContracts.Exceptions;
using InterpreterContracts.Results;
using IronPython.Runtime.Exceptions;
using static IronPython.Runtime.Exceptions.PythonExceptions;
using IronPythonInterpreter.Interpreter;
using ScriptFoundation.Services;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.RunContext
{
   internal partial class ScriptRunContext : IScriptRunContext
   {
      private readonly object _classLock;

      /// <summary>
      /// Volatile so a write from Abort on another thread is seen by the trace callback.
      /// </summary>
      private volatile bool _abort;
      private TraceBackFrame _lastFrame;

      public ScriptRunContext(IDocumentScope code, ExecutionImplementation interpreter)
      {
         Code = code;
         Interpreter = interpreter;

         _classLock = new object();
      }

      public IScriptResult Result
      {
         get
         {
            lock (_classLock)
            {
               return new ScriptResult(Code, Exception == null ?
                  null : new ScriptError(Exception), null);
            }
         }
      }

      /// <summary>
      /// Built on demand from the last traced frame; null before the first event.
      /// </summary>
      public IFrame CurrentFrame => _lastFrame == null ? null : GetFrame(_lastFrame);

      protected IDocumentScope Code { get; }

      protected bool DoAbort => _abort;

      private IScriptException Exception { get; set; }

      private ExecutionImplementation Interpreter { get; }

      public void Abort()
      {
         _abort = true;
      }

      public virtual TracebackDelegate OnTraceBackReceived(
         TraceBackFrame frame, string result, object payload)
      {
         lock (_classLock)
         {
            var type = ProcessTraceback(frame, result, payload);
            if (type == DebugType.EnteringScope || type == DebugType.ExecutingLine)
               DoEventsUntilAsyncDoneWaiting();
            return OnTraceBackReceived;
         }
      }

      /// <summary>
      /// Maps the Python trace event names; any other name counts as a line.
      /// </summary>
      internal static DebugType GetType(string result)
      {
         switch (result)
         {
            case "call":
               return DebugType.EnteringScope;
            case "line":
               return DebugType.ExecutingLine;
            case "return":
               return DebugType.LeavingScope;
            case "exception":
               return DebugType.Exception;
            default:
               return DebugType.ExecutingLine;
         }
      }

      /// <summary>
      /// Polls every 100 ms, pumping window messages between checks, until no AsyncProvider exists
      /// or it is no longer waiting.
      /// </summary>
      protected void DoEventsUntilAsyncDoneWaiting()
      {
         while (AsyncProvider.Instance != null && AsyncProvider.Instance.IsWaitingForAsync)
         {
            Thread.Sleep(100);

            Application.DoEvents();
         }
      }

      /// <summary>
      /// The frame's place: in a document scope when the frame's file name is the Guid of a
      /// compiled script (lines then count from the scope's start), else in the named file.
      /// </summary>
      private IFrame GetFrame(TraceBackFrame frame)
      {
         var fileName = frame.f_code?.co_filename;
         var lineNumber = frame.f_lineno is int line ? line : 1;

         if (Guid.TryParse(fileName, out var guid) && Interpreter.TryGetScope(guid, out var scope))
         {
            return new Frame(scope.Document, (scope.StartLocation?.Line ?? 1) + lineNumber - 1,
               scope.GetInnerExpression(lineNumber), scope.Document?.Path);
         }

         return new Frame(null, lineNumber, null, fileName);
      }

      /// <summary>
      /// Builds the chain recursively through f_back, innermost frame first, with each frame's
      /// locals but no scope.
      /// </summary>
      protected virtual IStackTrace GetTrace(TraceBackFrame frame)
      {
         if (frame == null)
            return null;

         return new ScriptStackTrace(GetFrame(frame),
            GetTrace(frame.f_back), frame.f_locals, null);
      }

      protected DebugType ProcessTraceback(TraceBackFrame frame, string result, object payload)
      {
         _lastFrame = frame;
         var type = GetType(result);

         if (type == DebugType.ExecutingLine || type == DebugType.EnteringScope)
         {
            if (DoAbort)
               throw new ScriptAbortedException();
         }

         Interpreter.ProcessOutput();

         // Only the first exception event is captured; later exception events leave it unchanged.
         if (type == DebugType.Exception && Exception == null)
         {
            var builder = new StringBuilder();
            // A collection payload contributes one line per string, Python exception text or .NET
            // exception message, skipping nulls and other item types. Any other payload
            // contributes its ToString.
            if (payload is ICollection capturedResults)
            {
               foreach (var captured in capturedResults)
               {
                  switch (captured)
                  {
                     case null:
                        continue;
                     case string error:
                        builder.AppendLine(error);
                        continue;
                     case BaseException python:
                        builder.AppendLine(python.ToString() ?? "Python error");
                        continue;
                     case Exception exception:
                        builder.AppendLine(exception.Message);
                        continue;
                  }
               }
            }
            else
               builder.AppendLine(payload?.ToString() ?? string.Empty);

            Exception = new ScriptException(builder.ToString(),
               GetTrace(frame), payload);
         }
         else if (type != DebugType.Exception && type != DebugType.LeavingScope &&
            Exception != null)
            Exception = null;

         return type;
      }
   }
}
