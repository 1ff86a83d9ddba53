using IronPythonTypeDerivationEngine.HelperTypes;

using JetBrains.Annotations;

using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using PythonDerivationContracts.Types;

using ScriptFoundation.Source;

using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
    /// <summary>
    ///     A declaration scope presenting a scope that wraps a class statement.
    /// </summary>
    [PublicAPI]
    public class ClassScope : DeclarationScope, IClassScope
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ClassScope" /> class.
        /// </summary>
        /// <param name="documentNamespace">
        ///     The document namespace.
        /// </param>
        /// <param name="parent">
        ///     The parent.
        /// </param>
        /// <param name="span">
        ///     The span.
        /// </param>
        /// <param name="source">
        ///     The source lines.
        /// </param>
        /// <param name="name">
        ///     The name.
        /// </param>
        /// <param name="offset">
        ///     The offset.
        /// </param>
        public ClassScope(
            [NotNull] IDocumentNamespace documentNamespace,
            [NotNull] IScope parent,
            ISourceSpan span,
            [NotNull] string[] source,
            string name,
            string offset)
            : base(documentNamespace, parent, span, source, name, offset) { }

        /// <inheritdoc />
        public IClassStatement Class => Declaration as IClassStatement;
    }
}
