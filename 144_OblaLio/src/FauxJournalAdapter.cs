/*
 * Journal adapter that reports itself as lightweight and whose TabChange journal step does
 * nothing.
 */
using OblaLio.Journal;

namespace OblaLio
{
    internal class FauxJournalAdapter : IJournalAdapter
    {
        public bool IsLightweight => true;

        [JournalMethod("TabChange")]
        public void OnJournalStepTabChange(string tabName)
        {
        }
    }
}
