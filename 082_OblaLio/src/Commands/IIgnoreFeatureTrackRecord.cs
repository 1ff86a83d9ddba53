namespace OblaLio.Commands
{
    /// <summary>
    /// Marks a command whose runs feature tracking does not record.
    /// </summary>
    public interface IIgnoreFeatureTrackRecord
    {
    }
}
