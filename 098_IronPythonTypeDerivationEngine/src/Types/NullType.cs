/*
 * Models Python's None as a parsed type on which every operation returns the same object.
 * Assigning, calling, converting to an instance or resolving any name returns the object itself,
 * it lists no members, and it accepts assignment from any type.
 */
using IronPythonTypeDerivationEngine.Documentation;
using System.Collections.Generic;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class NullType : IParsedType
    {
        #region Public Properties

        public IList<IParsedType> AuxiliaryTypeInfo => new List<IParsedType>();

        public string Name => "Null";

        #endregion Public Properties

        #region Public Methods

        public IParsedType Assign()
        {
            return this;
        }

        public IParsedType Call()
        {
            return this;
        }

        public bool Equals(IParsedType other)
        {
            // Any NullType instance and a null reference both count as equal, so every None value
            // compares equal to every other.
            return other is NullType || other == null;
        }

        public IDocumentation GetDocumentation()
        {
            // The documentation is titled "None", the Python spelling, while Name returns "Null";
            // all of its flags are false.
            return new ClassDocumentation("None", null, null, false, false, false, false, false);
        }

        public IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            return new List<INamedTypeProxy>();
        }

        public bool IsAssignableFrom(IParsedType other)
        {
            return true;
        }

        public IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return this;
        }

        public IParsedType ToInstance()
        {
            return this;
        }

        #endregion Public Methods
    }
}
