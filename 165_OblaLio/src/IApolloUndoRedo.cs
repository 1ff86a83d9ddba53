/*
 * Declares a snapshot-style undo contract: a named IApolloUndoData payload, plus members to back
 * up, read and restore from such a payload.
 */
namespace OblaLio
{
    public interface IApolloUndoData
    {
        string Name { get; set; }
    }

    public interface IApolloUndoRedo
    {
        IApolloUndoData BackedUpData { get; }

        IApolloUndoData GetUndoData();

        void BackupApolloData();

        void RestoreApolloData(IApolloUndoData backedupData);
    }
}
