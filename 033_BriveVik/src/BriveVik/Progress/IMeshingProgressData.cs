/*
 * Records progress messages per part and topology reference, and clears a part's messages.
 */
namespace BriveVik.Progress
{
    public interface IMeshingProgressData
    {
        void UpdateProgressForPart(uint partId, uint topoRefId, string message);
        int ClearPartProgressData(uint partId);
    }
}
