using System;
using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A .NET namespace (or an assembly's types) imported into a script.
    /// </summary>
    public interface IReflectedNamespace : IParsedType
    {
        /// <summary>
        /// Gives every type of the namespace, its inner namespaces' included.
        /// </summary>
        IEnumerable<Type> GetAllTypes();
        /// <summary>
        /// Gives the types and inner namespaces directly in the namespace.
        /// </summary>
        IEnumerable<IParsedType> GetChildren();
    }
}
