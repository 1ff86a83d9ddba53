using OblaLio.Geometry;

namespace OblaLio.Section
{
    /// <summary>
    /// One piece of the curve in which a section plane cuts a face of the master body. The pieces
    /// of a face that lie on one curve share a Track and are told apart by Fragment, counted along
    /// that curve; all pieces of a track are trimmed on the same curve object.
    /// </summary>
    public sealed class SectionCut
    {
        private readonly ITrimmedCurve geometry;
        private readonly ObjectId<INominalFaceDef> faceId;
        private readonly int track;
        private readonly int fragment;

        internal SectionCut(ITrimmedCurve geometry, ObjectId<INominalFaceDef> faceId, int track, int fragment)
        {
            this.geometry = geometry;
            this.faceId = faceId;
            this.track = track;
            this.fragment = fragment;
        }

        /// <summary>
        /// The cut curve, in the master body's space.
        /// </summary>
        public ITrimmedCurve Geometry
        {
            get { return geometry; }
        }

        /// <summary>
        /// The face of the master body that the plane cuts.
        /// </summary>
        public ObjectId<INominalFaceDef> FaceId
        {
            get { return faceId; }
        }

        public int Track
        {
            get { return track; }
        }

        public int Fragment
        {
            get { return fragment; }
        }

        /// <summary>
        /// Null when the context holds no face of that id any more.
        /// </summary>
        public INominalFace GetFace(IEvalContext context)
        {
            return context.GetEvaluation(faceId.Id) as INominalFace;
        }

        public override string ToString()
        {
            return string.Format("{0}: Face={1}, Track={2}, Fragment={3}", base.ToString(), faceId, track, fragment);
        }
    }
}
