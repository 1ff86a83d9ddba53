namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Gives the script environment that is active in the current session's scripting context.
    /// </summary>
    internal static class ScriptEnvironment
    {
        public static IScriptEnvironment ActiveEnvironment
        {
            get { return InnerScriptEnvironment.Wrap(UserInterface.Session.Current.ScriptingContext.ActiveEnvironment); }
        }
    }
}
