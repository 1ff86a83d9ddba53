namespace OblaLio.Scripting
{
    /// <summary>
    /// A script block that holds a value once it has run (a variable or method block): callers read the value to
    /// find, for instance, the selection a block made.
    /// </summary>
    public interface IHasValueBlock
    {
        object __Value { get; }
    }
}
