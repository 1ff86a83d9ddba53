using ScriptFoundation.Services;
using ScriptingContext.Snippets;
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;

namespace ScriptingContext.Api
{
    /// <summary>
    /// Contains information about a specific api version.
    /// </summary>
    public interface IApiContext
    {
        /// <summary>
        /// Gets the header that is displayed for the console.
        /// </summary>
        string ConsoleHeader { get; }
        /// <summary>
        /// Gets the header that is displayed for a new document.
        /// </summary>
        string DocumentHeader { get; }
        /// <summary>
        /// Gets the available api features for this context.
        /// </summary>
        ScriptFoundation.Services.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Gets the container for the code snippets for this context.
        /// </summary>
        ISnippetContainer SnippetContainer { get; }
        /// <summary>
        /// Gets version information.
        /// </summary>
        IApiVersion Version { get; }

        /// <summary>
        /// Gets a list of paths to search for any referenced files that are not relative.
        /// </summary>
        ICollection<string> SearchPaths { get; }
    }
}
