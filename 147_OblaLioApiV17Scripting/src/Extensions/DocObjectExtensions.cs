namespace OblaLio.Api.V17.Scripting.Extensions
{
    /// <summary>
    /// Extension methods for document objects (as V23's).
    /// </summary>
    public static class DocObjectExtensions
    {
        /// <summary>
        /// The wrapper of the object's master (the object's own wrapper if it is no occurrence);
        /// null gives null.
        /// </summary>
        public static IDocObject GetMaster(this IDocObject obj)
        {
            if (obj == null)
                return null;
            return RemoteObject.Result<IDocObject>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => DocObjectHelper.CreateWrapper(Occurrence.GetMaster(DocObjectGeneral.Unwrap("obj", obj))));
        }
    }
}
