namespace OblaLio
{
    /// <summary>
    /// Marks a tool that a running script drives: while one is active, scripting is disabled and
    /// setting another tool replaces it instead of pushing over it.
    /// </summary>
    public interface IScriptTool
    {
    }
}
