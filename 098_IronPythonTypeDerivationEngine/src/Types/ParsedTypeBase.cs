/*
 * Provides a shared base for parsed types. It stores a name and a list of auxiliary type entries
 * that starts out empty, and it bases equality and hashing on the runtime type plus the name.
 * Subclasses supply assignment, call, documentation, member lookup, name resolution and instance
 * conversion. Assignability converts both sides to instances, finds their common base, and
 * compares class types.
 */
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public abstract class ParsedTypeBase : IParsedType, IEquatable<IParsedType>, IEquatable<ParsedTypeBase>
    {
        protected ParsedTypeBase(string name)
        {
            Name = name;
            AuxiliaryTypeInfo = new List<IParsedType>();
        }

        public IList<IParsedType> AuxiliaryTypeInfo { get; }
        public virtual string Name { get; }

        public abstract IParsedType Assign();

        public abstract IParsedType Call();

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requiring an exact runtime-type match keeps two different subclasses with the same
            // name from comparing equal.
            if (obj.GetType() != GetType())
                return false;
            return Equals((ParsedTypeBase) obj);
        }

        public virtual bool Equals(IParsedType other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (other.GetType() != GetType())
                return false;
            return Name == other.Name;
        }

        /// <summary>
        /// Compares names only; the object overload above performs the runtime-type check before it
        /// delegates here.
        /// </summary>
        public bool Equals(ParsedTypeBase other)
        {
            if (other == null)
                return false;
            return string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public abstract IDocumentation GetDocumentation();

        public bool IsAssignableFrom(IParsedType other)
        {
            // Both sides are turned into instances first, and a null other passes null to the
            // common-base lookup.
            var commonBase = HelperTypes.TypeHelper.GetCommonBaseParsedType(ToInstance(), other?.ToInstance());

            var typeOfThis = (IEquatable<IParsedType>) TypeDerivationContracts.HelperTypes.TypeHelpers.GetClassType(this);
            var typeOfOther = TypeDerivationContracts.HelperTypes.TypeHelpers.GetClassType(commonBase);

            // This type is assignable from the other when its class type equals the class type of
            // the common base, and the result is false when this has no class type.
            return typeOfThis?.Equals(typeOfOther) ?? false;
        }

        public abstract IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns);

        public abstract IParsedType ResolveName(IDocumentNamespace ns, string name);

        public abstract IParsedType ToInstance();
    }
}
