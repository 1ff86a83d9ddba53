using System.Collections.Generic;

namespace OblaLio.Api.V20.Extensibility
{
    /// <summary>
    /// Implemented by an add-in that offers script commands for several API versions: its script
    /// extensibility by API version number.
    /// </summary>
    public interface IVersionedScriptExtensibility
    {
        Dictionary<int, IScriptExtensibility> ScriptVersionMap { get; }
    }
}
