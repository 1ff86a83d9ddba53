namespace OblaLio
{
    /// <summary>
    /// An evaluation that the feature track does not track: creating, changing or removing it is no change
    /// to the history (the feature track lets a command through and records no roll back for it).
    /// </summary>
    public interface IUntracked
    {
    }
}
