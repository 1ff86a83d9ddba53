namespace OblaLio.Scripting
{
    /// <summary>
    /// A method block of a feature track (a tool's method, made by the block factory's CreateMethodBlock): a block
    /// with a value whose numbers can be forced to doubles; the flag is set before its script, and is carried over
    /// when a tool block is made again from the same script.
    /// </summary>
    public interface IMethodBlock : IHasValueBlock
    {
        bool __ForceDouble { get; set; }
    }
}
