/*
 * Extends the shared context with a parsed type supplied for an assignment; the base is always
 * given ContextType.General, so callers tell this context apart by its class, not by its
 * ContextType.
 */
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Contexts
{
    public class AssignmentContext : Context
    {
        public AssignmentContext(IScope scope, IParsedType assignmentType, IDocumentNamespace ns, ISourceLocation location,
            IServiceProvider serviceProvider, INode node) : base(scope, ns, location, serviceProvider, node, TypeDerivationContracts.Contexts.ContextType.General)
        {
            AssignmentType = assignmentType;
        }

        public IParsedType AssignmentType { get; }
    }
}
