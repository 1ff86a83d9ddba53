/*
 * Keeps its own name-to-span-table map for declarations made inside a comprehension, so names
 * bound there are found first and shadow outer names. AddDeclaration records each declaration in
 * the shared base, then routes it by kind to the matching DocumentNamespace processing method,
 * which fills the local map. GetType and ResolveType look in that map through the parent
 * DocumentNamespace before falling back to the base lookup.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;

using ScriptFoundation.Source;

using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
    /// <summary>
    ///     A special inner document namespace only meeting listlike comprehensions purpose.
    /// </summary>
    [PublicAPI]
    public class ComprehensionInnerDocumentNamespace : SharedInnerDocumentNamespace
    {
        /// <summary>
        /// Maps each name bound inside the comprehension to its span table of type proxies; written
        /// only through AddDeclaration and read only by FindType.
        /// </summary>
        private readonly Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> _scope;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ComprehensionInnerDocumentNamespace" /> class.
        /// </summary>
        /// <param name="parent">
        ///     The parent namespace.
        /// </param>
        public ComprehensionInnerDocumentNamespace([NotNull] IPythonDocumentNamespace parent)
            : base(parent) => _scope = new Dictionary<string, INonOverlappingSpanTable<ITypeProxy>>();

        /// <inheritdoc />
        public override void AddDeclaration(IDeclaration declaration)
        {
            // The base is updated first, so the declaration is registered there even when the
            // switch below throws for an unsupported kind.
            base.AddDeclaration(declaration);
            switch (declaration)
            {
                case IAssignmentStatement assignment:
                    DocumentNamespace.ProcessAssignment(assignment, _scope, this);
                    break;
                case IForAssignmentStatement forAssignment:
                    DocumentNamespace.ProcessForAssignment(forAssignment, _scope, this);
                    break;
                case IClassStatement cs:
                    DocumentNamespace.ProcessClass(cs, _scope, this);
                    break;
                case IMethodStatement method:
                    DocumentNamespace.ProcessMethod(method, _scope, this);
                    break;
                case IParameterExpression parameter:
                    DocumentNamespace.ProcessParameter(parameter, _scope, this);
                    break;
                // Only assignments, for-assignments, classes, methods and parameters are accepted;
                // any other kind throws after the base has already recorded it.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(declaration));
            }
        }

        /// <inheritdoc />
        public override IParsedType GetType(string name, ISourceLocation location)
        {
            // Local bindings win: a name found in the comprehension's own map is returned without
            // asking the base namespace.
            var found = FindType(name);

            if (found != null)
            {
                return found;
            }

            // The location is used only by the base lookup; the local lookup ignores it.
            return base.GetType(name, location);
        }

        /// <inheritdoc />
        public override IParsedType ResolveType(string name) => GetType(name, null);

        /// <summary>
        /// Returns null when the name is not bound locally or when the parent is not a
        /// DocumentNamespace, because the span-table lookup is only reached through that class.
        /// </summary>
        private IParsedType FindType(string name)
        {
            if (!_scope.TryGetValue(name, out var table))
            {
                return null;
            }

            if (Parent is DocumentNamespace docns)
            {
                // The null first argument and the true flag are passed as they stand to the
                // parent's lookup over this comprehension's table.
                return docns.FindType(null, table, true);
            }

            return null;
        }
    }
}
