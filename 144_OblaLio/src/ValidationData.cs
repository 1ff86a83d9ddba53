/*
 * Holds two values of one reference type side by side, as plain get/set properties; both are null
 * until assigned.
 */
using OblaLio.TranslatorUtilities;
using OblaLio.Journal;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ValidationData<T> where T : class
    {
        // Information from running a script.
        private T actualInfo = default;
        public T ActualInfo
        {
            get => actualInfo;
            set => actualInfo = value;
        }

        // Information from a journal.
        private T journalInfo = default;
        public T JournalInfo
        {
            get => journalInfo;
            set => journalInfo = value;
        }
    }
}
