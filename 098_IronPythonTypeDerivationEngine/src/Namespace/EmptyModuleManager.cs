/*
 * Module manager that loads nothing and keeps no state. Every setup call is a no-op, and every
 * lookup reports not found. Some queries return null while others return an empty collection or
 * string, so callers must handle both.
 */
using PythonDerivationContracts.Namespace;
using System;
using System.Collections.Generic;
using System.Threading;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class EmptyModuleManager : IModuleManager {
        public void AddSearchPath(ICollection<string> searchPath) {}

        /// <summary>
        /// Returns null rather than an empty dictionary. GetArgSpec, GetStaticFunctionMembers, the
        /// five Python type getters and both import methods also return null.
        /// </summary>
        public IDictionary<string, IParsedType> GetAllBuiltIns() { return null; }

        public List<Tuple<string, object>> GetArgSpec(
            object function,
            out string varArgs,
            out string kywdArgs
        ) {
            // Both out names are null, as is the returned argument list, whatever function is
            // passed.
            varArgs = kywdArgs = null;
            return null;
        }

        public string GetDocumentation(object obj) { return string.Empty; }

        public ICollection<INamedTypeProxy> GetImportScope(ICollection<string> searchPath) { return new List<INamedTypeProxy>(); }

        public Dictionary<string, IParsedType> GetMembers(
            object obj,
            CancellationToken? token = null
        ) { return new Dictionary<string, IParsedType>(); }

        public void FinishLoad() {}


        public IParsedType GetPythonDictType() { return null; }
        public IParsedType GetPythonListType() { return null; }
        public IParsedType GetPythonSetType() { return null; }
        public IParsedType GetPythonStringType() { return null; }
        public IParsedType GetPythonTupleType() { return null; }

        public IList<INamedTypeProxy> GetStaticFunctionMembers() { return null; }

        public object ImportObject(string name) { return null; }

        public IImportProxy ImportObjectProxy(
            string name,
            ICollection<string> searchPath
        ) { return null; }


        /// <summary>
        /// No object is ever treated as a function or as a generator function.
        /// </summary>
        public bool IsFunction(object function) { return false; }

        public bool IsGeneratorFunction(object function) { return false; }

        /// <summary>
        /// Both Try methods return false and set the out type to null for any name, whether or not
        /// an instance is asked for.
        /// </summary>
        public bool TryGetBuiltIn(
            string name,
            bool isInstance,
            out IParsedType type
        ) {
            type = null;
            return false;
        }

        public bool TryGetType(
            string name,
            bool isInstance,
            out IParsedType type
        ) {
            type = null;
            return false;
        }

        public void TryInitialize(string path) {}
    }
}
