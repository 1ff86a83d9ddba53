/*
 * Records what an import produced and turns it into a validation report. AddPartInfo is called
 * once per loaded part: it wraps each body in an ImportBodyInformation, appends the part to
 * FileParts and counts the bodies in NumFileBodies. The body check results (CheckStatus,
 * CheckMessages) and the ImportTime and CheckTime values are set through their properties before
 * WriteValidationData runs. WriteValidationData then walks FileParts in order and builds one
 * ImportBodyValidation per body and one ImportPartValidation per part. It sums their counters into
 * an ImportFileValidation and serializes that to a file.
 */
using System.Collections.Generic;
using Journal = OblaLio.Journal;

using System.Xml.Serialization;
using OblaLio.Modeler;

namespace OblaLio.Validation
{
    /// <summary>
    /// One imported body with the outcome of its check. CheckStatus starts false and CheckMessages
    /// starts null. WriteValidationData reads a null message list as no messages and ignores
    /// CheckStatus when no check level was chosen.
    /// </summary>
    public class ImportBodyInformation
    {
        ISolidBody solidBody;
        public ISolidBody SolidBody
        {
            get { return solidBody; }
            set { solidBody = value; }
        }

        bool checkStatus;
        public bool CheckStatus
        {
            get { return checkStatus; }
            set { checkStatus = value; }
        }

        List<string> checkMessages;
        public List<string> CheckMessages
        {
            get { return checkMessages; }
            set { checkMessages = value; }
        }
    }

    /// <summary>
    /// One loaded part and the bodies it produced, built by AddPartInfo. PartStatus is the load
    /// flag passed to AddPartInfo, and a single false value makes the whole report fail.
    /// </summary>
    public class ImportPartInformation
    {
        /// <summary>
        /// Starts as an empty list, so AddPartInfo can add bodies without creating the list first.
        /// </summary>
        private List<ImportBodyInformation> partBodies = new List<ImportBodyInformation>();

        bool partStatus;
        public bool PartStatus
        {
            get { return partStatus; }
            set { partStatus = value; }
        }
        string partName;
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }

        public List<ImportBodyInformation> PartBodies
        {
            get { return partBodies; }
            set { partBodies = value; }
        }
    }

    /// <summary>
    /// Accumulates the parts of one imported file across AddPartInfo calls and writes them out as a
    /// report. The stored file name supplies only the file-name part of ImportName in that report.
    /// </summary>
    public class ImportFileInformation
    {
        readonly private string importFileName;
        readonly private FileTypes importFileType;
        private List<ImportPartInformation> fileParts = new List<ImportPartInformation>();

        public ImportFileInformation(string fileName, FileTypes fileType)
        {
            importFileName = fileName;
            importFileType = fileType;
        }

        /// <summary>
        /// Both times start at 0.0 and are copied unchanged into the report, so a caller that never
        /// sets them reports zero.
        /// </summary>
        double importTime = 0.0;
        public double ImportTime
        {
            get { return importTime; }
            set { importTime = value; }
        }

        double checkTime = 0.0;
        public double CheckTime
        {
            get { return checkTime; }
            set { checkTime = value; }
        }

        bool partStatus;
        public bool PartStatus
        {
            get { return partStatus; }
            set { partStatus = value; }
        }

        string partName;
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }

        /// <summary>
        /// Running count of bodies over all AddPartInfo calls. WriteValidationData sums its own
        /// body total from the parts instead of reading this value, so the two agree only if the
        /// PartBodies lists are not changed afterwards.
        /// </summary>
        int numFileBodies = 0;
        public int NumFileBodies
        {
            get { return numFileBodies; }
            set { numFileBodies = value; }
        }

        public List<ImportPartInformation> FileParts
        {
            get { return fileParts; }
            set { fileParts = value; }
        }

        /// <summary>
        /// Adds one part per call and keeps the call order in FileParts. An empty bodies collection
        /// still adds a part with no bodies; that part counts toward NumFileParts and, if
        /// loadStatus is false, still fails the import. Calling this twice with the same name adds
        /// two separate parts.
        /// </summary>
        public void AddPartInfo(string loadName, bool loadStatus, ICollection<ISolidBody> bodies)
        {
            ImportPartInformation partInfo = new ImportPartInformation();
            partInfo.PartName = loadName;
            foreach (var body in bodies)
            {
                ImportBodyInformation bodyInfo = new ImportBodyInformation();
                bodyInfo.SolidBody = body;
                partInfo.PartBodies.Add(bodyInfo);
                // Incremented once per body, so after parts with 3 and 2 bodies NumFileBodies is
                // 5.
                this.NumFileBodies++;
            }
            partInfo.PartStatus = loadStatus;
            FileParts.Add(partInfo);
        }

        /// <summary>
        /// Writes the validation report of this import (an <see cref="ImportFileValidation"/>) to
        /// fileName: the times, the file's parts and bodies with their topology counts and the
        /// messages of the body check run at checkLevel, and the totals. The import fails when a
        /// part did not load or, if bodies were checked, a body failed its check. With no check
        /// (ModelerCheckLevel.None) every body counts as valid. Returns false if the file could not
        /// be written.
        /// </summary>
        public bool WriteValidationData(string fileName, ModelerCheckLevel checkLevel, FileTypes fileType)
        {
            // With ModelerCheckLevel.None no body check ran, so the stored body check results are
            // disregarded below.
            bool bodiesChecked = checkLevel != ModelerCheckLevel.None;
            ImportFileValidation fileValidation = new ImportFileValidation();
            fileValidation.CheckLevel = checkLevel;
            fileValidation.ImportTime = ImportTime;
            fileValidation.CheckTime = CheckTime;
            // Only the name and extension go into the report, and a null stored name becomes an
            // empty string before it reaches GetFileName.
            fileValidation.ImportName = System.IO.Path.GetFileName(importFileName ?? string.Empty);
            fileValidation.ImportType = fileType.ToString();

            bool allPartsLoaded = true;
            List<ImportPartValidation> partsValidation = new List<ImportPartValidation>();
            foreach (ImportPartInformation partInfo in FileParts)
            {
                // Logical AND across parts: one part with PartStatus false makes allPartsLoaded
                // false for good. With no parts at all it stays true.
                allPartsLoaded &= partInfo.PartStatus;
                ImportPartValidation partValidation = new ImportPartValidation();
                partValidation.PartName = partInfo.PartName ?? string.Empty;

                List<ImportBodyValidation> bodiesValidation = new List<ImportBodyValidation>();
                foreach (ImportBodyInformation bodyInfo in partInfo.PartBodies)
                {
                    ImportBodyValidation bodyValidation = new ImportBodyValidation();
                    // When bodiesChecked is false this is true for every body. When it is true the
                    // stored result is copied, so a body that was never given a result counts as
                    // invalid.
                    bodyValidation.CheckStatus = !bodiesChecked || bodyInfo.CheckStatus;
                    ISolidBody body = bodyInfo.SolidBody;
                    // A null or deleted body keeps the ImportBodyValidation defaults: zero faces
                    // and edges, closed and manifold. It is therefore counted below as a closed,
                    // manifold body.
                    if (body != null && !body.IsDeleted)
                    {
                        bodyValidation.NumBodyFaces = body.Faces.Count;
                        bodyValidation.NumBodyEdges = body.Edges.Count;
                        bodyValidation.BodyIsClosed = body.IsClosedBody;
                        bodyValidation.BodyIsManifold = body.IsManifold;
                    }
                    // The list is copied to an array for the report. A null list becomes an empty
                    // array, so NumCheckMessages is 0 rather than failing on Length.
                    bodyValidation.CheckMessages = bodyInfo.CheckMessages == null ? new string[0] : bodyInfo.CheckMessages.ToArray();
                    bodyValidation.NumCheckMessages = bodyValidation.CheckMessages.Length;

                    partValidation.NumPartBodies++;
                    // Every body lands in exactly one of the closed and open counters, so
                    // NumClosedBodies plus NumOpenBodies equals NumPartBodies.
                    if (bodyValidation.BodyIsClosed)
                        partValidation.NumClosedBodies++;
                    else
                        partValidation.NumOpenBodies++;
                    if (!bodyValidation.BodyIsManifold)
                        partValidation.NumNonManifoldBodies++;
                    if (!bodyValidation.CheckStatus)
                        partValidation.NumInvalidBodies++;
                    partValidation.NumCheckMessages += bodyValidation.NumCheckMessages;
                    bodiesValidation.Add(bodyValidation);
                }
                partValidation.BodiesValidation = bodiesValidation.ToArray();

                // Part totals are added into the file totals only after the part is complete, so
                // each file count is the sum over all parts.
                fileValidation.NumFileBodies += partValidation.NumPartBodies;
                fileValidation.NumClosedBodies += partValidation.NumClosedBodies;
                fileValidation.NumOpenBodies += partValidation.NumOpenBodies;
                fileValidation.NumNonManifoldBodies += partValidation.NumNonManifoldBodies;
                fileValidation.NumInvalidBodies += partValidation.NumInvalidBodies;
                fileValidation.NumCheckMessages += partValidation.NumCheckMessages;
                partsValidation.Add(partValidation);
            }
            fileValidation.NumFileParts = partsValidation.Count;
            fileValidation.PartsValidation = partsValidation.ToArray();

            // Success needs every part loaded and no invalid body. For example, all parts loaded
            // with 5 bodies and 1 failing its check gives Failure with the message "1 of 5 bodies
            // failed the check.". A load failure takes precedence, and its message is used even if
            // bodies also failed.
            fileValidation.ImportStatus = allPartsLoaded && fileValidation.NumInvalidBodies == 0 ? ValidationStatus.Success : ValidationStatus.Failure;
            if (!allPartsLoaded)
                fileValidation.FailureMessage = "A part of the file did not load.";
            else if (fileValidation.NumInvalidBodies > 0)
                fileValidation.FailureMessage = string.Format("{0} of {1} bodies failed the check.", fileValidation.NumInvalidBodies, fileValidation.NumFileBodies);

            // The result of ImportFileValidation.Serialize is returned as the success of the whole
            // write.
            return ImportFileValidation.Serialize(fileName, fileValidation);
        }
    }

    /// <summary>
    /// One body's entry in the serialized report, filled by WriteValidationData.
    /// </summary>
    public class ImportBodyValidation
    {
        bool checkStatus;
        public bool CheckStatus
        {
            get { return checkStatus; }
            set { checkStatus = value; }
        }
        int numBodyFaces;
        public int NumBodyFaces
        {
            get { return numBodyFaces; }
            set { numBodyFaces = value; }
        }
        int numBodyEdges;
        public int NumBodyEdges
        {
            get { return numBodyEdges; }
            set { numBodyEdges = value; }
        }

        /// <summary>
        /// Closed and manifold default to true, so a body whose topology was never read is reported
        /// as closed and manifold.
        /// </summary>
        bool bodyIsClosed = true;
        public bool BodyIsClosed
        {
            get { return bodyIsClosed; }
            set { bodyIsClosed = value; }
        }

        bool bodyIsManifold = true;
        public bool BodyIsManifold
        {
            get { return bodyIsManifold; }
            set { bodyIsManifold = value; }
        }

        int numCheckMessages;
        public int NumCheckMessages
        {
            get { return numCheckMessages; }
            set { numCheckMessages = value; }
        }
        string[] checkMessages;
        public string[] CheckMessages
        {
            get { return checkMessages; }
            set { checkMessages = value; }
        }
    }

    /// <summary>
    /// One part's entry in the report. Its counters start at zero and are incremented once per body
    /// by WriteValidationData, and PartName defaults to empty rather than null.
    /// </summary>
    public class ImportPartValidation
    {
        string partName = string.Empty;
        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }
        int numPartBodies;
        public int NumPartBodies
        {
            get { return numPartBodies; }
            set { numPartBodies = value; }
        }
        int numClosedBodies;
        public int NumClosedBodies
        {
            get { return numClosedBodies; }
            set { numClosedBodies = value; }
        }

        int numOpenBodies;
        public int NumOpenBodies
        {
            get { return numOpenBodies; }
            set { numOpenBodies = value; }
        }

        int numNonManifoldBodies;
        public int NumNonManifoldBodies
        {
            get { return numNonManifoldBodies; }
            set { numNonManifoldBodies = value; }
        }

        int numInvalidBodies;
        public int NumInvalidBodies
        {
            get { return numInvalidBodies; }
            set { numInvalidBodies = value; }
        }
        int numCheckMessages;
        public int NumCheckMessages
        {
            get { return numCheckMessages; }
            set { numCheckMessages = value; }
        }
        ImportBodyValidation[] bodiesValidation;
        public ImportBodyValidation[] BodiesValidation
        {
            get { return bodiesValidation; }
            set { bodiesValidation = value; }
        }
    }
}
