/*
 * Holds the data one type-derivation step needs: the scope, document namespace, source location,
 * syntax node, service provider and a context kind. All of them are fixed at construction, and the
 * subclasses only add one value and pick the kind.
 */
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using System.Collections.Generic;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Contexts
{
    public class Context : IContext
    {
        public Context(IScope scope, IDocumentNamespace ns, ISourceLocation location, IServiceProvider provider, INode node, ContextType type)
        {
            Scope = scope;
            Namespace = ns;
            Location = location;
            Node = node;
            ServiceProvider = provider;
            ContextType = type;
            // Each context gets its own empty cache, so values stored here are never shared with
            // other contexts.
            PropertyCache = new Dictionary<string, object>();
        }

        public ContextType ContextType { get; }
        public ISourceLocation Location { get; }
        public IDocumentNamespace Namespace { get; }
        public INode Node { get; }
        public IDictionary<string, object> PropertyCache { get; }
        public IScope Scope { get; }
        public IServiceProvider ServiceProvider { get; }
    }
}
