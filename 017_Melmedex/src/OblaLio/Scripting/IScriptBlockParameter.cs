namespace OblaLio.Scripting
{
    /// <summary>
    /// A parameter of a script block (the block parameter that owns a script parameter): a parameter container
    /// whose own moniker is tracked for dependencies, and which is either an input or an output of its block.
    /// </summary>
    public interface IScriptBlockParameter : IScriptBlockParameterBase
    {
        bool IsOutput { get; }
    }
}
