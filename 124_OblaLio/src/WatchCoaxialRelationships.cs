/*
 * Wraps a change to a part in a disposable scope. On construction it collects the part's coaxial
 * face groups and updates each one. On disposal it recomputes those same groups against the faces
 * reported as changed. A using block around an edit therefore runs the coaxial update when the
 * block ends.
 */
using System.Collections.Generic;
using System.Security.Permissions;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using SC = OblaLio.Serialization;

namespace OblaLio
{
    public class WatchCoaxialRelationships : Disposable
    {
        private readonly IPart part;
        private readonly ICollection<ICoaxialFaceGroup> groups;
        private readonly ICollection<INominalFace> changedNomFaces;
        public WatchCoaxialRelationships(IPart part, ICollection<INominalFace> changedNomFaces)
        {
            this.part = part;
            this.changedNomFaces = changedNomFaces;
            groups = FaceGroupHelper.GetGroups<ICoaxialFaceGroup>(part);
            foreach (ICoaxialFaceGroup group in groups)
            {
                ((IEvaluation)group).Update();
            }
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Uses the group collection captured at construction, so groups created during the
                // scope are not included. The finally block still runs the base disposal if this
                // update throws.
                CoaxialFaceGroup.UpdateCoaxials(part, groups, changedNomFaces);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
