using System.Collections.Generic;

namespace OblaLio.Api.V18.Extensibility
{
    /// <summary>
    /// Implemented by an add-in that offers script commands: the assemblies and namespace of its
    /// commands, and the namespace scripts import them under.
    /// </summary>
    public interface IScriptExtensibility
    {
        string AddinScriptNamespace { get; }
        string CommandNamespace { get; }
        ICollection<string> CommandAssemblies { get; }
    }
}
