using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A command that keeps the map from the objects it created to the objects they came from: the feature
    /// track records these progenitors on the active block before the new block is inserted.
    /// </summary>
    public interface ICreatedMapTrackerCommand
    {
        IProgenitorInfo Progenitors { get; }
    }
}
