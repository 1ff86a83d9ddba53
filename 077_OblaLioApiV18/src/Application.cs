namespace OblaLio.Api.V18
{
    /// <summary>
    /// The application, as V19's Application, with the members the V18 add-ins use.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Whether the licence of the given name is held (the program's own licence check).
        /// </summary>
        public static bool CheckLicense(string name)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => global::OblaLio.ApplicationManager.Application.CheckLicense(name));
        }
    }
}
