using System.Collections.Generic;

using JetBrains.Annotations;

using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    /// A type representing a cast of a variable <see cref="AssumedType"/> to a new type <see cref="CastedType"/>.
    /// <remarks>This odd construct is to support IF THIS THEN THAT logic.</remarks>
    /// </summary>
    public sealed class TypeCast : ITypeCast
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeCast"/> class.
        /// </summary>
        /// <param name="assumedType">
        /// The assumed Type of the assignment or cast.
        /// </param>
        /// <param name="casted">
        /// The casted Type of the assignment or cast.
        /// </param>
        public TypeCast([NotNull] IParsedType assumedType, [NotNull] IParsedType casted)
        {
            AssumedType = assumedType;
            // The cast target is always kept in instance form; when the target has none, the
            // assumed type is used, so CastedType is never null for a non-null assumed type.
            CastedType = casted.ToInstance() ?? assumedType;
            AuxiliaryTypeInfo = new List<IParsedType>();
        }

        /// <inheritdoc />
        public IParsedType AssumedType { get; }

        /// <inheritdoc />
        public IList<IParsedType> AuxiliaryTypeInfo { get; }

        /// <inheritdoc />
        public IParsedType CastedType { get; set; }

        /// <inheritdoc />
        public IParsedType InnerType => AssumedType;

        /// <inheritdoc />
        public IParsedType InstanceType => InnerType;

        /// <inheritdoc />
        public string Name => AssumedType.Name + " (casted: " + CastedType.Name + ")";

        /// <inheritdoc />
        public IParsedType Assign() => this;

        /// <inheritdoc />
        public IParsedType Call() => this;

        /// <inheritdoc />
        public bool Equals(IParsedType other)
        {
            if (other is ITypeCast cast)
            {
                // Equality looks at both sides of the cast, so the same variable cast to two
                // different types gives two distinct values.
                return Equals(cast.AssumedType, AssumedType) && Equals(cast.CastedType, CastedType);
            }

            return false;
        }

        /// <inheritdoc />
        public IDocumentation GetDocumentation() => CastedType.GetDocumentation();

        /// <inheritdoc />
        public IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) => CastedType.GetMembers(ns);

        /// <inheritdoc />
        public bool IsAssignableFrom(IParsedType other) => CastedType.IsAssignableFrom(other);

        /// <inheritdoc />
        public IParsedType ResolveName(IDocumentNamespace ns, string name) => CastedType.ResolveName(ns, name);

        /// <inheritdoc />
        public IParsedType ToInstance() => this;
    }
}
