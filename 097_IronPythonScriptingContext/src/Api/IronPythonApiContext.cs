/*
 * Holds the configuration for an IronPython scripting API: version, search paths, default
 * assemblies, set-up script, snippets and headers. It also holds a service provider loaded with
 * the editor services. The two constructors set the same values and differ only in how the set-up
 * script arrives, either as text or read from a file. The document header is adjusted on
 * assignment so that it starts as a Python comment or docstring.
 */
namespace IronPythonScriptingContext.Api
{
    using Intellisense;
    using ParameterInfo;
    using QuickInfo;
    using ScriptFoundation.Document;
    using ScriptFoundation.Services;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using global::ScriptingContext.Api;
    using global::ScriptingContext.Intellisense;
    using global::ScriptingContext.ParameterInfo;
    using global::ScriptingContext.QuickInfo;
    using global::ScriptingContext.Snippets;

    /// <summary>
    /// Represents the context information for an IronPython API
    /// </summary>
    public class IronPythonApiContext :
        IApiContext
    {
        #region Fields

        /// <summary>
        /// Backing store for DocumentHeader, written only through its setter.
        /// </summary>
        private string _documentHeader;

        #endregion

        #region Construction

        public IronPythonApiContext(IApiVersion version,
                ICollection<string> searchPaths,
                ICollection<Assembly> defaultAssemblies,
                string setUpScript,
                ISnippetContainer snippetContainer,
                string documentHeader,
                string consoleHeader)
        {
            Version = version;
            SearchPaths = searchPaths;
            DefaultAssemblies = defaultAssemblies;
            SetUpScript = setUpScript;
            // Null becomes an empty string so the setter's StartsWith calls have a string to test.
            // An empty header is stored as "# ".
            DocumentHeader = documentHeader ?? String.Empty;
            ConsoleHeader = consoleHeader;
            SnippetContainer = snippetContainer;
            // The provider must exist before InitializeServices registers into it, or that call
            // would dereference null.
            ServiceProvider = new ServiceProvider();
            InitializeServices();
        }

        public IronPythonApiContext(IApiVersion version,
                ICollection<string> searchPaths,
                ICollection<Assembly> defaultAssemblies,
                FileInfo setUpFile,
                ISnippetContainer snippetContainer,
                string documentHeader,
                string consoleHeader)
        {
            Version = version;
            SearchPaths = searchPaths;
            DefaultAssemblies = defaultAssemblies;
            DocumentHeader = documentHeader ?? String.Empty;
            ConsoleHeader = consoleHeader;
            SnippetContainer = snippetContainer;
            ServiceProvider = new ServiceProvider();
            InitializeServices();
            // If the file is null or missing, SetUpScript stays null. Any exception thrown while
            // reading is discarded with the same result.
            try {
                if(setUpFile != null && setUpFile.Exists)
                {
                    using(var reader = new StreamReader(setUpFile.FullName))
                    {
                        SetUpScript = reader.ReadToEnd();
                    }
                }
            } catch
            {
            }
        }

        #endregion

        #region Properties

        public string ConsoleHeader { get; }

        public ICollection<Assembly> DefaultAssemblies { get; }

        public string DocumentHeader
        {
            get { return _documentHeader; }
            private set
            {
                // Assigning the value already stored returns early, so a header that was prefixed
                // once is not prefixed again.
                if(_documentHeader == value)
                {
                    return;
                }

                // Text that already opens with a triple-quoted string or a hash is kept as it is.
                // Anything else gets "# " in front, so "Tools API" becomes "# Tools API".
                if(value.StartsWith("\"\"\"")
                    || value.StartsWith("'''")
                    || value.StartsWith("#"))
                {
                    _documentHeader = value;
                }
                else
                {
                    _documentHeader = "# " + value;
                }
            }
        }

        public ICollection<string> SearchPaths { get; }

        public ScriptFoundation.Services.IServiceProvider ServiceProvider { get; }

        public string SetUpScript { get; }

        public ISnippetContainer SnippetContainer { get; }

        public IApiVersion Version { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Registers one instance each of the intellisense, quick info, parameter info and scope
        /// providers under their interfaces. Both constructors call it right after the provider is
        /// created.
        /// </summary>
        private void InitializeServices()
        {
            ServiceProvider.RegisterService<IIntellisenseProvider>(new IntellisenseProvider());
            ServiceProvider.RegisterService<IQuickInfoProvider>(new QuickInfoProvider());
            ServiceProvider.RegisterService<IParameterInfoProvider>(new ParameterInfoProvider());
            ServiceProvider.RegisterService<IScopeProvider>(new ScopeProvider());
        }

        #endregion
    }
}
