namespace OblaLio
{
    /// <summary>
    /// The script execution proxy of a stored selection: a named script group proxy whose definition holds the
    /// script it runs.
    /// </summary>
    public interface IScriptExecutionProxy : INamedScriptGroupProxy
    {
        new IScriptExecutionProxyDef Definition { get; }
    }
}
