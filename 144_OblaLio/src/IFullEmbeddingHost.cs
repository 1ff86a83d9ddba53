/*
 * Embedding host with a settable journal file name and a call that inserts script text for a file.
 */
namespace OblaLio
{
    public interface IFullEmbeddingHost
    {
        string AimJournalFilename { get; set; }

        bool InsertScriptText(string filename, string script);
    }
}
