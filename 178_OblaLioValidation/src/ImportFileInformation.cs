using System.Collections.Generic;
using Journal = OblaLio.Journal;

using System.Xml.Serialization;
using OblaLio.Modeler;

namespace OblaLio.Validation
{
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

    public class ImportPartInformation
    {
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
        /// Adds one part with an entry for each of its bodies, and adds the body count to the
        /// file-wide NumFileBodies. That total spans every part added so far, and calling this
        /// twice for the same part counts its bodies twice.
        /// </summary>
        public void AddPartInfo(string loadName, bool loadStatus, ICollection<ISolidBody> bodies)
        {
            ImportPartInformation partInfo = new ImportPartInformation();
            partInfo.PartName = loadName;
            foreach (var body in bodies)
            {
                // Only the body is filled in here. CheckStatus stays false and CheckMessages stays
                // null until a later check sets them.
                ImportBodyInformation bodyInfo = new ImportBodyInformation();
                bodyInfo.SolidBody = body;
                partInfo.PartBodies.Add(bodyInfo);
                this.NumFileBodies++;
            }
            partInfo.PartStatus = loadStatus;
            FileParts.Add(partInfo);
        }
    }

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
        /// A body counts as closed and manifold until a check finds otherwise.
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

    public class ImportPartValidation
    {
        /// <summary>
        /// Starts empty rather than null, so a part with no name still serializes a PartName
        /// element.
        /// </summary>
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
