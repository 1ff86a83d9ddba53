using System.Collections.Generic;
using System.Reflection;

namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// An object that names its own script members and gives each one's type, for completion.
    /// </summary>
    public interface ITypeResolver
    {
        /// <summary>
        /// Gets the member names the object answers to.
        /// </summary>
        ICollection<string> MemberNames { get; }

        /// <summary>
        /// Gets whether the reflected members of the object's own type are hidden.
        /// </summary>
        bool HideOtherMembers { get; }

        /// <summary>
        /// Gives the type of the named member, or null when it has none.
        /// </summary>
        MemberInfo GetMemberType(string name);
    }
}
