/*
 * Records one import's outcome (status, failure text, timings and body counts) as an XML report
 * and uses such reports to judge a journal replay step. Serialize and Deserialize move an instance
 * to and from a file through XmlSerializer. DetermineXMLValidationResult opens the golden file, or
 * the generated one if there is no golden file, and reads the name of its root element. An
 * ImportFileValidation root goes to EvaluateXMLValidationOutcome and a MeshReport root goes to
 * MeshReport's method of the same name. EvaluateXMLValidationOutcome then either checks the
 * generated report alone or compares it with the golden report, depending on the mode text from
 * the command line.
 */
using OblaLio.Geometry;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using OblaLio.Journal;
using System.Xml;

namespace OblaLio.Validation
{
    /// <summary>
    /// The member names are compared as text, ignoring case, against the command-line mode string;
    /// None and any unmatched text leave the incoming replay outcome unchanged.
    /// </summary>
    public enum ValidateMode
    {
        None,
        Generate,
        Validate
    };

    /// <summary>
    /// Success is 0, so a new or default instance reports Success until ImportStatus is set to
    /// Failure.
    /// </summary>
    public enum ValidationStatus : int
    {
        Success,
        Failure
    };

    public class ImportFileValidation
    {
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public ModelerCheckLevel CheckLevel
        {
            get { return modelerCheckLevel; }
            set { modelerCheckLevel = value; }
        }

        public double ImportTime
        {
            get { return importTime; }
            set { importTime = value; }
        }

        public double CheckTime
        {
            get { return checkTime; }
            set { checkTime = value; }
        }

        public string ImportName
        {
            get { return importName; }
            set { importName = value; }
        }

        public string ImportType
        {
            get { return importType; }
            set { importType = value; }
        }

        public ValidationStatus ImportStatus
        {
            get { return importStatus; }
            set { importStatus = value; }
        }

        public string FailureMessage
        {
            get { return failureMessage; }
            set { failureMessage = value; }
        }

        public int NumFileParts
        {
            get { return numFileParts; }
            set { numFileParts = value; }
        }

        public int NumFileBodies
        {
            get { return numFileBodies; }
            set { numFileBodies = value; }
        }

        public int NumClosedBodies
        {
            get { return numClosedBodies; }
            set { numClosedBodies = value; }
        }

        public int NumOpenBodies
        {
            get { return numOpenBodies; }
            set { numOpenBodies = value; }
        }

        public int NumNonManifoldBodies
        {
            get { return numNonManifoldBodies; }
            set { numNonManifoldBodies = value; }
        }

        public int NumInvalidBodies
        {
            get { return numInvalidBodies; }
            set { numInvalidBodies = value; }
        }

        public int NumCheckMessages
        {
            get { return numCheckMessages; }
            set { numCheckMessages = value; }
        }

        public ImportPartValidation[] PartsValidation
        {
            get { return partsValidation; }
            set { partsValidation = value; }
        }

        private int version;

        /// <summary>
        /// Gridded is kept unless a caller or a deserialized report supplies another level.
        /// </summary>
        private ModelerCheckLevel modelerCheckLevel = ModelerCheckLevel.Gridded;
        private double importTime;
        private double checkTime;
        /// <summary>
        /// Empty strings rather than null keep the Equals call in ValidationEquals from failing on
        /// a freshly constructed instance.
        /// </summary>
        private string importName = string.Empty;
        private string importType = string.Empty;
        private ValidationStatus importStatus;
        private string failureMessage = string.Empty;
        private int numFileParts;
        private int numFileBodies;
        private int numClosedBodies;
        private int numOpenBodies;
        private int numNonManifoldBodies;
        private int numInvalidBodies;
        private int numCheckMessages;
        private ImportPartValidation[] partsValidation;

        public ImportFileValidation() 
        {
            // XmlSerializer runs this constructor first, so a report without a Version element
            // reads back as version 1.
            Version = 1;
        }

        // overwrite at this point
        public static bool Serialize(string fileName, ImportFileValidation importFileValidation)
        {
            // Stays true only if creating, writing, flushing and closing all succeed; each failure
            // is traced and turns it false instead of throwing.
            bool result = true;

            // GetType() serializes the runtime type of the object, while Deserialize always reads
            // the base type.
            XmlSerializer importFileValidationSerializer = new XmlSerializer(importFileValidation.GetType());
            StreamWriter s = null;
            try
            {
                // File.CreateText replaces any existing file with the same name.
                s = File.CreateText(fileName);
                importFileValidationSerializer.Serialize(s, importFileValidation);
            }
            catch (Exception e)
            {
                result = false;
                Trace.WriteLine(e.Message);
            }
            // Flush and Close sit in separate try blocks so that a failed flush still lets the
            // close be attempted and the file handle be released.
            if (s != null)
            {
                try
                {
                    s.Flush();
                }
                catch (Exception e)
                {
                    result = false;
                    Trace.WriteLine(e.Message);
                }
                try
                {
                    s.Close();
                }
                catch (Exception e)
                {
                    result = false;
                    Trace.WriteLine(e.Message);
                }
            }
            return result;
        }

        //  Deserializes an Import Validation into an ImportFileValidation object
        public static ImportFileValidation Deserialize(string fileName)
        {
            // File-open and XML errors are not caught here and propagate to the caller.
            XmlSerializer importFileValidationValidation = new XmlSerializer(typeof(ImportFileValidation));
            using (StreamReader s = File.OpenText(fileName))
            {
                ImportFileValidation result = (ImportFileValidation)importFileValidationValidation.Deserialize(s);
                s.Close();
                return result;
            }
        }

        /// <summary>
        /// Two reports match when their names agree (case-sensitive), their statuses agree and
        /// their check-message counts agree; times and body counts may differ.
        /// </summary>
        private static bool ValidationEquals(ImportFileValidation importFileValidation1, ImportFileValidation importFileValidation2)
        {
            if (!importFileValidation1.ImportName.Equals(importFileValidation2.importName))
            { return false; }
            if (importFileValidation1.ImportStatus != importFileValidation2.ImportStatus)
            { return false; }
            if (importFileValidation1.numCheckMessages != importFileValidation2.numCheckMessages)
            { return false; }
            return true;
        }

        public static ReplayOutcome EvaluateXMLValidationOutcome(ref ReplayOutcome outcome, string validateOperationFromCommandLine,
            string goldenFile, string generatedFile, out string stringForLog)
        {
            // Returned empty when the step passes or when the mode is not recognised.
            stringForLog = string.Empty;

            bool goldenFileExists = false;
            bool generatedFileExists = false;
            if (File.Exists(goldenFile))
            {
                goldenFileExists = true;
            }
            if (File.Exists(generatedFile))
            {
                generatedFileExists = true;
            }

            // In Generate mode no golden file is needed: the generated report must exist and must
            // not say Failure. Example: a report with ImportStatus Failure and FailureMessage "bad
            // face" logs that message with the replaying step number and yields
            // VerificationFailed.
            if (validateOperationFromCommandLine.Equals(ValidateMode.Generate.ToString(), StringComparison.CurrentCultureIgnoreCase))
            {
                if (!generatedFileExists)
                {
                    stringForLog = string.Format("Validation error: step#{0}# during replay. {1}.", JournalManager.Instance.JournalReplayingStepNumber, "Import completely failed");
                    return ReplayOutcome.VerificationFailed;
                }
                else
                {
                    ImportFileValidation generatedImportFileValidation = ImportFileValidation.Deserialize(generatedFile);
                    if (generatedImportFileValidation.ImportStatus == ValidationStatus.Failure)
                    {
                        stringForLog = string.Format("Validation error: step#{0}# during replay. {1}.", JournalManager.Instance.JournalReplayingStepNumber, generatedImportFileValidation.FailureMessage);
                        return ReplayOutcome.VerificationFailed;
                    }
                    else
                    {
                        return ReplayOutcome.Success;
                    }
                }
            }
            else if (validateOperationFromCommandLine.Equals(ValidateMode.Validate.ToString(), StringComparison.CurrentCultureIgnoreCase))
            {
                // Validate mode needs both files: a missing golden file is checked first, then a
                // missing generated file, and either gives ValidationFileNotFound.
                if (goldenFileExists)
                {
                    if (generatedFileExists)
                    {
                        ImportFileValidation generatedImportFileValidation = ImportFileValidation.Deserialize(generatedFile);
                        ImportFileValidation goldenImportFileValidation = ImportFileValidation.Deserialize(goldenFile);
                        // On a mismatch the log uses the generated report's failure message, which
                        // may be empty when only the name or message count differs.
                        if (!ImportFileValidation.ValidationEquals(generatedImportFileValidation, goldenImportFileValidation))
                        {
                            stringForLog = string.Format("Validation error: step#{0} during replay. {1}.", JournalManager.Instance.JournalReplayingStepNumber, generatedImportFileValidation.FailureMessage + " ");
                            return ReplayOutcome.VerificationFailed;
                        }
                    }
                    else
                    {
                        stringForLog = string.Format("Generated validation file not found error: step#{0}# - cannot find {1}", JournalManager.Instance.JournalReplayingStepNumber, generatedFile);
                        return ReplayOutcome.ValidationFileNotFound;
                    }
                }
                else
                {
                    stringForLog = string.Format("Golden file not found error: step#{0}# - cannot find {1}", JournalManager.Instance.JournalReplayingStepNumber, goldenFile);
                    return ReplayOutcome.ValidationFileNotFound;
                }
            }
            // Reached when the mode matches neither name, or when Validate finds equal reports;
            // the caller's outcome is passed back unchanged.
            return outcome;
        }

        /// <summary>
        /// Entry point for a replay step: it keeps an earlier non-success outcome, otherwise finds
        /// a report file and hands it to the evaluator that matches the file's root element.
        /// </summary>
        public static ReplayOutcome DetermineXMLValidationResult(ref ReplayOutcome outcome, string validateOperationFromCommandLine,
                string goldenFile, string generatedFile, out string stringForLog)
        {
            stringForLog = string.Empty;

            // An earlier failure wins, and no validation file is read in that case.
            if (outcome != ReplayOutcome.Success) { return outcome; }

            string validationFile = string.Empty;
            // Only the golden file is inspected when both files exist; the generated file is used
            // just to find the root element when no golden file exists.
            if (File.Exists(goldenFile))
            {
                validationFile = goldenFile;
            }
            else if (File.Exists(generatedFile))
            {
                validationFile = generatedFile;
            }
            else
            {
                stringForLog = string.Format("Golden or Generated validation files not found error: step#{0}# - cannot find {1} or {2}", JournalManager.Instance.JournalReplayingStepNumber, goldenFile, generatedFile);
                return ReplayOutcome.ValidationFileNotFound;
            }

            if (!String.IsNullOrEmpty(validationFile))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the load fetches no external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                // A file that is not well-formed XML makes Load throw, and the exception goes to
                // the caller.
                doc.Load(validationFile);

                using (XmlNodeReader reader = new XmlNodeReader(doc))
                {
                    // Only the first element, the document root, decides the evaluator; the loop
                    // skips declarations, comments and whitespace before it.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "ImportFileValidation")
                            {
                                outcome = EvaluateXMLValidationOutcome(ref outcome, validateOperationFromCommandLine, goldenFile, generatedFile, out stringForLog);
                                break;
                            }
                            else if (reader.Name == "MeshReport")
                            {
                                // Example: with no golden file and a generated file whose root is
                                // MeshReport, the step is judged by MeshReport's evaluator rather
                                // than this class's.
                                outcome = MeshReport.EvaluateXMLValidationOutcome(ref outcome, validateOperationFromCommandLine, goldenFile, generatedFile, out stringForLog);
                                break;
                            }
                            // Any other root name ends the scan without evaluation, so the outcome
                            // stays Success and stringForLog stays empty.
                            break;
                        }
                    }
                }
            }
            return outcome;
        }
    }
}
