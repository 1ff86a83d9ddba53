/*
 * Implements IApiContext with empty headers and search paths, a snippet container with no folders
 * or files, and an ApiVersion built from 1 and false.
 */
using ScriptingContext.Snippets;
using System;
using System.Collections.Generic;
using System.IO;

namespace ScriptingContext.Api
{
    /// <summary>
    /// Default implementation of the IApiContext interface.
    /// </summary>
    public class EmptyApiContext : IApiContext
    {
        public string ConsoleHeader => string.Empty;
        public string DocumentHeader => string.Empty;
        /// <summary>
        /// Every getter builds a new object on each read, so changes made to one result are not
        /// seen by later reads.
        /// </summary>
        public ScriptFoundation.Services.IServiceProvider ServiceProvider => new ScriptFoundation.Services.ServiceProvider();
        public ISnippetContainer SnippetContainer => new SnippetContainer(new List<DirectoryInfo>(), new List<FileInfo>(), string.Empty);
        public IApiVersion Version => new ApiVersion(1, false);
        public ICollection<string> SearchPaths => new List<string>();

        public EmptyApiContext()
        {
        }

    }
}
