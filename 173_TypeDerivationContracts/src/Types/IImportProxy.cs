/*
 * Import proxies form a tree through Parent and Children; TryResolve takes an optional wait and
 * returns the type through its out parameter.
 */
using System;
using System.Collections.Generic;

namespace TypeDerivationContracts.Types
{
    public interface IImportProxy : IImportedType
    {
        ICollection<IImportProxy> Children { get; }
        Guid Id { get; }
        bool IsPackage { get; }
        IImportProxy Parent { get; }

        void Import();
        bool TryResolve(int? wait, out IParsedType type);
    }
}
