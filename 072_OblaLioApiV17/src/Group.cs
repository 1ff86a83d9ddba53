using System.Collections.Generic;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a group (a stored selection: a named selection or a named script parameter), as
    /// V16's is written.
    /// </summary>
    public class Group : DocObject
    {
        internal Group(IStoredSelection subject)
            : base(subject)
        {
        }

        internal static Group Wrap(IStoredSelection subject)
        {
            return (Group)DocObjectHelper.CreateWrapper(subject);
        }

        internal static IStoredSelection Unwrap(string argName, Group wrapper)
        {
            return (IStoredSelection)DocObject.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Makes a named selection of the members in the part (as V19's Group.Create); the name
        /// is trimmed and must not be empty, and the members must not be empty.
        /// </summary>
        public static Group Create(Part parent, string name, ICollection<IDocObject> members)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("name", name);
            name = name.Trim();
            if (name.Length == 0)
                throw new System.ArgumentException("The name must not be empty.", "name");
            Argument.ObjectIsNotNull("members", members);
            if (members.Count == 0)
                throw new System.ArgumentException("The collection must not be empty.", "members");
            return RemoteObject.Result<Group>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.IPart spacePart = (OblaLio.IPart)DocObject.Unwrap("parent", parent);
                ICollection<IEvaluation> memberObjects = DocObjectGeneral.Unwrap("members", members);
                return Wrap((IStoredSelection)OblaLio.NamedSelection.Create(StoredSelectionHelper.DemandStoredSelectionTable((IEvalSpace)spacePart), memberObjects, name));
            });
        }
    }
}
