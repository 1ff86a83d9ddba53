using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Chamfer faces: faces whose chamfer info (the left and right setbacks) is held as a face
    /// attribute of their master part, keyed by the master face.
    /// </summary>
    public static partial class Chamfer3DHelper
    {
        /// <summary>
        /// The chamfer info of the face, or null when the face (or its body or part) is missing or
        /// deleted or has none.
        /// </summary>
        public static IChamferInfo GetChamferInfo(INominalFace nomFace)
        {
            return GetChamferInfo(nomFace, false);
        }

        /// <summary>
        /// Whether the face holds chamfer info.
        /// </summary>
        public static bool IsChamferFace(INominalFace nomFace)
        {
            return GetChamferInfo(nomFace) != null;
        }

        /// <summary>
        /// Whether two setbacks are the same length, within the length accuracy.
        /// </summary>
        public static bool EqualSetbacks(double setback1, double setback2)
        {
            return Accuracy.EqualLengths(setback1, setback2);
        }

        /// <summary>
        /// Sets the left setback of the face's chamfer info, which is made when the face has none.
        /// </summary>
        public static void SetLeftSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.LeftSetback = setback;
        }

        /// <summary>
        /// Sets the right setback of the face's chamfer info, which is made when the face has none;
        /// a right setback equal to the left one reads back as symmetric.
        /// </summary>
        public static void SetRightSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.RightSetback = setback;
        }

        /// <summary>
        /// The side faces of a chamfer face: the two faces it was cut between, across its two side
        /// edges. Empty when the face holds no chamfer info or its side edges are not found.
        /// </summary>
        public static ICollection<INominalFace> TryGetSideFaces(INominalFace nomFace)
        {
            List<INominalFace> sideFaces = new List<INominalFace>();
            INominalEdge leftEdge, rightEdge;
            INominalFace leftFace, rightFace;
            ILine sharpLine;
            if (IsChamferFace(nomFace) && TryGetSides(nomFace, out leftEdge, out leftFace, out rightEdge, out rightFace, out sharpLine))
            {
                sideFaces.Add(leftFace);
                sideFaces.Add(rightFace);
            }
            return sideFaces;
        }

        /// <summary>
        /// Sets the setbacks of the face's chamfer info to the distances of its side edges from
        /// the line where its side faces meet, after the face or its side faces have moved. The
        /// side whose distance is nearer the stored left setback stays the left one. Nothing is
        /// changed when the face holds no chamfer info or its side edges are not found.
        /// </summary>
        public static void UpdateChamferInfo(INominalFace nomFace)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace);
            INominalEdge edge1, edge2;
            INominalFace face1, face2;
            ILine sharpLine;
            if (chamferInfo == null || !TryGetSides(nomFace, out edge1, out face1, out edge2, out face2, out sharpLine))
                return;
            double setback1 = GetSetback(edge1, sharpLine);
            double setback2 = GetSetback(edge2, sharpLine);
            double left = chamferInfo.EffectiveLeftSetback;
            double right = chamferInfo.EffectiveRightSetback;
            if (System.Math.Abs(setback1 - left) + System.Math.Abs(setback2 - right) >
                System.Math.Abs(setback2 - left) + System.Math.Abs(setback1 - right))
            {
                double swap = setback1;
                setback1 = setback2;
                setback2 = swap;
            }
            chamferInfo.LeftSetback = setback1;
            chamferInfo.RightSetback = setback2;
        }

        private static double GetSetback(INominalEdge sideEdge, ILine sharpLine)
        {
            Point3D point = sideEdge.ModelerEdge.MidPoint;
            return Point3D.GetDistanceOfTwoPoints(point, sharpLine.ProjectPoint(point).Point);
        }

        /// <summary>
        /// The side edges of a planar chamfer face: two parallel line edges whose neighbouring
        /// faces are planes meeting in a line parallel to them (the sharp edge the chamfer replaced).
        /// </summary>
        private static bool TryGetSides(INominalFace nomFace, out INominalEdge leftEdge, out INominalFace leftFace,
            out INominalEdge rightEdge, out INominalFace rightFace, out ILine sharpLine)
        {
            leftEdge = rightEdge = null;
            leftFace = rightFace = null;
            sharpLine = null;
            if (nomFace == null || nomFace.IsDeleted || nomFace.ModelerFace.GetSurface<IPlane>() == null)
                return false;
            List<INominalEdge> edges = new List<INominalEdge>();
            List<INominalFace> faces = new List<INominalFace>();
            List<IPlane> planes = new List<IPlane>();
            foreach (INominalEdge edge in nomFace.Edges)
            {
                INominalFace adjacent = NominalFaceHelper.GetAdjacentFace(nomFace, edge);
                if (adjacent == null || adjacent == nomFace || edge.ModelerEdge.GetCurve<ILine>() == null)
                    continue;
                IPlane plane = adjacent.ModelerFace.GetSurface<IPlane>();
                if (plane == null)
                    continue;
                edges.Add(edge);
                faces.Add(adjacent);
                planes.Add(plane);
            }
            for (int i = 0; i < edges.Count; i++)
            {
                Direction dir = edges[i].ModelerEdge.GetCurve<ILine>().Direction;
                for (int j = i + 1; j < edges.Count; j++)
                {
                    if (faces[i] == faces[j] || !dir.IsParallelTo(edges[j].ModelerEdge.GetCurve<ILine>().Direction))
                        continue;
                    ILine line = planes[i].Intersect(planes[j]);
                    if (line == null || !dir.IsParallelTo(line.Direction))
                        continue;
                    leftEdge = edges[i];
                    leftFace = faces[i];
                    rightEdge = edges[j];
                    rightFace = faces[j];
                    sharpLine = line;
                    return true;
                }
            }
            return false;
        }

        private static IChamferInfo GetChamferInfo(INominalFace nomFace, bool create)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return null;
            INominalBody nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
                return null;
            IPart part = Occurrence.GetMaster<IPart>(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return null;
            INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(masterFace))
            {
                IChamferInfo chamferInfo = evaluation as IChamferInfo;
                if (chamferInfo != null)
                    return chamferInfo;
            }
            if (create)
            {
                IChamferInfo chamferInfo = ChamferInfo.Create(part, masterFace);
                part.FaceAttributes.Add(masterFace, chamferInfo);
                return chamferInfo;
            }
            return null;
        }
    }
}
