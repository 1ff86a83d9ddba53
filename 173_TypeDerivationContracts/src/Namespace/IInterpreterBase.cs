using System.Collections.Generic;
using System.Reflection;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// What the interpreter's namespace asks of the interpreter it belongs to: the assemblies it
    /// has loaded and the folders it imports modules from.
    /// </summary>
    public interface IInterpreterBase
    {
        ICollection<Assembly> GetLoadedAssemblies();

        ICollection<string> GetSearchPath();
    }
}
