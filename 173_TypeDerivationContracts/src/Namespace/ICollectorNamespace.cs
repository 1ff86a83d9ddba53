using System.Collections.Generic;
using System.Reflection;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// A namespace that gathers, with its parents, the assemblies, CLR names and extension methods
    /// its imports brought in.
    /// </summary>
    public interface ICollectorNamespace
    {
        /// <summary>
        /// Adds the referenced assemblies to the set.
        /// </summary>
        void CollectAssemblies(HashSet<Assembly> assemblies);

        /// <summary>
        /// Adds the imported CLR names to the set.
        /// </summary>
        void CollectClrNames(HashSet<string> names);

        /// <summary>
        /// Adds to methods, by name, the extension methods filed under the keys of typeInfos.
        /// </summary>
        void CollectExtensionMethods(ICollection<TypeKeyValuePair> typeInfos, Dictionary<string, ExtensionMethodPair> methods);

        /// <summary>
        /// Gets the extension methods of this namespace, by the key of the type they extend.
        /// </summary>
        IDictionary<TypeNamespaceKey, HashSet<MethodInfo>> GetExtensionMethods();
    }
}
