using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A Python class: its bases, members and nested classes.
    /// </summary>
    public interface IPythonType : IParsedType
    {
        IList<IPythonType> BaseClasses { get; }

        /// <summary>
        /// Gets the __init__ method, or null when the class has none.
        /// </summary>
        IPythonFunctionBase Constructor { get; }

        IList<IParsedType> Decorators { get; }
        string Documentation { get; }
        ICollection<IPythonMember> Fields { get; }
        ICollection<IPythonFunctionBase> Methods { get; }
        ICollection<IPythonType> NestedTypes { get; }
        ICollection<IPythonMember> StaticFields { get; }
        ICollection<IPythonFunctionBase> StaticMethods { get; }

        /// <summary>
        /// Finds a member by name among the static or the instance members.
        /// </summary>
        IParsedType GetMember(string name, bool isStatic);

        /// <summary>
        /// Lists the static or the instance members.
        /// </summary>
        ICollection<IParsedType> GetMembers(bool isStatic);
    }
}
