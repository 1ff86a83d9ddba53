namespace OblaLio.Api.V16
{
    /// <summary>
    /// A grouped set of document objects (a named selection), as V19's Group wraps a stored
    /// selection.
    /// </summary>
    public class Group : DocObject
    {
        internal Group(IStoredSelection subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The name of the stored selection.
        /// </summary>
        public string Name
        {
            get { return Unwrap("this", this).GetName(true); }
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
