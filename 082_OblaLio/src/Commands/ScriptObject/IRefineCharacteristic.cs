namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A refine characteristic over objects of type T that weighs how well an object matches it
    /// (the move-imprint-edges commands sum the weights to pick the best face).
    /// </summary>
    public interface IRefineCharacteristic<T> : OblaLio.IRefineCharacteristic
    {
        ISmartVariableMatch<T> GetMatch(T obj);
    }
}
