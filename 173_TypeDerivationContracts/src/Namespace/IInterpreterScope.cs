using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The variables of the running interpreter, reached from other threads. Each call waits at
    /// most wait for the scope lock (null: the implementation's default).
    /// </summary>
    public interface IInterpreterScope : IDebugNamespace
    {
        bool AreNamesFree(IEnumerable<string> names, int? wait = null);

        /// <summary>
        /// Gets the types of the variables, by name.
        /// </summary>
        IDictionary<string, ITypeProxy> GetParsedTypes(int? wait = null);

        bool IsNameFree(string name, int? wait = null);

        void RemoveVariable(string name, int? wait = null);

        bool SetVariables(IDictionary<string, object> variableMap, int? wait = null);

        /// <summary>
        /// Adds the variable only when the name is not taken.
        /// </summary>
        bool TryAddVariable(string name, object obj, int? wait = null);

        bool TryGetVariable(string name, out object obj, int? wait = null);

        /// <summary>
        /// Writes the variable while a script runs, without waiting long for the lock.
        /// </summary>
        bool WriteVariable(string name, object obj);
    }
}
