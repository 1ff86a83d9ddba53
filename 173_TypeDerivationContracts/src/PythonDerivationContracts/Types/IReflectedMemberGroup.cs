using System.Collections.Generic;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// The .NET members (overloads, or generic types of one name) under one name.
    /// </summary>
    public interface IReflectedMemberGroup : IMemberGroup
    {
        /// <summary>
        /// Gets the first member; the group is never empty.
        /// </summary>
        MemberInfo First { get; }
        ICollection<MemberInfo> MemberInfos { get; }

        /// <summary>
        /// Gives the type of the group's method as called.
        /// </summary>
        IParsedType GetMethodInfo();
        /// <summary>
        /// Gives each overload's type.
        /// </summary>
        ICollection<IParsedType> GetOverloads();
    }
}
