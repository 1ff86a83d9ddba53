namespace OblaLio.ElroNia.Synchronization
{
    /// <summary>
    /// The changes of one kind of entity that a model synchronizer applies.
    /// </summary>
    public interface IMelmedexModelSynchronizationChangeSet
    {
    }
}
