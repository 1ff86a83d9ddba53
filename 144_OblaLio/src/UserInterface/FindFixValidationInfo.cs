using System;
using System.Reflection;
using OblaLio.Journal;
using OblaLio.Xml.Serialization;

namespace OblaLio.UserInterface
{
    [Serializable]
    public class FindFixValidationInfo
    {
        // Problem Area
        int count;

        // dummy private ctor for serialization
        private FindFixValidationInfo() { }

        internal FindFixValidationInfo(System.Collections.Generic.ICollection<IProblemArea> problemAreas)
        {
            // Only the number of problem areas is stored, so two runs compare equal whenever their
            // counts match, even if the areas differ.
            this.count = problemAreas.Count;
        }

        public int Count
        {
            get { return count; }
            // The setter is needed so the serializer can restore the count during replay.
            set { count = value; }
        }

        /// <summary>
        /// Serialize this instance of FindFixValidationInfo to a string.
        /// </summary>
        public override string ToString()
        {
            return XmlNoNamespaceWriter.ToXmlString(this, null);
        }

        /// <summary>
        /// Deserialize a string into an instance of FindFixValidationInfo.
        /// </summary>
        public static FindFixValidationInfo FromString(string s)
        {
            try
            {
                XmlSerializer<FindFixValidationInfo> serializer = new XmlSerializer<FindFixValidationInfo>();
                // Unknown attributes, elements and nodes are ignored so that records written with
                // extra context can still be read. Only malformed XML or an unreadable count will
                // fail.
                serializer.UnknownAttribute += serializer_UnknownAttribute;
                serializer.UnknownElement += serializer_UnknownElement;
                serializer.UnknownNode += serializer_UnknownNode;

                return XmlNoNamespaceWriter.FromXmlString(s, serializer);
            }
            catch (Exception ex)
            {
                // The step number in the caption tells the user where in the journal the bad
                // record sits. The inner exception message is added below because the outer one
                // from XML reading usually gives only a position.
                string caption = "An error occurred while reading validation data from the journal file at line " + JournalManager.Instance.JournalReplayingStepNumber;
                string text = ex.Message;
                if (ex.InnerException != null)
                {
                    text += "\n\n";
                    text += ex.InnerException.Message;
                }

                // During regression runs a modal dialog would block the unattended replay, so the
                // error is logged instead.
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    UITaskDialog.MessageBox(
                        null,
                        Assembly.GetEntryAssembly().GetName().Name,
                        caption,
                        text,
                        TaskDialogButtons.OK,
                        TaskDialogIcon.Error);
                }
                else
                    JournalManager.LogValidationError(caption);
            }
            // Reached only after the catch block has reported the error, so callers must treat
            // null as a failed read rather than as zero problem areas.
            return null;
        }

        static void serializer_UnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
        {
        }

        static void serializer_UnknownElement(object sender, System.Xml.Serialization.XmlElementEventArgs e)
        {
            //dont do anything for unknown Element. Even when we serialize the Journal the
            //elements that are serialized are context dependent, so that
            //the xml of a journal file with an expected run in regression has different elements
            //than running the same journal with an actual run.
            //Hence unknown element will always be found when deseralizing.
        }

        static void serializer_UnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
        {
        }

        /// <summary>
        /// Compare validation results.  Compare all of the information gathered by FindProblemAreas in one run to the information 
        /// gathered in another run of the same journal.  Generate a list of information from the two results that indicates whether
        /// the problem area information matches or differs.
        /// </summary>
        /// <param name="actualInfo">Validation information from a FindProblemAreas command.</param>
        /// <param name="expectedInfo">Validation information from a different FindProblemAreas command to be compared with current command.</param>
        /// <returns>FixValidationResults object contain whether there were any errors found.</returns>
        public static FixValidationResults Compare(FindFixValidationInfo actualInfo, FindFixValidationInfo expectedInfo)
        {
            return new FixValidationResults(actualInfo, expectedInfo);
        }
    }
}
