using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Check result for one mesh: its message details and error and warning counts. CompareTo
    /// puts meshes with more problems first.
    /// </summary>
    public class MeshCheckResult : IComparable
    {
        readonly IMesh mesh;
        readonly int errorCount;
        readonly int warningCount;
        string meshName;
        readonly List<MeshCheckResultDetail> details = new List<MeshCheckResultDetail>();

        public MeshCheckResult(IMesh mesh, IList<CheckMessage> messages)
        {
            this.mesh = mesh;
            foreach (CheckMessage message in messages)
            {
                MeshCheckResultDetail detail = MeshCheckResultDetail.Create(this, message);
                if (detail == null)
                    continue;
                details.Add(detail);
                if (message.MessageType == CheckMessageType.Error)
                    errorCount++;
                else if (message.MessageType == CheckMessageType.Warning)
                    warningCount++;
            }
        }

        public IMesh Mesh { get { return mesh; } }

        public string MeshName
        {
            get
            {
                if (meshName == null)
                    meshName = CaptionHelper.GetName(mesh, true);
                return meshName;
            }
        }

        public ICollection<MeshCheckResultDetail> Details
        {
            get { return CollectionHelper.AsReadOnly(details); }
        }

        public int ErrorCount { get { return errorCount; } }

        public int WarningCount { get { return warningCount; } }

        /// <summary>
        /// More errors first, then more warnings, then mesh name.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            MeshCheckResult other = obj as MeshCheckResult;
            if (other == null)
                return 1;
            if (ErrorCount != other.ErrorCount)
                return other.ErrorCount - ErrorCount;
            if (WarningCount != other.WarningCount)
                return other.WarningCount - WarningCount;
            return CompareNames(other);
        }

        public int CompareNames(MeshCheckResult other)
        {
            return StringLogicalComparer.Compare(MeshName, other.MeshName);
        }
    }
}
