using System.Collections.Generic;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A .NET member (type, method, property, field...) found by reflection.
    /// </summary>
    public interface IReflectedMemberInfo : IParsedType
    {
        /// <summary>
        /// Gets the reflected member.
        /// </summary>
        MemberInfo MemberInfo { get; }

        /// <summary>
        /// Gives what a call of the member calls: a type's constructors, else the member itself.
        /// </summary>
        IParsedType GetMethodInfo();

        /// <summary>
        /// Whether the member can be called with arguments of these types (as a method's).
        /// </summary>
        bool AreParametersValid(IList<IParsedType> parameterTypes);
    }
}
