/*
 * Caches one face point per nominal face and refreshes it on demand. DemandFacePoint builds an
 * entry when none exists, or rebuilds it when the face's update state has moved and its surface
 * type no longer matches. Update prunes entries that no longer fit their face.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public partial class NominalBody
    {
        private readonly Dictionary<INominalFace, FacePoint>
            facePoints = new Dictionary<INominalFace, FacePoint>();
        /// <summary>
        /// Update state of the face definition at the time the face's entry in facePoints was
        /// built; both dictionaries are written together.
        /// </summary>
        private readonly Dictionary<INominalFace, ObjectId>
            facePointUpdateStates = new Dictionary<INominalFace, ObjectId>();

        protected internal NominalBody(IEvalContext context, INominalBodyDef def)
            : base(context, def)
        {
        }

        internal IFacePoint DemandFacePoint(INominalFace face)
        {
            FacePoint facePoint = null;
            if (!this.facePoints.TryGetValue(face, out facePoint) ||
                this.facePointUpdateStates[face] != face.Definition.UpdateState)
            {
                // A changed update state alone keeps the cached point; it is replaced only when
                // the surface type differs, and a face without a face point caches null.
                if (facePoint == null || facePoint.SurfaceType != ((IHasSurface)((IDesignFace)face).ModelerFace).SurfaceType)
                {
                    if (facePoint != null)
                    {
                        facePoint.Delete();
                    }
                    facePoint = FacePoint.HasFacePoint(face) ? new FacePoint(face) : null;
                    this.facePoints[face] = facePoint;
                    this.facePointUpdateStates[face] = face.Definition.UpdateState;
                }
            }
            return facePoint;
        }

        public void Update()
        {
            using (var modifier = this.facePoints.GetModifier<INominalFace, FacePoint>())
            {
                foreach (var pair in this.facePoints)
                {
                    // Drops deleted faces, and faces where having a cached point disagrees with
                    // HasFacePoint, so the next DemandFacePoint call rebuilds them.
                    if (pair.Key.IsDeleted || FacePoint.HasFacePoint(pair.Key) == (pair.Value == null))
                    {
                        modifier.Remove(pair.Key);
                    }
                }
            }
        }
    }
}
