namespace OblaLio.Scripting
{
    /// <summary>
    /// A block the run manager steps through: an expression block runs itself, any other runs through the scripting
    /// environment as a "<name>.__Run()" script.
    /// </summary>
    public interface IExecutableBlock : IBlockBase
    {
        IBlockResult __Run();
    }
}
