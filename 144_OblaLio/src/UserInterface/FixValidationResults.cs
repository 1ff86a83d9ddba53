/*
 * Compares how many objects a find-and-fix validation pass detected with how many it expected, and
 * reports a mismatch. A failure means only that the two counts differ. The message method returns
 * an empty string when the counts match, so callers can treat an empty string as no error.
 */
using System;
using OblaLio.Journal;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Collects results of a validation session.
    /// </summary>
    public class FixValidationResults
    {
        private readonly FindFixValidationInfo actualInfo;
        private readonly FindFixValidationInfo expectedInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actualInfo"></param>
        /// <param name="expectedInfo"></param>
        public FixValidationResults(FindFixValidationInfo actualInfo,
                                    FindFixValidationInfo expectedInfo)
        {
            this.actualInfo = actualInfo;
            this.expectedInfo = expectedInfo;
        }
        public int ActualCount { get { return actualInfo.Count; } }
        public int ExpectedCount { get { return expectedInfo.Count; } }

        /// <summary>
        /// For example, an expected count of 3 and an actual count of 3 gives false, while counts
        /// of 3 and 2 give true.
        /// </summary>
        public bool AnyFailures { get { return (ActualCount != ExpectedCount) ? true : false; } }

        /// <summary>
        /// A brief message describing the error, which includes expected vs. actual values
        /// </summary>
        public string GenerateBriefErrorMessage()
        {
            string msg = String.Format("Validation error: step#{0}# while detecting problem areas:\n",
                JournalManager.Instance.JournalReplayingStepNumber);

            // With 3 expected and 2 found, this adds "Expected 3 objects, but 2 were found" after
            // the step header.
            if (ActualCount != ExpectedCount)
            {
                msg += String.Format("Expected {0} objects, but {1} were found\n", ExpectedCount, ActualCount);
                return msg;
            }

            return string.Empty;
        }
    };

}
