using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the thin-wall (offset) relationships of faces.
    /// </summary>
    public static class ThinCommandHelper
    {
        /// <summary>
        /// The offset relationships that hold the faces (thin walls made by thickening or offset),
        /// each with the first of the faces found in it.
        /// </summary>
        public static IDictionary<IOffsetRelationship, INominalFace> GetSelectedThinFaceRelationships(IEnumerable<INominalFace> faces)
        {
            var result = new Dictionary<IOffsetRelationship, INominalFace>();
            if (faces == null)
                return result;
            foreach (INominalFace face in faces.Where(f => f != null && !f.IsDeleted))
            {
                INominalFace master = Occurrence.GetMaster(face);
                IPart part = master.Parent.Parent;
                foreach (IOffsetRelationship relationship in part.GetFaceRelationships<IOffsetRelationship>(master))
                {
                    if (!relationship.IsDeleted && !result.ContainsKey(relationship))
                        result.Add(relationship, face);
                }
            }
            return result;
        }
    }
}
