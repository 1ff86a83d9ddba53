namespace OblaLio
{
    /// <summary>
    /// Definition of a script group proxy (<see cref="INamedScriptGroupProxy"/>).
    /// </summary>
    public interface INamedScriptGroupProxyDef : IDefinition, System.ICloneable
    {
    }
}
