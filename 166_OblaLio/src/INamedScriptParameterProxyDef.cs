namespace OblaLio
{
    /// <summary>
    /// Definition of a script parameter proxy (<see cref="INamedScriptParameterProxy"/>).
    /// </summary>
    public interface INamedScriptParameterProxyDef : IDefinition, System.ICloneable
    {
    }
}
