namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// The extension forms of ScriptingHelper's code writers that the script generators call.
    /// </summary>
    public static class ScriptingHelperExtensions
    {
        /// <summary>
        /// The Python spelling of the value: "True" or "False".
        /// </summary>
        public static string GenerateCodeForBoolean(this bool thing)
        {
            return ScriptingHelper.GenerateCodeForBoolean(thing);
        }
    }
}
