using System;

namespace ScriptingContext.Api
{
    /// <summary>
    /// Represents a version instance for scripting.
    /// </summary>
    public interface IApiVersion : IComparable<IApiVersion>
    {
        /// <summary>
        /// Gets true if this is a beta instance - false otherwise.
        /// </summary>
        bool Beta { get; }
        /// <summary>
        /// Gets a displayable name for the version.
        /// </summary>
        string DisplayName { get; }
    }
}
