using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using IronPythonTypeDerivationEngine.Documentation;

using JetBrains.Annotations;

using PythonDerivationContracts.Types;

using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    /// <summary>
    ///     A type representing a python member.
    /// </summary>
    [SuppressMessage("ReSharper", "CommentTypo")]
    public sealed class PythonMemberType : ParsedTypeBase, IPythonMember
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PythonMemberType" /> class.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        /// <param name="type">
        ///     The type.
        /// </param>
        /// <param name="documentation">
        ///     The documentation.
        /// </param>
        /// <param name="isStatic">
        ///     A value indicating whether this is a static member.
        /// </param>
        public PythonMemberType([NotNull] string name, [CanBeNull] IParsedType type, [CanBeNull] string documentation = null, bool isStatic = true)
            : base(name)
        {
            IsStatic = isStatic;
            // Assign, Call, members, name lookup and ToInstance all pass through to this type;
            // when it is null every one of them returns null.
            InnerType = type;
            Documentation = documentation;
        }

        /// <inheritdoc />
        public string Documentation { get; }

        /// <inheritdoc />
        public IParsedType InnerType { get; }

        /// <inheritdoc />
        public bool IsStatic { get; }

        /// <inheritdoc />
        public static bool operator ==(PythonMemberType left, IParsedType right) => Equals(left, right);

        /// <inheritdoc />
        public static bool operator !=(PythonMemberType left, IParsedType right) => !Equals(left, right);

        /// <inheritdoc />
        public override IParsedType Assign() => InnerType?.Assign();

        /// <inheritdoc />
        public override IParsedType Call() => InnerType?.Call();

        /// <inheritdoc />
        public bool Equals(PythonMemberType other)
        {
            if (other == null)
            {
                return false;
            }

            // Members are equal when the base check passes and their inner types are equal, null
            // included; IsStatic and Documentation play no part.
            return base.Equals(other) && Equals(InnerType, other.InnerType);
        }

        /// <inheritdoc />
        public override bool Equals(IParsedType other) => base.Equals(other) && Equals((PythonMemberType)other);

        /// <inheritdoc />
        public override bool Equals(object obj) => base.Equals(obj) && Equals((PythonMemberType)obj);

        /// <inheritdoc />
        public override IDocumentation GetDocumentation() => new FieldDocumentation(Name, Documentation, InnerType?.Name, null, true);

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) => InnerType?.GetMembers(ns);

        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name) => InnerType?.ResolveName(ns, name);

        /// <inheritdoc />
        public override IParsedType ToInstance() => InnerType?.ToInstance();
    }
}
