using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// One message of a mesh check, with the text shown for it.
    /// </summary>
    public class MeshCheckResultDetail : BodyCheckResultDetail
    {
        readonly MeshCheckResult parentResult;

        /// <summary>
        /// Returns null for messages with no display text.
        /// </summary>
        public static MeshCheckResultDetail Create(MeshCheckResult parentResult, CheckMessage checkMessage)
        {
            string text;
            if (!TryGetDisplayText(checkMessage, out text))
                return null;
            return new MeshCheckResultDetail(parentResult, checkMessage, text);
        }

        internal MeshCheckResultDetail(MeshCheckResult parentResult, CheckMessage checkMessage, string displayText)
            : base(null, checkMessage, displayText)
        {
            this.parentResult = parentResult;
        }

        public IMesh Mesh
        {
            get { return parentResult.Mesh; }
        }

        /// <summary>
        /// A mesh message refers to its mesh.
        /// </summary>
        public override ICollection<IEvaluation> GetReferencedObjects()
        {
            List<IEvaluation> list = new List<IEvaluation>();
            if (Mesh != null)
                list.Add(Mesh);
            return list;
        }
    }
}
