/*
 * Context tagged ContextType.Member that implements IMemberContext. It stores the parsed type the
 * caller passes in, unchanged for the context's lifetime, beside the shared context data.
 */
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Contexts
{
    public class MemberContext : Context, IMemberContext
    {
        public MemberContext(IScope scope, IDocumentNamespace ns, ISourceLocation location, IServiceProvider serviceProvider, INode node, IParsedType type) : base(scope, ns, location, serviceProvider, node, TypeDerivationContracts.Contexts.ContextType.Member)
        {
            Type = type;
        }

        public IParsedType Type { get; }
    }
}
