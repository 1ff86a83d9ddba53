/*
 * Trace callback that lets the debugger's stack-trace locals stand in for a Python frame's locals.
 * On a call event it saves the frame's own locals and copies in every variable visible through the
 * debug namespace's stack trace. On a return event it writes those values back into the
 * stack-trace entries that hold them, then restores the saved locals. Each event flushes
 * interpreter output first, and every path returns this handler so tracing continues.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using InterpreterContracts.Events;
using InterpreterContracts.Exceptions;
using InterpreterContracts.Results;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;
using static IronPython.Runtime.Exceptions.PythonExceptions;
using IronPythonInterpreter.Interpreter;
using IronPythonTypeDerivationEngine.Namespace;
using ScriptFoundation.Services;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.RunContext
{
   internal class ScriptCommandContext
   {
      private readonly IScriptDebugContext _debugContext;
      private readonly ExecutionImplementation _interpreter;

      /// <summary>
      /// The frame locals as they were at the last call event, put back into the frame at a return
      /// event.
      /// </summary>
      private PythonDictionary _backup;

      /// <summary>
      /// CTOR for ScriptCommandContext
      /// </summary>
      /// <param name="debugContext"></param>
      /// <param name="interpreter"></param>
      public ScriptCommandContext(IScriptDebugContext debugContext,
         ExecutionImplementation interpreter)
      {
         _debugContext = debugContext;
         _interpreter = interpreter;
      }

      public TracebackDelegate OnTraceBackReceived(
         TraceBackFrame frame, string result, object payload)
      {         
         _interpreter?.ProcessOutput();

         var type = ScriptRunContext.GetType(result);

         if (type == DebugType.EnteringScope && _debugContext != null)
         {
            if (frame?.f_locals is PythonDictionary values)
            {
               if (_debugContext.Namespace.StackTrace is ILocalsScope context)
               {
                  // The copy is taken before the frame is overwritten, so the frame can later get
                  // back exactly its own bindings.
                  _backup = new PythonDictionary();

                  foreach (var item in values)
                  {
                     if (item.Key != null)
                        _backup[item.Key] = item.Value;
                  }

                  // GetLocalsRecursive applies outer entries first and inner ones over them, so
                  // for a name bound at several levels the innermost value lands in the frame.
                  foreach (var item in context.GetLocalsRecursive())
                  {
                     if (item.Key != null)
                        values[item.Key] = item.Value;
                  }
               }
            }
         }

         if (type == DebugType.LeavingScope)
         {
            if (_debugContext?.Namespace.StackTrace != null)
            {
               // With no frame dictionary an empty one is used, so no values are pushed back.
               var locals = frame?.f_locals as PythonDictionary ?? new PythonDictionary();

               OverwriteLocals(_debugContext.Namespace.StackTrace, locals);

               if (_backup != null)
               {
                  locals.clear();

                  foreach (var item in _backup)
                  {
                     if (item.Key != null)
                        locals[item.Key] = item.Value;
                  }
               }
               else
                  return OnTraceBackReceived;
            }
         }

         return OnTraceBackReceived;
      }

      /// <summary>
      /// Walks from the given entry outward through Back. A key is written at the first entry whose
      /// ContainsVariable, which itself searches outward, accepts it. The key is then dropped from
      /// values so entries further out never see it.
      /// </summary>
      private void OverwriteLocals(IStackTrace stackTrace,
         PythonDictionary values)
      {
         if (values == null || stackTrace == null)
            return;

         var sets = new List<string>();

         foreach (var item in values)
         {
            if (item.Key is string key && stackTrace is ILocalsScope context)
            {
               if (context.ContainsVariable(key))
               {
                  context.SetVariable(key, item.Value);

                  sets.Add(key);
               }
            }
         }

         // Removal waits until after the loop so the dictionary isn't changed while it is being
         // enumerated.
         foreach (var key in sets)
         {
            values.Remove(key);
         }

         OverwriteLocals(stackTrace.Back, values);
      }
   }
}
