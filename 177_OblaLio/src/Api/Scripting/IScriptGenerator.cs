namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// Writes the script of one kind of recorded command for one API version: the lines that prepare it
    /// (pre-script) and the line that runs it.
    /// </summary>
    public interface IScriptGenerator
    {
        /// <summary>
        /// Records what the command's script needs before it runs (its selection, its variables).
        /// </summary>
        void GeneratePreScript(IScripter scripter);

        /// <summary>
        /// Brings the recorded pre-script up to date with the command's current state.
        /// </summary>
        void UpdatePreScript(IScripter scripter);

        /// <summary>
        /// The script that runs the command; null or empty when there is none.
        /// </summary>
        string GenerateScript(IScripter scripter);
    }
}
