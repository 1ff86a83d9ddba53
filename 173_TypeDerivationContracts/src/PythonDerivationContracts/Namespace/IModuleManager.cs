using System;
using System.Collections.Generic;
using System.Threading;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// Loads Python modules and built-ins and gives their types for type derivation.
    /// </summary>
    public interface IModuleManager
    {
        void AddSearchPath(ICollection<string> searchPath);

        /// <summary>
        /// Called once loading is done.
        /// </summary>
        void FinishLoad();

        IDictionary<string, IParsedType> GetAllBuiltIns();

        /// <summary>
        /// Gives the function's parameters as name and default value, with the names of its
        /// *args and **kwargs parameters.
        /// </summary>
        List<Tuple<string, object>> GetArgSpec(object function, out string varArgs, out string kywdArgs);

        string GetDocumentation(object obj);
        ICollection<INamedTypeProxy> GetImportScope(ICollection<string> searchPath);
        Dictionary<string, IParsedType> GetMembers(object obj, CancellationToken? token = null);
        IParsedType GetPythonDictType();
        IParsedType GetPythonListType();
        IParsedType GetPythonSetType();
        IParsedType GetPythonStringType();
        IParsedType GetPythonTupleType();
        IList<INamedTypeProxy> GetStaticFunctionMembers();
        object ImportObject(string name);
        IImportProxy ImportObjectProxy(string name, ICollection<string> searchPath);
        bool IsFunction(object function);
        bool IsGeneratorFunction(object function);
        bool TryGetBuiltIn(string name, bool isInstance, out IParsedType type);
        bool TryGetType(string name, bool isInstance, out IParsedType type);
    }
}
