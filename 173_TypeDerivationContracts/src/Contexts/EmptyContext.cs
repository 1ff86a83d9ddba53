using System.Collections.Generic;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Contexts
{
    /// <summary>
    /// No context: where nothing can be offered (a member access on something without members).
    /// It names no node, scope or namespace.
    /// </summary>
    public class EmptyContext : IContext
    {
        public ContextType ContextType => ContextType.None;

        public ISourceLocation Location => new NullLocation();

        public IDocumentNamespace Namespace => null;

        public INode Node => null;

        public IDictionary<string, object> PropertyCache { get; } = new Dictionary<string, object>();

        public IScope Scope => null;

        public IServiceProvider ServiceProvider => null;
    }
}
