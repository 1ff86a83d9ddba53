using System.Collections.Generic;

namespace OblaLio.Api.V23.Extensibility
{
    /// <summary>
    /// The script commands an add-in offers, as plain settable values: an add-in fills one per
    /// script API version in its <see cref="IVersionedScriptExtensibility.ScriptVersionMap"/>.
    /// </summary>
    public class ScriptExtensibility : IScriptExtensibility
    {
        public string AddinScriptNamespace { get; set; }

        public string CommandNamespace { get; set; }

        public ICollection<string> CommandAssemblies { get; set; }
    }
}
