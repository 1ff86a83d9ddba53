/*
 * Declares the operations on a derived type: the types that assigning, calling or taking an
 * instance yield, and member listing and name lookup against a document namespace. It also covers
 * assignability checks and equality.
 */
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Types
{
    public interface IParsedType : IEquatable<IParsedType>
    {
        IList<IParsedType> AuxiliaryTypeInfo { get; }
        string Name { get; }

        IParsedType Assign();
        IParsedType Call();
        IDocumentation GetDocumentation();
        IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns);
        bool IsAssignableFrom(IParsedType other);
        IParsedType ResolveName(IDocumentNamespace ns, string name);
        IParsedType ToInstance();
    }
}
