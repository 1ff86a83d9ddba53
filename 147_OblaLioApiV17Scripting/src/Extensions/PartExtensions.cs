namespace OblaLio.Api.V17.Scripting.Extensions
{
    /// <summary>
    /// Extension methods for parts (as V16's).
    /// </summary>
    public static class PartExtensions
    {
        /// <summary>
        /// The name of the part as the user sees it, read from its master, so every occurrence of
        /// the part reports the same name (the document's name for the main part).
        /// </summary>
        public static string GetName(this IPart part)
        {
            Argument.ObjectIsNotNull("part", part);
            return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => OblaLio.Part.GetPartName((OblaLio.IPart)DocObject.Unwrap("part", part.Master), true));
        }
    }
}
