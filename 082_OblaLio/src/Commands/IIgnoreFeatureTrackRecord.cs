namespace OblaLio.Commands
{
    /// <summary>
    /// Marks a command whose runs feature tracking does not record while Ignore is true.
    /// </summary>
    public interface IIgnoreFeatureTrackRecord
    {
        bool Ignore { get; }
    }
}
