namespace OblaLio
{
    /// <summary>
    /// Marks objects that the script history tracker leaves out.
    /// </summary>
    public interface IIgnoreHistoryTrack
    {
    }
}
