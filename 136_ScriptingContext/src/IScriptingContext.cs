using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptingContext.Api;
using System;
using System.Collections.Generic;

namespace ScriptingContext
{
    /// <summary>
    /// Defines the base interface for scripting operations.
    /// </summary>
    public interface IScriptingContext
    {
        /// <summary>
        /// Adds a new api context to the list.
        /// </summary>
        /// <param name="context">The context to add.</param>
        /// <param name="isDefault">True if the context should be the default context.</param>
        void AddApiContext(IApiContext context, bool isDefault);

        /// <summary>
        /// Adds a new comment path for comment detection.
        /// </summary>
        /// <param name="path">The file path to add.</param>
        void AddCommentPath(string path);

        /// <summary>
        /// Creates a new interpreter instance with the given api features.
        /// </summary>
        /// <param name="context">The api context that specifies the features to add to the interpreter.</param>
        /// <param name="initializeCompleteCallback">The callback to be fired when initialization is complete.</param>
        IInterpreter CreateNewInterpreter(IApiContext context, Action<IScriptResult> initializeCompleteCallback);

        /// <summary>
        /// Gets a list of api contexts supported by the scripting context.
        /// </summary>
        IList<IApiContext> ApiContexts { get; }

        /// <summary>
        /// Gets or sets the api reflector for the system.  Used for resolving files based on name.
        /// </summary>
        IFileToApiReflector ApiReflector { get; set; }

        /// <summary>
        /// Gets or sets the file path for the command bindings file.
        /// </summary>
        string CommandBindingsPath { get; set; }

        /// <summary>
        /// Gets or sets the default api context.
        /// </summary>
        IApiContext DefaultApiContext { get; set; }
    }
}
