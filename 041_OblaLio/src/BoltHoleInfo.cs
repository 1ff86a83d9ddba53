/*
 * Holds the head and tail geometry of one bolt hole: the point, edge loop and faces at each end,
 * plus a blind flag. The constructor stores its arguments as given, except that a null blind tail
 * point or null blind face collection falls back to the ordinary tail value, so the blind
 * properties are set even for a through hole.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class BoltHoleInfo
    {
        public BoltHoleInfo(
            bool isBlindHole,
            Geometry.Point3D headPoint,
            Geometry.Point3D tailPoint,
            Geometry.Point3D? tailPointBlind,
            ICollection<INominalEdge> headEdgeLoop,
            ICollection<INominalEdge> tailEdgeLoop,
            ICollection<INominalFace> headFaces,
            ICollection<INominalFace> tailFace,
            ICollection<INominalFace> tailFaceBlind)
        {
            IsBlind = isBlindHole;
            HeadPoint = headPoint;
            TailPoint = tailPoint;
            TailPointBlind = tailPointBlind ?? tailPoint;
            HeadEdgeLoop = headEdgeLoop;
            TailEdgeLoop = tailEdgeLoop;
            HeadFaces = headFaces;
            TailFaces = tailFace;
            // Only the blind collection falls back, so a null tailFace leaves both TailFaces and
            // TailFacesBlind null.
            TailFacesBlind = tailFaceBlind ?? tailFace;
        }

        public ICollection<INominalEdge> HeadEdgeLoop { get; set; }
        public ICollection<INominalFace> HeadFaces { get; set; }
        public Geometry.Point3D HeadPoint { get; set; }
        public ICollection<INominalEdge> TailEdgeLoop { get; set; }
        public ICollection<INominalFace> TailFaces { get; set; }
        public Geometry.Point3D TailPoint { get; set; }
        public Geometry.Point3D TailPointBlind { get; set; }
        public ICollection<INominalFace> TailFacesBlind { get; set; }
        public bool IsBlind { get; set; }
    }
}
