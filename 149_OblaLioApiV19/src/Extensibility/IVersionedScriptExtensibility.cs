using System.Collections.Generic;

namespace OblaLio.Api.V19.Extensibility
{
    /// <summary>
    /// Selection picks the highest key not above the client version. For example, with keys 1 and 5
    /// and a client at version 4, entry 1 is used. A client below the lowest key has no match.
    /// AddinScriptNamespace must be the same in every entry.
    /// </summary>
    public interface IVersionedScriptExtensibility
    {
        /// <summary>
        /// Return a mapping of script version numbers to IScriptExtensibility objects.
        /// The script version for each plugin will be determined using the highest version number
        /// key that is &lt;= the client script version.
        /// </summary>
        /// <remarks>
        /// Currently only the command and type namespaces are versioned so the addin namespace
        /// must remain constant for all versions.
        /// </remarks>
        Dictionary<int, IScriptExtensibility> ScriptVersionMap { get; }
    }
}
