/*
 * Defines the abstract base that script interpreters derive from. It holds the caller's
 * name-to-type and name-to-value dictionaries and the compile settings a subclass may read: extra
 * assembly paths, a source folder, using directives and aliases. It also declares the
 * TryExecuteCode contract and an error event that subclasses raise through NotifyExecutionError.
 * GetObject and LoadedTypes return null and an empty list unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Interpreter
{
    public delegate void ScriptErrorEventHandler(int startLine, int startOffset, int endLine, int endOffset, string message);

    public abstract class ScriptInterpreter
    {
        #region Properities

        public static bool DoSerializeBuiltIns;

        public static bool DoSerializeModules;

        protected IDictionary<string, Type> NameToType { get; private set; }
        protected IDictionary<string, object> NameToValue { get; private set; }

        #endregion

        #region Members

        private static Dictionary<string, object> _builtIns;

        #endregion

        #region Constructor

        public ScriptInterpreter(IDictionary<string, Type> nameToType, IDictionary<string, object> nameToValue)
        {
            NameToType = nameToType;
            NameToValue = nameToValue;
        }

        /// <summary>
        /// Leaves NameToType and NameToValue null, so a subclass using this constructor must not
        /// rely on them.
        /// </summary>
        protected ScriptInterpreter()
        {
        }

        #endregion

        #region Method: GetObject

        public virtual object GetObject(string name)
        {
            return null;
        }

        #endregion

        #region Properties: ScopeLockObject, LoadedTypes, TypeMap, SourceFolder, Assemblies, LoadedAssemblies, UsingDirectives, UsingAliases

        private object _scopeLockObject = new object();
        /// <summary>
        /// One object is created per interpreter instance and always returned, so callers can lock
        /// on it to serialize access to that interpreter's scope.
        /// </summary>
        public object ScopeLockObject { get { return _scopeLockObject; } }

        /// <summary>
        /// A new empty list is returned on each access unless a subclass overrides this.
        /// </summary>
        public virtual IEnumerable<Type> LoadedTypes { get { return new List<Type>(); } }

        public Func<Type, Type> TypeMap { get; set; }

        public string SourceFolder { get; set; }

        public ICollection<string> Assemblies { get; set; }

        public ICollection<Assembly> LoadedAssemblies { get; protected set; }

        public ICollection<string> UsingDirectives { get; set; }

        public IDictionary<string, string> UsingAliases { get; set; }

        #endregion

        #region Method: TryExecuteCode

        public abstract bool TryExecuteCode(string code, StringBuilder output, StringBuilder error, Func<List<object>, bool> traceBackMethod = null);

        #endregion
        #region Error Handling

        public event ScriptErrorEventHandler ExecutionError;
        /// <summary>
        /// Raises ExecutionError with the given span and message, and does nothing when no handler
        /// is attached.
        /// </summary>
        protected void NotifyExecutionError(int startLine, int startOffset, int endLine, int endOffset, string message)
        {
            if (ExecutionError != null)
            {
                ExecutionError(startLine, startOffset, endLine, endOffset, message);
            }
        }

        #endregion
    }
}
