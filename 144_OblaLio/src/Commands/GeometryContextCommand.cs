namespace OblaLio.Commands
{
    /// <summary>
    /// The commands that change geometry in a context; gives the name a command shows for the
    /// number of objects it changes.
    /// </summary>
    public abstract class GeometryContextCommand
    {
        /// <summary>
        /// The singular name for one object, the plural name for any other count (the plural
        /// name may hold {0} for the count).
        /// </summary>
        public static string BuildCommandName(string singularName, string pluralName, int count)
        {
            if (count == 1 || string.IsNullOrEmpty(pluralName))
                return singularName;
            return pluralName.Contains("{0}") ? string.Format(pluralName, count) : pluralName;
        }
    }
}
