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
    }
}
