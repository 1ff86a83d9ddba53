/*
 * Two read-only deletion flags, shared by IEvaluation and the interfaces built on it.
 */
namespace OblaLio
{
    public interface IDeleteStateProvider
    {
        bool IsDeleted { get; }
        bool IsDeletedOrDocumentRemoved { get; }
    }
}
