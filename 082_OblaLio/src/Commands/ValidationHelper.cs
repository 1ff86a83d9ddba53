/*
 * Writes validation data for a command into the journal. WriteValidation decides whether to write
 * at all. WriteXmlValidationInfo then builds a ValidationInfo from the evaluations and wraps its
 * summary and text in a JournalOutputItem. That item is written at once, or parked in the
 * journal's output buffer when the session is nested deeper than usual. The item emits its data as
 * one journal line, or as marker-bracketed chunks when the data is long. Small escaping helpers
 * and a ParamUV converter for XML double values sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    public static class ValidationHelper
    {
        public const string ValidationDisabledComment = "// Selection validation disabled";

        /// <summary>
        /// Precedence runs as follows: a running script always disables writing, then an explicit
        /// command-line value wins, and only otherwise is the user's journal setting used.
        /// </summary>
        public static bool WriteValidation
        {
            get
            {
                if (ScriptHelper.IsScriptRunning)
                    return false;
                if (CommandLine.Instance.JournalWriteValidation.HasValue)
                    return CommandLine.Instance.JournalWriteValidation.Value;
                var settings = UserSettings.Default.JournalSettings;
                return settings.WriteValidation;
            }
        }

        public static void WriteXmlValidationInfo(Type commandType, ICollection<IEvaluation> evals)
        {
            // When writing is disabled, a fixed marker comment is written in place of the data.
            if (!WriteValidation)
            {
                JournalManager.Instance.WriteToJournal(ValidationDisabledComment, null);
                return;
            }
            var valInfo = new ValidationInfo(evals, true);
            // Nothing is written when evaluations were given but produced no items; an empty
            // evaluation collection still produces output.
            if (valInfo.Items.Length == 0 && evals.Count > 0)
                return;
            var comment = "// Validation Summary: " + valInfo.Summary;
            var validationData = valInfo.ToString();
            var outputItem = new JournalOutputItem(comment, commandType.Name, validationData, evals);
            var session = (ISessionCore)Session.Current;
            // The allowed depth is one level higher while an API command runs. For example, at
            // nesting level 2 the item is written immediately during an API command but buffered
            // otherwise.
            if (session.NestingLevel >
                (session.ApiCommandIsInProgress ? 2 : 1))
                // Delay writing validation info when executing in query, defer to execution phase
            {
                // Clearing first leaves only the most recent deferred item in the buffer.
                JournalManager.Instance.OutputItemBuffer.Clear();
                JournalManager.Instance.OutputItemBuffer.Add(outputItem);
            }
            else
            {
                outputItem.Write();
            }
        }

        /// <summary>
        /// Only strings containing a double quote, comma or slash are percent-encoded, so "a,b"
        /// becomes "a%2Cb" while "ab" is returned unchanged.
        /// </summary>
        public static string EscapeForValidation(string orig)
        {
            if (orig == null)
                return null;
            return orig.Contains('\"') || orig.Contains(',') || orig.Contains('/')
                ? Uri.EscapeDataString(orig)
                : orig;
        }

        public static string UnescapeFromValidation(string orig)
        {
            if (orig == null)
                return null;
            // Decodes every percent sequence, whether or not the string was encoded.
            return Uri.UnescapeDataString(orig);
        }

        /// <summary>
        /// Stores a ParamUV as the two doubles U then V; arrays of any other length are left to the
        /// base converter.
        /// </summary>
        internal class ParamUVConverter : XmlDoubleValuesConverter<ParamUV>
        {
            public override IEnumerable<double> ConvertToDoubles(ParamUV value)
            {
                return Walk.Over(value.U, value.V);
            }

            public override bool TryConvertFromDoubles(double[] values, out ParamUV result)
            {
                if (values.Length == 2)
                {
                    result = new ParamUV(values[0], values[1]);
                    return true;
                }
                return base.TryConvertFromDoubles(values, out result);
            }
        }
        /// <summary>
        /// This helper class is necessary because otherwise the XmlCommand candidate creation that sometimes happens implicitly
        /// will add a comment to the journal, even when there wasn't one intended. Unfortunately, we don't have more detailed
        /// control over the candidate creation to prevent it from just arbitarily adding comments every time it's needed.
        /// </summary>
        public class JournalOutputItem : IJournalOutputItem
        {
            private readonly string comment;
            private readonly string typeName;
            private readonly string validationData;
            private readonly ICollection<IEvaluation> evals;

            public JournalOutputItem(string comment, string typeName, string validationData, ICollection<IEvaluation> evals = null)
            {
                this.comment = comment;
                this.typeName = typeName;
                this.validationData = validationData;
                this.evals = evals;
            }

            public void Write()
            {
                Write(comment, typeName, validationData, evals);
            }

            private static void Write(string comment, string typeName, string validationData, ICollection<IEvaluation> evals)
            {
                // A null or empty comment writes no comment line.
                if (!String.IsNullOrEmpty(comment))
                    JournalManager.Instance.WriteToJournal(comment, null);
                const int itemLength = 10000;
                // The split happens only above 10000 characters. Data of exactly 10000 is one
                // line, while 25000 gives BeginMarker, chunks of 10000, 10000 and 5000, then
                // EndMarker.
                bool multiCmd = validationData.Length > itemLength;

                var baseCommand = JournalManager.Instance.BuildJournalValidateHeader(typeName);
                Func<string> specialResults = null;
                // The special-results callback is created lazily, rebuilds the info from the
                // evaluations, and is passed only on the single-line path.
                if (
                    ApplicationHelper.Instance.SpecialResultsActive &&
                    evals != null &&
                    evals.Any(e => e is ISpecialResultsCalculation)
                    )
                    specialResults = () => new ValidationInfo(evals, true).ToString();
                if (multiCmd)
                {
                    var command = baseCommand + ";BeginMarker=null";
                    JournalManager.Instance.WriteToJournal(command, null);

                    for (int i = 0; i < validationData.Length; i+=itemLength)
                    {
                        var currentLength = Math.Min(itemLength, validationData.Length-i);
                        var data = validationData.Substring(i, currentLength);
                        command = baseCommand + String.Format(";\"{0}={1}\"", "ValidationInfo", data);
                        JournalManager.Instance.WriteToJournal(command, null);
                    }
                    command = baseCommand + ";EndMarker=null";
                    JournalManager.Instance.WriteToJournal(command, null);
                }
                else
                {
                    var command = baseCommand + String.Format(";\"{0}={1}\"", "ValidationInfo", validationData);
                    JournalManager.Instance.WriteToJournal(command, specialResults);
                }
            }
        }
    }
}
