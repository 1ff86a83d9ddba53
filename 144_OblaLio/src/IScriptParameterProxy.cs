namespace OblaLio
{
    /// <summary>
    /// The script parameter proxy of a stored selection: a named script parameter proxy with its own definition.
    /// </summary>
    public interface IScriptParameterProxy : INamedScriptParameterProxy
    {
        new IScriptParameterProxyDef Definition { get; }
    }
}
