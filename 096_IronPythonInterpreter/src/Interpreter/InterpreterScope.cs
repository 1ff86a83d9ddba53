/*
 * Exposes an IronPython `ScriptScope` as a variable namespace. Every access runs through
 * `ExecutionImplementation.TryRunWithLock` on a lock object supplied by the owner, with an
 * optional wait. When `StackTrace` is an `ILocalsScope`, reads check the frame locals first and
 * writes go to those locals instead of the global scope. In the global path, setting a null value
 * through `SetVariable` or `SetVariables` removes the name. `WriteVariable` and `TryAddVariable`
 * store the null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ITypeProxy = TypeDerivationContracts.Types.ITypeProxy;

namespace IronPythonInterpreter.Interpreter
{
    using IronPython.Compiler.Ast;
    using IronPython.Runtime;
    using IronPython.Runtime.Exceptions;
    using IronPythonTypeDerivationEngine.Types;
    using InterpreterContracts.Results;
    using Microsoft.Scripting;
    using Microsoft.Scripting.Hosting;
    using ScriptFoundation.Document;
    using ScriptFoundation.Source;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using TypeDerivationContracts.Expressions;
    using TypeDerivationContracts.Namespace;

    public class InterpreterScope : IInterpreterScope, IDebugNamespace
    {
        /// <summary>
        /// Global variables of the script; touched only inside the locked lambdas below.
        /// </summary>
        private readonly ScriptScope _scope;
        /// <summary>
        /// Shared with the owner, so any other code locking the same object is serialized with
        /// these accesses.
        /// </summary>
        private readonly object _scopeLock;

        public InterpreterScope(ScriptScope scope, object scopeLock)
        {
            _scope = scope;
            _scopeLock = scopeLock;
        }

        /// <summary>
        /// When this is an `ILocalsScope`, the methods below use its locals; otherwise they use
        /// `_scope`. The name checks and `RemoveVariable` ignore it.
        /// </summary>
        public IStackTrace StackTrace { get; set; }

        #region INamespace members

        /// <summary>
        /// A null sequence counts as free. Otherwise the result is true only if no name is defined
        /// in the global scope; frame locals are not checked.
        /// </summary>
        public bool AreNamesFree(IEnumerable<string> names, int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock,
                () => names is null ||
                    names.All(name => !_scope.ContainsVariable(name)),
                wait);
        }

        /// <summary>
        /// Builds a name-to-type map from the global items, then overlays the recursive locals.
        /// Null keys are skipped, and null values map to null instead of a `TypeWrapper`. An
        /// exception makes the lambda return null, and the `??` then hands the caller an empty
        /// dictionary.
        /// </summary>
        public IDictionary<string, ITypeProxy> GetParsedTypes(int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                {
                    try
                    {
                        var items = _scope.GetItems();
                        if (items is null)
                        {
                            return new Dictionary<string, ITypeProxy>();
                        }

                        var types = new Dictionary<string, ITypeProxy>();
                        foreach (var kvp in items)
                        {
                            if (kvp.Key != null)
                            {
                                types.Add(kvp.Key, kvp.Value is null ? null : new TypeWrapper(kvp.Value, kvp.Key));
                            }
                        }
                        if (StackTrace is ILocalsScope locals)
                        {
                            foreach (var localObj in locals.GetLocalsRecursive())
                            {
                                if (localObj.Key is null) continue;
                                // The indexer is used rather than `Add`, so a local replaces a
                                // global of the same name instead of throwing. For example, a
                                // global `x` and a local `x` leave one entry wrapping the local
                                // value.
                                types[localObj.Key] = localObj.Value is null ? null : new TypeWrapper(localObj.Value, localObj.Key);
                            }
                        }

                        return types;
                    }
                    catch (Exception)
                    {
                        // catch exceptions with ironpython 'out of memory' issues and for getting erroring items
                    }

                    // Reached only after an exception was swallowed above.
                    return null;
                },
                wait) ??
                new Dictionary<string, ITypeProxy>();
        }

        /// <summary>
        /// Looks only at the global scope, like `AreNamesFree`.
        /// </summary>
        public bool IsNameFree(string name, int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock, () => !_scope.ContainsVariable(name), wait);
        }

        /// <summary>
        /// Null or empty names are skipped. With a locals scope each value, null included, is
        /// written to the locals. Otherwise a null value removes the global name and any other
        /// value sets it. Returns true once the whole map has been applied.
        /// </summary>
        public bool SetVariables(IDictionary<string, object> variableMap, int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                {
                    foreach (var kvp in variableMap)
                    {
                        var k = kvp.Key;
                        var v = kvp.Value;
                        if (string.IsNullOrEmpty(k))
                        {
                            continue;
                        }

                        if (StackTrace is ILocalsScope locals)
                        {
                            locals.SetVariable(k, v);
                            continue;
                        }

                        if (v is null)
                        {
                            _scope.RemoveVariable(k);
                        }
                        else
                        {
                            _scope.SetVariable(k, v);
                        }
                    }

                    return true;
                },
                wait);
        }

        /// <summary>
        /// Always removes from the global scope, even while a locals scope is active.
        /// </summary>
        public void RemoveVariable(string name, int? wait)
        {
            ExecutionImplementation.TryRunWithLock(_scopeLock, () => { _scope.RemoveVariable(name); }, wait);
        }

        /// <summary>
        /// Routes like one entry of `SetVariables`, but the name is not checked for null or empty
        /// first.
        /// </summary>
        public bool SetVariable(string name, object obj, int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                {
                    if (StackTrace is ILocalsScope locals)
                    {
                        locals.SetVariable(name, obj);
                        return true;
                    }

                    if (obj is null)
                    {
                        _scope.RemoveVariable(name);
                    }
                    else
                    {
                        _scope.SetVariable(name, obj);
                    }

                    return true;
                },
                wait);
        }

        /// <summary>
        /// Adds only when the name is absent; with a locals scope, the locals decide. A null `obj`
        /// is stored as a value, not treated as a removal.
        /// </summary>
        public bool TryAddVariable(string name, object obj, int? wait)
        {
            return ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                {
                    if (StackTrace is ILocalsScope locals)
                    {
                        return locals.TryAddVariable(name, obj);
                    }

                    if (_scope.ContainsVariable(name))
                    {
                        return false;
                    }

                    _scope.SetVariable(name, obj);
                    return true;
                },
                wait);
        }

        public bool TryGetVariable(string name, out object obj, int? wait)
        {
            // A lambda cannot use an out parameter, so the value is captured here and copied to
            // `obj` after the locked call.
            object innerObj = null;
            var innerResult = ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                {
                    // Locals win. The global scope is searched only when the locals scope is
                    // absent or lacks the name.
                    if (StackTrace is ILocalsScope locals &&
                        locals.TryGetVariable(name, out innerObj))
                    {
                        return true;
                    }

                    return _scope.TryGetVariable(name, out innerObj);
                },
                wait);

            obj = innerObj;
            return innerResult;
        }

        /// <summary>
        /// Unlike `SetVariable`, a null `obj` is stored rather than removing the name. The wait is
        /// fixed at 10, and any exception returns false instead of propagating.
        /// </summary>
        public bool WriteVariable(string name, object obj)
        {
            if (name is null)
            {
                return false;
            }

            try
            {
                return ExecutionImplementation.TryRunWithLock(_scopeLock, () =>
                    {
                        if (StackTrace is ILocalsScope locals)
                        {
                            locals.SetVariable(name, obj);
                            return true;
                        }

                        _scope.SetVariable(name, obj);
                        return true;
                    },
                    10);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
