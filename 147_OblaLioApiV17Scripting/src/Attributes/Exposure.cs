namespace OblaLio.Scripting.Attributes
{
    /// <summary>
    /// How far a scripting class is exposed to scripts (ScriptingAttribute.Exposure).
    /// </summary>
    public enum Exposure
    {
        /// <summary>
        /// Published for every script.
        /// </summary>
        Public = 0,

        /// <summary>
        /// For the program's own generated scripts, left out of the published API.
        /// </summary>
        Internal = 1,
    }
}
