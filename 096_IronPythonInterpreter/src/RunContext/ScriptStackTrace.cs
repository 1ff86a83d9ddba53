/*
 * Linked stack-trace entry holding a frame, an optional scope, an optional Python locals
 * dictionary and the entry for its caller. Lookups check this entry's locals first and then
 * continue outward through Back. SetVariable and TryAddVariable act on the nearest entry that has
 * locals.
 */
using System.Collections.Generic;
using IronPython.Runtime;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.RunContext
{
   internal class ScriptStackTrace : IStackTrace, ILocalsScope
   {
      private readonly PythonDictionary _locals;

      public ScriptStackTrace(IFrame frame, IStackTrace back, IScope scope)
      {
         Frame = frame;
         Back = back;
         Scope = scope;
      }

      /// <summary>
      /// Locals that aren't a PythonDictionary are ignored, leaving the entry without locals.
      /// </summary>
      public ScriptStackTrace(IFrame frame, IStackTrace back, object locals, IScope scope)
      {
         Frame = frame;
         Back = back;
         Scope = scope;
         _locals = locals as PythonDictionary;
      }

      public IStackTrace Back { get; }

      public IFrame Frame { get; }

      public IScope Scope { get; }

      public bool ContainsVariable(string name)
      {
         if (_locals != null)
         {
            if (_locals.TryGetValue(name, out _))
               return true;
         }

         if (Back is ILocalsScope context)
            return context.ContainsVariable(name);

         return false;
      }

      /// <summary>
      /// Outer entries are collected first and this entry's values are written over them, so the
      /// innermost binding wins. Keys are turned into strings, and null keys are dropped.
      /// </summary>
      public IDictionary<string, object> GetLocalsRecursive()
      {
         IDictionary<string, object> values = new Dictionary<string, object>();

         if (Back is ILocalsScope context)
            values = context.GetLocalsRecursive();

         if (_locals != null)
         {
            foreach (var item in _locals)
            {
               var key = item.Key?.ToString();
               var value = item.Value;

               if (key != null)
                  values[key] = value;
            }
         }

         return values;
      }

      public void SetVariable(string name, object obj)
      {
         if (_locals == null)
         {
            if (Back is ILocalsScope context)
               context.SetVariable(name, obj);

            return;
         }

         // A null value removes the key and then stores null under it, so the name stays present.
         if (obj == null)
            _locals.Remove(name);

         _locals[name] = obj;
      }

      public bool TryAddVariable(string name, object obj)
      {
         if (_locals == null)
         {
            if (Back is ILocalsScope context)
               return context.TryAddVariable(name, obj);

            return false;
         }

         // Only this entry's locals are checked, so a name bound in an outer entry can still be
         // added here.
         if (_locals.ContainsKey(name))
            return false;

         _locals[name] = obj;

         return true;
      }

      public bool TryGetVariable(string name, out object obj)
      {
         obj = null;

         if (_locals == null)
         {
            if (Back is ILocalsScope context)
               return context.TryGetVariable(name, out obj);

            return false;
         }

         if (_locals.TryGetValue(name, out obj))
            return true;

         if (Back is ILocalsScope context2)
            return context2.TryGetVariable(name, out obj);

         return false;
      }
   }
}
