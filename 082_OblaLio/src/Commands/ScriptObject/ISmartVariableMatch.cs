namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A smart variable match on an object of type T.
    /// </summary>
    public interface ISmartVariableMatch<T> : OblaLio.ISmartVariableMatch
    {
    }
}
