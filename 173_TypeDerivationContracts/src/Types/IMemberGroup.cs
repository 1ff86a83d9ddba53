using System.Collections.Generic;

namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// Several members under one name (overloads), seen as one type.
    /// </summary>
    public interface IMemberGroup : IParsedType
    {
        /// <summary>
        /// Gives the type of each member of the group.
        /// </summary>
        ICollection<IParsedType> GetGroupMembers();
    }
}
