namespace OblaLio.Commands
{
    /// <summary>A named selection whose objects are forced to share their topology.</summary>
    public interface IForceShareNSProblemArea : ISharedProblemArea
    {
        /// <summary>The name of the named selection.</summary>
        string Name { get; }
    }
}
