using System;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A .NET enum type.
    /// </summary>
    public interface IReflectedEnumType : IParsedType
    {
        Type EnumType { get; }
        /// <summary>
        /// Gets the enum value's field, or null for the enum type itself.
        /// </summary>
        FieldInfo FieldInfo { get; }
    }
}
