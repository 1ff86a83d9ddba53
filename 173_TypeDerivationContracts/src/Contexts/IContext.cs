using ScriptFoundation.Services;
using ScriptFoundation.Source;
using System.Collections.Generic;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Contexts
{
    /// <summary>
    /// What the type derivation found at one location of a script: the kind of context, the node and scope it
    /// stands in, the document's namespace and the services to ask about it. Intellisense, quick info and
    /// parameter info start from it.
    /// </summary>
    public interface IContext
    {
        /// <summary>
        /// Gets the kind of context at the location.
        /// </summary>
        ContextType ContextType { get; }
        /// <summary>
        /// Gets the location the context was asked for.
        /// </summary>
        ISourceLocation Location { get; }
        /// <summary>
        /// Gets the namespace of the document the location lies in.
        /// </summary>
        IDocumentNamespace Namespace { get; }
        /// <summary>
        /// Gets the node the location lies in.
        /// </summary>
        INode Node { get; }
        /// <summary>
        /// Gets values worked out for this context, kept by name so they are worked out once.
        /// </summary>
        IDictionary<string, object> PropertyCache { get; }
        /// <summary>
        /// Gets the scope the location lies in.
        /// </summary>
        IScope Scope { get; }
        /// <summary>
        /// Gets the services that answer for this context.
        /// </summary>
        IServiceProvider ServiceProvider { get; }
    }
}
