namespace OblaLio
{
    /// <summary>
    /// The scripter of a physics (simulation) run: the feature track does not take its script as a failed
    /// record when it is empty, and does not let manual commands change the past while it tracks.
    /// </summary>
    public interface IPhysicsScripter : IScripter
    {
    }
}
